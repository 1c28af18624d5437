/*
 * Manages announcements in the CallBoard table through the _DataAccess helpers. It offers a list
 * ordered by descending ID, one record read into out parameters, and one save method that deletes,
 * inserts or updates. The HaveShow flag is carried through all three, so callers can mark which
 * announcements appear on the desktop.
 */
using System;
using System.Data;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 公告管理：HaveShow 的公告显示在桌面上
	/// </summary>
	public class _CallBoardManage
	{
		/// <summary>
		/// 全部公告，新的在前
		/// </summary>
		public DataTable _CallBoardManage_List()
		{
			return _DataAccess._Table("SELECT c.CallBoardID, c.Title, e.EmployeeName, c.CreateTime, c.HaveShow FROM CallBoard c LEFT JOIN Employee e ON e.EmployeeID=c.EmployeeID ORDER BY c.CallBoardID DESC");
		}

		/// <summary>
		/// 一条公告的标题、内容、发布人、发布时间和是否在桌面显示
		/// </summary>
		public void _CallBoardManage_Get(int nCallBoardID, out string strTitle, out string strInfo, out string strEmployeeName, out DateTime dtTime, out bool bHaveShow)
		{
			DataTable dtCallBoard = _DataAccess._Table("SELECT c.Title, c.Info, e.EmployeeName, c.CreateTime, c.HaveShow FROM CallBoard c LEFT JOIN Employee e ON e.EmployeeID=c.EmployeeID WHERE c.CallBoardID=@p0", nCallBoardID);
			// Every output is given a default first, so an unknown ID returns empty strings,
			// DateTime.MinValue and false.
			strTitle = strInfo = strEmployeeName = "";
			dtTime = DateTime.MinValue;
			bHaveShow = false;
			if (dtCallBoard.Rows.Count == 0) return;
			strTitle = dtCallBoard.Rows[0]["Title"].ToString();
			strInfo = dtCallBoard.Rows[0]["Info"].ToString();
			strEmployeeName = dtCallBoard.Rows[0]["EmployeeName"].ToString();
			dtTime = Convert.ToDateTime(dtCallBoard.Rows[0]["CreateTime"]);
			bHaveShow = Convert.ToBoolean(dtCallBoard.Rows[0]["HaveShow"]);
		}

		/// <summary>
		/// 保存公告：编号为 -1 时添加，否则修改；bDelete 时删除
		/// </summary>
		public void _CallBoardManage_Save(int nCallBoardID, string strTitle, string strInfo, bool bHaveShow, bool bDelete)
		{
			// Delete takes precedence over the -1 insert check. An insert records the current
			// _EmployeeID and DateTime.Now. An update changes Title, Info and HaveShow but keeps
			// the publisher and creation time, so toggling HaveShow alone still needs the current
			// title and info passed back in.
			if (bDelete)
				_DataAccess._Execute("DELETE FROM CallBoard WHERE CallBoardID=@p0", nCallBoardID);
			else if (nCallBoardID == -1)
				_DataAccess._Insert("INSERT INTO CallBoard (Title, Info, EmployeeID, CreateTime, HaveShow) VALUES (@p0, @p1, @p2, @p3, @p4)", strTitle, strInfo, _DataAccess._EmployeeID, DateTime.Now, bHaveShow);
			else
				_DataAccess._Execute("UPDATE CallBoard SET Title=@p1, Info=@p2, HaveShow=@p3 WHERE CallBoardID=@p0", nCallBoardID, strTitle, strInfo, bHaveShow);
		}
	}
}
