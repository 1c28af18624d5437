/*
 * Stores the staff forum in three levels: sections (BBSSort), topics (BBSTitle) and replies
 * (BBSReply). The poster comes from _DataAccess._EmployeeID and the time from DateTime.Now. New
 * topics and replies are inserted through INSERT … SELECT from their parent, so posting into a
 * missing section or topic adds nothing. Deletion at every level goes through _DeleteEvent, which
 * removes children before parents inside one transaction.
 */
using System;
using System.Data;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 员工交流论坛：板块、主题和跟帖
	/// </summary>
	public class _BBS
	{
		/// <summary>
		/// 全部板块和各板块的主题数
		/// </summary>
		public DataTable _SortList()
		{
			// The correlated COUNT gives 0 for a section with no topics instead of dropping that
			// section.
			return _DataAccess._Table("SELECT s.BbsSortID, s.SortName, (SELECT COUNT(*) FROM BBSTitle t WHERE t.BbsSortID=s.BbsSortID) AS TitleCount FROM BBSSort s ORDER BY s.BbsSortID");
		}

		/// <summary>
		/// 添加板块
		/// </summary>
		public void _SortSet_Add(string strSortName)
		{
			_DataAccess._Insert("INSERT INTO BBSSort (SortName) VALUES (@p0)", strSortName);
		}

		/// <summary>
		/// 修改板块名称
		/// </summary>
		public void _SortSet_Modify(int nSortID, string strSortName)
		{
			_DataAccess._Execute("UPDATE BBSSort SET SortName=@p1 WHERE BbsSortID=@p0", nSortID, strSortName);
		}

		/// <summary>
		/// 删除板块，连同它的主题和跟帖
		/// </summary>
		public void _SortSet_Del(int nSortID)
		{
			// Goes through _DeleteEvent, so the section's replies and topics are removed in the
			// same transaction.
			_DeleteEvent(nSortID, 1);
		}

		/// <summary>
		/// 在板块中发表一个新主题
		/// </summary>
		public void _AddNewTitle(int nBBSSortID, string strTitle, string strInfo)
		{
			_DataAccess._Execute("INSERT INTO BBSTitle (BbsSortID, Title, Info, EmployeeID, CreateTime) SELECT BbsSortID, @p1, @p2, @p3, @p4 FROM BBSSort WHERE BbsSortID=@p0", nBBSSortID, strTitle, strInfo, _DataAccess._EmployeeID, DateTime.Now);
		}

		/// <summary>
		/// 板块中的主题：按发表日期（yyyy-MM-dd，含两端）和标题查询；bOnlyMyReply 时只列出本人发表或回复过的主题
		/// </summary>
		public DataTable _TitleInfoList(int nBbsSortID, ref string strBbsSortName, string strTimeStart, string strTimeEnd, string strTitle, bool bOnlyMyReply)
		{
			object oSortName = _DataAccess._Scalar("SELECT SortName FROM BBSSort WHERE BbsSortID=@p0", nBbsSortID);
			strBbsSortName = oSortName == null ? "" : oSortName.ToString();
			// The end date is moved to the next midnight and compared with <, so a topic posted
			// late on the end day is included. An empty title matches every topic. With
			// bOnlyMyReply false, @p4 is 0 and the ownership test is skipped. The last replier is
			// taken from the highest reply ID.
			return _DataAccess._Table("SELECT t.BBSTitleID, t.BbsSortID, t.Title, e.EmployeeName, t.CreateTime,"
				+ " (SELECT COUNT(*) FROM BBSReply r WHERE r.BBSTitleID=t.BBSTitleID) AS ReplyCount,"
				+ " (SELECT re.EmployeeName FROM BBSReply r JOIN Employee re ON re.EmployeeID=r.EmployeeID WHERE r.BBSTitleID=t.BBSTitleID ORDER BY r.BBSReplyID DESC LIMIT 1) AS LastReplyEmployeeName,"
				+ " (SELECT MAX(r.CreateTime) FROM BBSReply r WHERE r.BBSTitleID=t.BBSTitleID) AS LastReplyTime"
				+ " FROM BBSTitle t LEFT JOIN Employee e ON e.EmployeeID=t.EmployeeID"
				+ " WHERE t.BbsSortID=@p0 AND t.CreateTime>=@p1 AND t.CreateTime<@p2 AND t.Title LIKE '%' || @p3 || '%'"
				+ " AND (@p4=0 OR t.EmployeeID=@p5 OR EXISTS (SELECT 1 FROM BBSReply r WHERE r.BBSTitleID=t.BBSTitleID AND r.EmployeeID=@p5))"
				+ " ORDER BY t.BBSTitleID DESC",
				nBbsSortID, Convert.ToDateTime(strTimeStart).Date, Convert.ToDateTime(strTimeEnd).Date.AddDays(1), strTitle, bOnlyMyReply, _DataAccess._EmployeeID);
		}

		/// <summary>
		/// 主题的内容（out 参数）和它的跟帖（返回值）
		/// </summary>
		public DataTable _TitleInfoLook(int nBBSTitleID, out string strTitle, out string strInfo, out string strEmployeeName, out DateTime dtCreateTime)
		{
			DataTable dtTitle = _DataAccess._Table("SELECT t.Title, t.Info, e.EmployeeName, t.CreateTime FROM BBSTitle t LEFT JOIN Employee e ON e.EmployeeID=t.EmployeeID WHERE t.BBSTitleID=@p0", nBBSTitleID);
			// The defaults stand when the topic is missing; the reply query still runs and comes
			// back empty.
			strTitle = strInfo = strEmployeeName = "";
			dtCreateTime = DateTime.MinValue;
			if (dtTitle.Rows.Count > 0)
			{
				strTitle = dtTitle.Rows[0]["Title"].ToString();
				strInfo = dtTitle.Rows[0]["Info"].ToString();
				strEmployeeName = dtTitle.Rows[0]["EmployeeName"].ToString();
				dtCreateTime = Convert.ToDateTime(dtTitle.Rows[0]["CreateTime"]);
			}
			return _DataAccess._Table("SELECT r.BBSReplyID, r.Info, e.EmployeeName, r.CreateTime FROM BBSReply r LEFT JOIN Employee e ON e.EmployeeID=r.EmployeeID WHERE r.BBSTitleID=@p0 ORDER BY r.BBSReplyID", nBBSTitleID);
		}

		/// <summary>
		/// 回复主题
		/// </summary>
		public void _TitleReply(int nBBSTitleID, string strReplyInfo)
		{
			// No reply is added when the topic does not exist.
			_DataAccess._Execute("INSERT INTO BBSReply (BBSTitleID, Info, EmployeeID, CreateTime) SELECT BBSTitleID, @p1, @p2, @p3 FROM BBSTitle WHERE BBSTitleID=@p0", nBBSTitleID, strReplyInfo, _DataAccess._EmployeeID, DateTime.Now);
		}

		/// <summary>
		/// 删除：nType 为 1 删除板块，2 删除主题，3 删除跟帖；删除的同时删除它下面的内容
		/// </summary>
		public void _DeleteEvent(int nID, int nType)
		{
			using (_DataAccess._Begin())
			{
				switch (nType)
				{
					case 1:
						// Replies are deleted first, then topics, then the section, so no reply is
						// left pointing at a removed topic.
						_DataAccess._Execute("DELETE FROM BBSReply WHERE BBSTitleID IN (SELECT BBSTitleID FROM BBSTitle WHERE BbsSortID=@p0); DELETE FROM BBSTitle WHERE BbsSortID=@p0; DELETE FROM BBSSort WHERE BbsSortID=@p0;", nID);
						break;
					case 2:
						_DataAccess._Execute("DELETE FROM BBSReply WHERE BBSTitleID=@p0; DELETE FROM BBSTitle WHERE BBSTitleID=@p0;", nID);
						break;
					case 3:
						_DataAccess._Execute("DELETE FROM BBSReply WHERE BBSReplyID=@p0", nID);
						break;
				}
				// Commit runs for every nType, including values other than 1 to 3 for which
				// nothing was executed.
				_DataAccess._Commit();
			}
		}
	}
}
