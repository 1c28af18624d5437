/*
 * Reads and writes rows of the Bylaw table through the _DataAccess helpers. It offers a list
 * joined to employee names, one record unpacked into out parameters, and a single save method that
 * deletes, inserts or updates. The LEFT JOIN keeps a bylaw whose employee row is gone, and its
 * name then comes back empty.
 */
using System;
using System.Data;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 规章制度
	/// </summary>
	public class _Bylaw
	{
		/// <summary>
		/// 全部规章制度，新的在前
		/// </summary>
		public DataTable _Bylaw_List()
		{
			return _DataAccess._Table("SELECT b.BylawID, b.Title, e.EmployeeName, b.CreateTime FROM Bylaw b LEFT JOIN Employee e ON e.EmployeeID=b.EmployeeID ORDER BY b.BylawID DESC");
		}

		/// <summary>
		/// 一条规章制度的标题、内容、发布人和发布时间
		/// </summary>
		public void _Bylaw_Look(int nBylawID, out string strTitle, out string strInfo, out string strEmployeeName, out DateTime dtTime)
		{
			DataTable dtBylaw = _DataAccess._Table("SELECT b.Title, b.Info, e.EmployeeName, b.CreateTime FROM Bylaw b LEFT JOIN Employee e ON e.EmployeeID=b.EmployeeID WHERE b.BylawID=@p0", nBylawID);
			// Set every output first, so a caller whose ID matches no row gets empty strings and
			// DateTime.MinValue.
			strTitle = strInfo = strEmployeeName = "";
			dtTime = DateTime.MinValue;
			if (dtBylaw.Rows.Count == 0) return;
			strTitle = dtBylaw.Rows[0]["Title"].ToString();
			strInfo = dtBylaw.Rows[0]["Info"].ToString();
			strEmployeeName = dtBylaw.Rows[0]["EmployeeName"].ToString();
			dtTime = Convert.ToDateTime(dtBylaw.Rows[0]["CreateTime"]);
		}

		/// <summary>
		/// 保存规章制度：编号为 -1 时添加，否则修改；bDelete 时删除
		/// </summary>
		public void _Bylaw_Save(int nBylawID, string strTitle, string strInfo, bool bDelete)
		{
			// Delete is checked first, so bDelete wins even when the ID is -1. An insert stamps
			// the current _EmployeeID and DateTime.Now, while an update rewrites only Title and
			// Info and keeps the original publisher and time.
			if (bDelete)
				_DataAccess._Execute("DELETE FROM Bylaw WHERE BylawID=@p0", nBylawID);
			else if (nBylawID == -1)
				_DataAccess._Insert("INSERT INTO Bylaw (Title, Info, EmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3)", strTitle, strInfo, _DataAccess._EmployeeID, DateTime.Now);
			else
				_DataAccess._Execute("UPDATE Bylaw SET Title=@p1, Info=@p2 WHERE BylawID=@p0", nBylawID, strTitle, strInfo);
		}
	}
}
