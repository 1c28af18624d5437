/*
 * Signs employees in and keeps their desktop session. _UserLogon checks the name, password, lock
 * flag, allowed weekday and allowed time window, and on success writes a LogonHistory row.
 * _SetLogonEmployee, given the returned id, fills the session keys EmployeeID, FilialeID and
 * FilialeName. The other methods take the current employee and branch from _DataAccess._EmployeeID
 * and _DataAccess._FilialeID. _GetMyFiliale alone defines which branches an employee may enter,
 * and it is used for the starting branch, the menu's branch list and branch switching. Permission
 * checks accept function 7 in place of any requested function.
 */
using System;
using System.Data;
using System.Web;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 桌面：登录、菜单、分公司切换、密码和登录历史
	/// </summary>
	public class _PublicDesktop
	{
		/// <summary>
		/// 检查登录名、密码和员工的登录限制，成功时写入登录历史
		/// </summary>
		internal static void _UserLogon(out string strMessage, out int nEmployeeID, out int nDesktopType, string strName, string strPassword, string strIP, int nWeek, string strTime)
		{
			// Both outputs start at zero, so every early return reports no employee; success is
			// shown only by strMessage ending up empty.
			nEmployeeID = 0;
			nDesktopType = 0;
			// Only the exact empty string is refused here; a name made of spaces goes on to the
			// lookup and fails there.
			if (strName == "")
			{
				strMessage = "请输入登录名！";
				return;
			}
			DataTable dtEmployee = _DataAccess._Table("SELECT EmployeeID, Password, DesktopType, LogonWeek, LogonBeginTime, LogonEndTime, IsLock FROM Employee WHERE Alias=@p0", strName);
			// An unknown name and a wrong password give the same message; the password is compared
			// with the stored value as an exact, case-sensitive string.
			if (dtEmployee.Rows.Count == 0 || dtEmployee.Rows[0]["Password"].ToString() != strPassword)
			{
				strMessage = "登录名或密码错误！";
				return;
			}
			DataRow drEmployee = dtEmployee.Rows[0];
			// LogonWeek holds one '1' or '0' flag per day, and nWeek is a 1-based position in it.
			// With "1111100", nWeek 3 reads '1' and passes, nWeek 6 reads '0' and is refused, and
			// any string shorter than nWeek is refused too.
			string strWeek = drEmployee["LogonWeek"].ToString();
			// A locked account is refused before the weekday and time limits are looked at.
			if (Convert.ToBoolean(drEmployee["IsLock"]))
			{
				strMessage = "您的帐号已经被锁定，不能登录！";
				return;
			}
			if (strWeek.Length < nWeek || strWeek[nWeek - 1] != '1')
			{
				strMessage = "今天不允许您登录系统！";
				return;
			}
			// The window is compared as text after the colons are dropped, so strTime must use the
			// same fixed-width digits. Begin "08:00" becomes "0800" and end "18:00" becomes
			// "1800", so "0830" passes and "1801" fails; both ends are inclusive.
			if (string.CompareOrdinal(strTime, drEmployee["LogonBeginTime"].ToString().Replace(":", "")) < 0 || string.CompareOrdinal(strTime, drEmployee["LogonEndTime"].ToString().Replace(":", "")) > 0)
			{
				strMessage = "现在不是您的登录时间，不能登录！";
				return;
			}
			nEmployeeID = Convert.ToInt32(drEmployee["EmployeeID"]);
			nDesktopType = Convert.ToInt32(drEmployee["DesktopType"]);
			// One batch records the sign-in and stamps LastRequestTime; @p1 is reused, so both
			// rows get the same time.
			_DataAccess._Execute("INSERT INTO LogonHistory (EmployeeID, LogonTime, LogonIP) VALUES (@p0, @p1, @p2); UPDATE Employee SET LastRequestTime=@p1 WHERE EmployeeID=@p0;", nEmployeeID, DateTime.Now, strIP);
			strMessage = "";
		}

		/// <summary>
		/// 把登录的员工保存到会话中，并进入他上次登录的分公司
		/// </summary>
		internal static void _SetLogonEmployee(int nEmployeeID)
		{
			HttpContext.Current.Session["EmployeeID"] = nEmployeeID;
			DataTable dtFiliale = _GetMyFiliale(nEmployeeID);
			// This is the branch saved by _SetLastLogonFilialeID at the previous switch.
			int nLastFilialeID = Convert.ToInt32(_DataAccess._Scalar("SELECT LastLogonFilialeID FROM Employee WHERE EmployeeID=@p0", nEmployeeID));
			DataRow[] drLast = dtFiliale.Select("FilialeID=" + nLastFilialeID);
			// If the previous branch is no longer open to the employee, the first branch by
			// FilialeID is taken: with branches 2 and 3 and a previous 5, branch 2 is chosen. With
			// no branches at all, FilialeID becomes 0 and FilialeName "".
			DataRow drFiliale = drLast.Length > 0 ? drLast[0] : (dtFiliale.Rows.Count > 0 ? dtFiliale.Rows[0] : null);
			HttpContext.Current.Session["FilialeID"] = drFiliale == null ? 0 : Convert.ToInt32(drFiliale["FilialeID"]);
			HttpContext.Current.Session["FilialeName"] = drFiliale == null ? "" : drFiliale["FilialeName"].ToString();
		}

		/// <summary>
		/// 员工所在（含兼职）部门所属的分公司，以及他负责的分公司
		/// </summary>
		private static DataTable _GetMyFiliale(int nEmployeeID)
		{
			// A branch is listed once even when the employee both manages it and works in several
			// of its departments, because the rows come from Filiale filtered by OR and EXISTS.
			// The FilialeID order is what makes the first row the fallback in _SetLogonEmployee.
			return _DataAccess._Table("SELECT f.FilialeID, f.FilialeName FROM Filiale f WHERE f.ManagerPersonID=@p0 OR EXISTS (SELECT 1 FROM Department d JOIN EmployeeDepartment ed ON ed.DepartmentID=d.DepartmentID WHERE d.FilialeID=f.FilialeID AND ed.EmployeeID=@p0) ORDER BY f.FilialeID", nEmployeeID);
		}

		/// <summary>
		/// 当前员工是否拥有该功能（或者管理全部模块）的权限
		/// </summary>
		internal static bool _HaveFunction(int nFunctionID)
		{
			// Counts matching grants over all the employee's roles; holding function 7 satisfies
			// any request.
			return Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM EmployeeRole er JOIN RoleFunction rf ON rf.RoleID=er.RoleID WHERE er.EmployeeID=@p0 AND rf.FunctionID IN (@p1, 7)", _DataAccess._EmployeeID, nFunctionID)) > 0;
		}

		/// <summary>
		/// 当前员工是否被授权查看采购价格
		/// </summary>
		internal static bool _HaveBuyPrice()
		{
			return Convert.ToBoolean(_DataAccess._Scalar("SELECT IsLookBuyPrice FROM Employee WHERE EmployeeID=@p0", _DataAccess._EmployeeID));
		}

		/// <summary>
		/// 桌面菜单（Tables[0]，只含有权限的菜单）和员工可以进入的分公司（Tables[1]）
		/// </summary>
		public DataSet _GetMenu(ref int nLastLogonFilialeID, ref string strEmployeeName)
		{
			int nEmployeeID = _DataAccess._EmployeeID;
			// The "last" branch reported here is the one in use in this session, not the stored
			// LastLogonFilialeID.
			nLastLogonFilialeID = _DataAccess._FilialeID;
			strEmployeeName = _DataAccess._Scalar("SELECT EmployeeName FROM Employee WHERE EmployeeID=@p0", nEmployeeID).ToString();
			//二级菜单要有权限，一级菜单要有可见的二级菜单
			const string strVisible = "({0}.FunctionID IS NULL OR EXISTS (SELECT 1 FROM EmployeeRole er JOIN RoleFunction rf ON rf.RoleID=er.RoleID WHERE er.EmployeeID=@p0 AND rf.FunctionID IN ({0}.FunctionID, 7)))";
			DataSet dsMenu = new DataSet();
			// strVisible has its {0} replaced by a table alias, and a menu with no FunctionID is
			// open to everyone. Child menus need their own permission. A top-level menu
			// (ParentMenuID 0) is shown only when at least one child passes, and its own
			// FunctionID is not checked. Ordering by ParentMenuID puts all top-level rows before
			// the children.
			dsMenu.Tables.Add(_DataAccess._Table("SELECT m.MenuID AS MenuId, m.ParentMenuID, m.MenuName, m.ShortName, m.Src, m.Icon FROM Menu m WHERE (m.ParentMenuID<>0 AND " + string.Format(strVisible, "m")
				+ ") OR (m.ParentMenuID=0 AND EXISTS (SELECT 1 FROM Menu c WHERE c.ParentMenuID=m.MenuID AND " + string.Format(strVisible, "c") + ")) ORDER BY m.ParentMenuID, m.OrderID, m.MenuID", nEmployeeID));
			dsMenu.Tables.Add(_GetMyFiliale(nEmployeeID));
			return dsMenu;
		}

		/// <summary>
		/// 切换到员工可以进入的另一个分公司
		/// </summary>
		public void _SetLastLogonFilialeID(int nFilialeID)
		{
			int nEmployeeID = _DataAccess._EmployeeID;
			// A branch outside _GetMyFiliale is ignored silently; nothing is saved and the session
			// stays as it was.
			DataRow[] drFiliale = _GetMyFiliale(nEmployeeID).Select("FilialeID=" + nFilialeID);
			if (drFiliale.Length == 0) return;
			// The choice is saved so the next sign-in starts in this branch, and the session is
			// switched for the current one.
			_DataAccess._Execute("UPDATE Employee SET LastLogonFilialeID=@p0 WHERE EmployeeID=@p1", nFilialeID, nEmployeeID);
			HttpContext.Current.Session["FilialeID"] = nFilialeID;
			HttpContext.Current.Session["FilialeName"] = drFiliale[0]["FilialeName"].ToString();
		}

		/// <summary>
		/// 工作桌面的信息，依次是：显示在桌面的公告、我的询价计划、我最新的销售单、等待我回复的询价计划
		/// </summary>
		public DataSet _PublicDesktop_Message(ref string strEmployeeName)
		{
			int nEmployeeID = _DataAccess._EmployeeID;
			strEmployeeName = _DataAccess._Scalar("SELECT EmployeeName FROM Employee WHERE EmployeeID=@p0", nEmployeeID).ToString();
			_Price cPrice = new _Price();
			DataSet dsMessage = new DataSet();
			// Only notices with HaveShow=1 are listed, newest first.
			dsMessage.Tables.Add(_DataAccess._Table("SELECT CallBoardID, Info, CreateTime FROM CallBoard WHERE HaveShow=1 ORDER BY CallBoardID DESC"));
			// The fixed range 2000-01-01 to 2999-12-31 keeps dates from narrowing the list.
			dsMessage.Tables.Add(cPrice._Ask_ListMyQuery("2000-01-01", "2999-12-31", "", "", false));
			// Lists the latest 10 sales bills of the current employee in the current branch;
			// strModelAllPrice needs the alias b that this query defines. ExamineResult -1 shows
			// as pending, 1 as agreed and any other value as refused.
			dsMessage.Tables.Add(_DataAccess._Table("SELECT b.SellBillID, b.SellBillCode AS SellPriceBillCode, c.CompanyName, t.TradeTypeName, " + _Sell.strModelAllPrice + " AS ModelAllPrice,"
				+ " b.Money_Back, b.Money_Freightage, b.Money_Other, mt.MoneyTypeName, b.CreateTime AS Createtime, CASE b.ExamineResult WHEN -1 THEN '未审批' WHEN 1 THEN '同意' ELSE '拒绝' END AS ExamineResult"
				+ " FROM SellBill b LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID LEFT JOIN TradeType t ON t.TradeTypeID=b.TradeTypeID"
				+ " LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID WHERE b.OpEmployeeID=@p0 AND b.FilialeID=@p1 ORDER BY b.SellBillID DESC LIMIT 10", nEmployeeID, _DataAccess._FilialeID));
			dsMessage.Tables.Add(cPrice._Ask_ReplyList("", "2000-01-01", "2999-12-31", 0, false));
			return dsMessage;
		}

		/// <summary>
		/// 修改自己的密码：原密码不对时不修改，返回 false
		/// </summary>
		public bool _ChangePassword(string strOldPass, string strNewPass)
		{
			// The old password is part of the WHERE clause, so a wrong one updates no row and the
			// method returns false.
			return _DataAccess._Execute("UPDATE Employee SET Password=@p0 WHERE EmployeeID=@p1 AND Password=@p2", strNewPass, _DataAccess._EmployeeID, strOldPass) > 0;
		}

		/// <summary>
		/// 自己最近 50 次的登录时间和地址
		/// </summary>
		public DataTable _GetHistoryLogonInfo()
		{
			// Newest first by LogonHistoryID, with at most 50 rows.
			return _DataAccess._Table("SELECT LogonTime, LogonIP FROM LogonHistory WHERE EmployeeID=@p0 ORDER BY LogonHistoryID DESC LIMIT 50", _DataAccess._EmployeeID);
		}
	}
}
