/*
 * Administers branches, departments, employees, roles and their functions, login limits and the
 * buy-price permission, using _DataAccess and the session's employee and branch. Employees are
 * tied to departments through EmployeeDepartment rows: one main post added with the employee, plus
 * part-time posts. When a department or a post is removed, _DeleteNoPostEmployee deletes employees
 * left without any post, along with their role links. Roles are public or belong to one branch,
 * and role lists and role assignment touch only the roles visible in the current branch.
 * Multi-step changes run in one _Begin scope, so a failure rolls all the steps back. ID lists
 * arrive as "1;2;3;" strings parsed by _IDS.
 */
using System;
using System.Data;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 人事权限：分公司、部门、员工、角色和权限、登录限制、采购价格授权。
	/// 部门属于建立它时所在的分公司；新员工没有任何角色，默认每天任何时间都可以登录。
	/// </summary>
	public class _Human
	{
		#region 分公司
		/// <summary>
		/// 添加一个分公司，添加的员工成为它的负责人（因此可以进入该分公司建立部门）
		/// </summary>
		public void _FilialeManage_AddNew(string strFilialeName, string strFilialeAlias, string strFilialeAddress, string strDefaultStoreroomAddress, string strStoreroomHouse, string strPositionName)
		{
			// The branch, its first storeroom and its first storage position are inserted
			// together. Each insert's rowid feeds the next, so the order cannot change.
			using (_DataAccess._Begin())
			{
				// ManagerPersonID is the session's employee. DefaultStoreroomAddress also becomes
				// the new storeroom's address.
				int nFilialeID = _DataAccess._Insert("INSERT INTO Filiale (FilialeName, FilialeAlias, ManagerPersonID, FilialeAddress, DefaultStoreroomAddress) VALUES (@p0, @p1, @p2, @p3, @p4)",
					strFilialeName, strFilialeAlias, _DataAccess._EmployeeID, strFilialeAddress, strDefaultStoreroomAddress);
				//新分公司的第一个库房和存放位置
				int nStoreroomHouseID = _DataAccess._Insert("INSERT INTO StoreroomHouse (FilialeID, HouseRoomName, StoreroomAddress) VALUES (@p0, @p1, @p2)", nFilialeID, strStoreroomHouse, strDefaultStoreroomAddress);
				_DataAccess._Execute("INSERT INTO StoreroomPosition (StoreroomHouseID, PositionName, Remark) VALUES (@p0, @p1, '')", nStoreroomHouseID, strPositionName);
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 所有分公司
		/// </summary>
		public DataTable _FilialeManage_List()
		{
			// DepartmentCount comes from a correlated subquery per branch, so a branch with no
			// departments shows 0.
			return _DataAccess._Table("SELECT f.FilialeID, f.FilialeName, f.FilialeAlias, IFNULL(e.EmployeeName, '') AS ManagerPersonName, f.FilialeAddress, f.CreateTime, CASE WHEN f.HaveShow THEN '是' ELSE '否' END AS HaveShowText,"
				+ " (SELECT COUNT(*) FROM Department d WHERE d.FilialeID=f.FilialeID) AS DepartmentCount FROM Filiale f LEFT JOIN Employee e ON e.EmployeeID=f.ManagerPersonID ORDER BY f.FilialeID");
		}

		/// <summary>
		/// 一个分公司的信息，返回可以做负责人的员工（EmployeeID、EmployeeName）
		/// </summary>
		public DataTable _FilialeManage_GetAInfo(int nFilialeID, out string strFilialeName, out string strFilialeAlias, out int nManagerPersonID, out string strFilialeAddress, out string strDefaultStoreroomAddress, out DateTime dtCreateTime, out bool bHaveShow)
		{
			DataRow drFiliale = _Row("SELECT * FROM Filiale WHERE FilialeID=@p0", nFilialeID);
			strFilialeName = drFiliale["FilialeName"].ToString();
			strFilialeAlias = drFiliale["FilialeAlias"].ToString();
			nManagerPersonID = Convert.ToInt32(drFiliale["ManagerPersonID"]);
			strFilialeAddress = drFiliale["FilialeAddress"].ToString();
			strDefaultStoreroomAddress = drFiliale["DefaultStoreroomAddress"].ToString();
			dtCreateTime = Convert.ToDateTime(drFiliale["CreateTime"]);
			// Convert.ToBoolean on a stored integer gives true for any non-zero value.
			bHaveShow = Convert.ToBoolean(drFiliale["HaveShow"]);
			// Every employee is returned as a manager candidate, not only those of this branch.
			return _DataAccess._Table("SELECT EmployeeID, EmployeeName FROM Employee ORDER BY EmployeeName");
		}

		/// <summary>
		/// 保存一个分公司的信息
		/// </summary>
		public void _FilialeManage_SaveAInfo(int nFilialeID, string strFilialeName, string strFilialeAlias, int nManagerPersonID, string strFilialeAddress, string strDefaultStoreroomAddress, bool bHaveShow)
		{
			// bHaveShow is sent as 1 or 0 by _DataAccess.
			_DataAccess._Execute("UPDATE Filiale SET FilialeName=@p1, FilialeAlias=@p2, ManagerPersonID=@p3, FilialeAddress=@p4, DefaultStoreroomAddress=@p5, HaveShow=@p6 WHERE FilialeID=@p0",
				nFilialeID, strFilialeName, strFilialeAlias, nManagerPersonID, strFilialeAddress, strDefaultStoreroomAddress, bHaveShow);
		}
		#endregion

		#region 部门
		/// <summary>
		/// 在当前分公司添加一个部门
		/// </summary>
		public void _Department_AddNew(out int nDepartmentID, string strDepartmentName, string strCoExtension, string strTel, string strMemo)
		{
			// The department's branch is the session's FilialeID, not a value the caller passes.
			// nDepartmentID receives the new rowid.
			nDepartmentID = _DataAccess._Insert("INSERT INTO Department (DepartmentName, FilialeID, CoExtension, Tel, Memo) VALUES (@p0, @p1, @p2, @p3, @p4)",
				strDepartmentName, _DataAccess._FilialeID, strCoExtension, strTel, strMemo);
		}

		/// <summary>
		/// 一个部门的信息和它的人数（含兼岗）
		/// </summary>
		public void _Department_GetInfo(int nDepartmentID, out string strDepartmentName, out string strCoExtension, out string strTel, out string strMemo, out int nAllEmployeeCount)
		{
			DataRow drDepartment = _Row("SELECT d.*, (SELECT COUNT(*) FROM EmployeeDepartment ed WHERE ed.DepartmentID=d.DepartmentID) AS AllEmployeeCount FROM Department d WHERE d.DepartmentID=@p0", nDepartmentID);
			strDepartmentName = drDepartment["DepartmentName"].ToString();
			strCoExtension = drDepartment["CoExtension"].ToString();
			strTel = drDepartment["Tel"].ToString();
			strMemo = drDepartment["Memo"].ToString();
			nAllEmployeeCount = Convert.ToInt32(drDepartment["AllEmployeeCount"]);
		}

		/// <summary>
		/// 保存一个部门的信息
		/// </summary>
		public void _Department_SaveInfo(int nDepartmentID, string strDepartmentName, string strCoExtension, string strTel, string strMemo)
		{
			_DataAccess._Execute("UPDATE Department SET DepartmentName=@p1, CoExtension=@p2, Tel=@p3, Memo=@p4 WHERE DepartmentID=@p0", nDepartmentID, strDepartmentName, strCoExtension, strTel, strMemo);
		}

		/// <summary>
		/// 删除一个部门和部门里的岗位；因此不再属于任何部门的员工一同删除
		/// </summary>
		public void _Department_Del(int nDepartmentID)
		{
			using (_DataAccess._Begin())
			{
				// One command text deletes the department row and then every post in it. Running
				// this before _DeleteNoPostEmployee lets that call see the employees who just lost
				// their last post.
				_DataAccess._Execute("DELETE FROM Department WHERE DepartmentID=@p0; DELETE FROM EmployeeDepartment WHERE DepartmentID=@p0;", nDepartmentID);
				_DeleteNoPostEmployee();
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 删除不属于任何部门的员工和他们的角色
		/// </summary>
		private static void _DeleteNoPostEmployee()
		{
			// Both deletes test EmployeeDepartment directly. They therefore remove every employee
			// in the database who has no post anywhere, including any who had none before this
			// call, not only members of the affected department.
			_DataAccess._Execute("DELETE FROM EmployeeRole WHERE EmployeeID NOT IN (SELECT EmployeeID FROM EmployeeDepartment); DELETE FROM Employee WHERE EmployeeID NOT IN (SELECT EmployeeID FROM EmployeeDepartment);");
		}
		#endregion

		#region 员工
		/// <summary>
		/// 在部门里添加一个员工（登录名、密码和个人资料）；新员工没有角色
		/// </summary>
		public void _Employee_AddEmployee(int nDepartmentID, out int nEmployeeID, string strAlias, string strPass, string strEmployeeName, bool bSex, string strBirthday, string strSchool, string strSpeciality, string strKnowledge, string strCoExtension, string strHomeTel, string strMobile, string strIdCard, string strNowAddress)
		{
			using (_DataAccess._Begin())
			{
				// LastLogonFilialeID comes from a subquery on the department, so the employee
				// starts in that department's branch. An unknown department gives NULL there. bSex
				// is stored as 1 or 0.
				nEmployeeID = _DataAccess._Insert("INSERT INTO Employee (Alias, Password, EmployeeName, Sex, Birthday, School, Speciality, Knowledge, CoExtension, HomeTel, Mobile, IdCard, NowAddress, LastLogonFilialeID)"
					+ " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, (SELECT FilialeID FROM Department WHERE DepartmentID=@p13))",
					strAlias, strPass, strEmployeeName, bSex, strBirthday, strSchool, strSpeciality, strKnowledge, strCoExtension, strHomeTel, strMobile, strIdCard, strNowAddress, nDepartmentID);
				// IsPartTime 0 marks the main post. Without this row, the next
				// _DeleteNoPostEmployee would delete the new employee.
				_DataAccess._Execute("INSERT INTO EmployeeDepartment (EmployeeID, DepartmentID, IsPartTime) VALUES (@p0, @p1, 0)", nEmployeeID, nDepartmentID);
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 一个员工的资料
		/// </summary>
		public void _Employee_GetInfo(int nEmployeeID, out string strAlias, out string strEmployeeName, out bool bSex, out string strBirthday, out string strSchool, out string strSpeciality, out string strKnowledge, out string strCoExtension, out string strHomeTel, out string strMobile, out string strIdCard, out string strNowAddress, out string strHomeMemo, out string strSymptom, out string strWorkMemo, out string strExigence, out string strMemo, out DateTime dtCreateTime)
		{
			DataRow drEmployee = _Row("SELECT * FROM Employee WHERE EmployeeID=@p0", nEmployeeID);
			strAlias = drEmployee["Alias"].ToString();
			strEmployeeName = drEmployee["EmployeeName"].ToString();
			// Sex is read back with Convert.ToBoolean, matching the 1 or 0 written from bSex.
			bSex = Convert.ToBoolean(drEmployee["Sex"]);
			strBirthday = drEmployee["Birthday"].ToString();
			strSchool = drEmployee["School"].ToString();
			strSpeciality = drEmployee["Speciality"].ToString();
			strKnowledge = drEmployee["Knowledge"].ToString();
			strCoExtension = drEmployee["CoExtension"].ToString();
			strHomeTel = drEmployee["HomeTel"].ToString();
			strMobile = drEmployee["Mobile"].ToString();
			strIdCard = drEmployee["IdCard"].ToString();
			strNowAddress = drEmployee["NowAddress"].ToString();
			strHomeMemo = drEmployee["HomeMemo"].ToString();
			strSymptom = drEmployee["Symptom"].ToString();
			strWorkMemo = drEmployee["WorkMemo"].ToString();
			strExigence = drEmployee["Exigence"].ToString();
			strMemo = drEmployee["Memo"].ToString();
			dtCreateTime = Convert.ToDateTime(drEmployee["CreateTime"]);
		}

		/// <summary>
		/// 保存一个员工的资料（strDomainID 没有使用）
		/// </summary>
		public void _Employee_SaveInfo(int nEmployeeID, string strEmployeeName, bool bSex, string strBirthday, string strSchool, string strSpeciality, string strKnowledge, string strCoExtension, string strHomeTel, string strMobile, string strIdCard, string strNowAddress, string strHomeMemo, string strSymptom, string strWorkMemo, string strExigence, string strMemo, string strDomainID)
		{
			// Alias and Password are left untouched here. The password changes through
			// _LogonRestrict_ChangePass.
			_DataAccess._Execute("UPDATE Employee SET EmployeeName=@p1, Sex=@p2, Birthday=@p3, School=@p4, Speciality=@p5, Knowledge=@p6, CoExtension=@p7, HomeTel=@p8, Mobile=@p9, IdCard=@p10, NowAddress=@p11,"
				+ " HomeMemo=@p12, Symptom=@p13, WorkMemo=@p14, Exigence=@p15, Memo=@p16 WHERE EmployeeID=@p0",
				nEmployeeID, strEmployeeName, bSex, strBirthday, strSchool, strSpeciality, strKnowledge, strCoExtension, strHomeTel, strMobile, strIdCard, strNowAddress, strHomeMemo, strSymptom, strWorkMemo, strExigence, strMemo);
		}

		/// <summary>
		/// 把员工从这个部门删除；他不再属于任何部门时，员工一同删除
		/// </summary>
		public void _Employee_Del(int nDepartmentID, int nEmployeeID)
		{
			using (_DataAccess._Begin())
			{
				// Only the post in this department is removed, so an employee with a post in
				// another department is kept.
				_DataAccess._Execute("DELETE FROM EmployeeDepartment WHERE DepartmentID=@p0 AND EmployeeID=@p1", nDepartmentID, nEmployeeID);
				_DeleteNoPostEmployee();
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 按姓名或登录名查找员工
		/// </summary>
		public DataTable _Employee_GetAllEmployee(string strKey)
		{
			// The same "%key%" pattern serves as @p0 for both name and alias. GROUP_CONCAT lists
			// every post as "branch/department" joined by "，", and gives NULL for an employee with
			// no post.
			return _DataAccess._Table("SELECT e.EmployeeID, e.EmployeeName, e.Alias, (SELECT GROUP_CONCAT(f.FilialeName || '/' || d.DepartmentName, '，') FROM EmployeeDepartment ed JOIN Department d ON d.DepartmentID=ed.DepartmentID"
				+ " JOIN Filiale f ON f.FilialeID=d.FilialeID WHERE ed.EmployeeID=e.EmployeeID) AS DepartmentName FROM Employee e WHERE e.EmployeeName LIKE @p0 OR e.Alias LIKE @p0 ORDER BY e.EmployeeName", "%" + strKey + "%");
		}

		/// <summary>
		/// 让选择的员工（"编号;编号;"）在这个部门兼岗
		/// </summary>
		public void _Employee_PartTime(int nDepartmentID, string strEmployeeIDS)
		{
			using (_DataAccess._Begin())
			{
				foreach (int nEmployeeID in _IDS(strEmployeeIDS))
				{
					// OR IGNORE makes SQLite skip a row that would break a table constraint
					// instead of failing the whole transaction.
					_DataAccess._Execute("INSERT OR IGNORE INTO EmployeeDepartment (EmployeeID, DepartmentID, IsPartTime) VALUES (@p0, @p1, 1)", nEmployeeID, nDepartmentID);
				}
				_DataAccess._Commit();
			}
		}
		#endregion

		#region 采购价格授权
		/// <summary>
		/// 所有员工和他们是否可以查看采购价格
		/// </summary>
		public DataTable _PriceManage_List()
		{
			return _DataAccess._Table("SELECT EmployeeID, EmployeeName, Alias, IsLookBuyPrice FROM Employee ORDER BY EmployeeName");
		}

		/// <summary>
		/// 只有列出的员工（"编号;编号;"）可以查看采购价格
		/// </summary>
		public void _PriceManage_Save(string strEmployeeIDS)
		{
			using (_DataAccess._Begin())
			{
				// Everyone is reset first, so the save replaces the whole list. An empty
				// strEmployeeIDS leaves no employee allowed to see buy prices.
				_DataAccess._Execute("UPDATE Employee SET IsLookBuyPrice=0");
				foreach (int nEmployeeID in _IDS(strEmployeeIDS))
				{
					_DataAccess._Execute("UPDATE Employee SET IsLookBuyPrice=1 WHERE EmployeeID=@p0", nEmployeeID);
				}
				_DataAccess._Commit();
			}
		}
		#endregion

		#region 员工的角色
		/// <summary>
		/// 当前分公司可用的角色（公共角色和本分公司的角色），HaveChild 表示员工拥有该角色
		/// </summary>
		public DataTable _Function_ListMyRole(int nEmployeeID)
		{
			// Only public roles and the session branch's roles are listed. HaveChild is 1 or 0
			// from EXISTS for the given employee.
			return _DataAccess._Table("SELECT r.RoleID, r.RoleName, CASE WHEN r.IsPublic THEN '公共角色' ELSE '分公司角色' END AS RoleTypeName, r.RoleMemo,"
				+ " EXISTS (SELECT 1 FROM EmployeeRole er WHERE er.RoleID=r.RoleID AND er.EmployeeID=@p0) AS HaveChild FROM Role r WHERE r.IsPublic OR r.FilialeID=@p1 ORDER BY r.RoleID", nEmployeeID, _DataAccess._FilialeID);
		}

		/// <summary>
		/// 员工在当前分公司可用的角色换成列出的角色（"编号;编号;"），其他分公司的角色不变
		/// </summary>
		public void _Function_SaveMyRole(int nEmployeeID, string strRoleIDS)
		{
			using (_DataAccess._Begin())
			{
				// Only visible roles are removed first, so roles from other branches survive, and
				// the loop then adds the chosen ones. For example, with A public, B of this branch
				// and C of another branch, a selection of "B;" leaves B and C.
				_DataAccess._Execute("DELETE FROM EmployeeRole WHERE EmployeeID=@p0 AND RoleID IN (SELECT RoleID FROM Role WHERE IsPublic OR FilialeID=@p1)", nEmployeeID, _DataAccess._FilialeID);
				foreach (int nRoleID in _IDS(strRoleIDS))
				{
					_DataAccess._Execute("INSERT OR IGNORE INTO EmployeeRole (EmployeeID, RoleID) VALUES (@p0, @p1)", nEmployeeID, nRoleID);
				}
				_DataAccess._Commit();
			}
		}
		#endregion

		#region 登录限制
		/// <summary>
		/// 所有员工的登录限制
		/// </summary>
		public DataTable _LogonRestrict_List()
		{
			return _DataAccess._Table("SELECT EmployeeID, EmployeeName, Alias, LogonWeek, LogonBeginTime, LogonEndTime, CASE WHEN IsLock THEN '锁定' ELSE '' END AS LockText, LastRequestTime FROM Employee ORDER BY EmployeeName");
		}

		/// <summary>
		/// 一个员工的登录限制；从未登录过的员工最后登录时间为 DateTime.MinValue
		/// </summary>
		public void _LogonRestrict_GetAEmployeeSet(int nEmployeeID, out string strEmployeeName, out string strLogonAlias, out DateTime dtLastRequestTime, out DateTime dtCreateTime, out bool bWeek1, out bool bWeek2, out bool bWeek3, out bool bWeek4, out bool bWeek5, out bool bWeek6, out bool bWeek7, out string strLogonBeginTime, out string strLogonEndTime, out bool bLock)
		{
			DataRow drEmployee = _Row("SELECT * FROM Employee WHERE EmployeeID=@p0", nEmployeeID);
			strEmployeeName = drEmployee["EmployeeName"].ToString();
			strLogonAlias = drEmployee["Alias"].ToString();
			dtLastRequestTime = drEmployee["LastRequestTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(drEmployee["LastRequestTime"]);
			dtCreateTime = Convert.ToDateTime(drEmployee["CreateTime"]);
			// PadRight fills a short or empty LogonWeek with '0'. A stored "11111" therefore reads
			// as Monday to Friday allowed and the weekend denied. Only the first seven characters
			// are read.
			string strWeek = drEmployee["LogonWeek"].ToString().PadRight(7, '0');
			bWeek1 = strWeek[0] == '1';
			bWeek2 = strWeek[1] == '1';
			bWeek3 = strWeek[2] == '1';
			bWeek4 = strWeek[3] == '1';
			bWeek5 = strWeek[4] == '1';
			bWeek6 = strWeek[5] == '1';
			bWeek7 = strWeek[6] == '1';
			strLogonBeginTime = drEmployee["LogonBeginTime"].ToString();
			strLogonEndTime = drEmployee["LogonEndTime"].ToString();
			bLock = Convert.ToBoolean(drEmployee["IsLock"]);
		}

		/// <summary>
		/// 保存一个员工的登录限制：星期一到星期日是否可以登录（"1111100"）、每天的开始和结束时间（HH:mm）、是否锁定
		/// </summary>
		public void _LogonRestrict_GetAEmployeeSave(int nEmployeeID, string strWeek, string strLogonBeginTime, string strLogonEndTime, bool bLock)
		{
			// strWeek and the times are stored as given, and bLock becomes 1 or 0.
			_DataAccess._Execute("UPDATE Employee SET LogonWeek=@p1, LogonBeginTime=@p2, LogonEndTime=@p3, IsLock=@p4 WHERE EmployeeID=@p0", nEmployeeID, strWeek, strLogonBeginTime, strLogonEndTime, bLock);
		}

		/// <summary>
		/// 设置一个员工的新密码
		/// </summary>
		public void _LogonRestrict_ChangePass(int nEmployeeID, string strPassword)
		{
			_DataAccess._Execute("UPDATE Employee SET Password=@p1 WHERE EmployeeID=@p0", nEmployeeID, strPassword);
		}

		/// <summary>
		/// 一个员工的登录历史
		/// </summary>
		public DataTable _LogonRestrict_GetAEmployeeLogonHistory(int nEmployeeID)
		{
			// Newest first, ordered by insertion ID rather than by LogonTime.
			return _DataAccess._Table("SELECT LogonTime, LogonIP FROM LogonHistory WHERE EmployeeID=@p0 ORDER BY LogonHistoryID DESC", nEmployeeID);
		}
		#endregion

		#region 角色
		/// <summary>
		/// 添加一个角色；不是公共角色时属于当前分公司
		/// </summary>
		public void _Role_AddNew(out int nRoleID, string strRoleName, string strRoleMemo, bool bComPublic)
		{
			// A public role gets FilialeID 0, so it matches no branch and is listed only through
			// IsPublic.
			nRoleID = _DataAccess._Insert("INSERT INTO Role (RoleName, RoleMemo, IsPublic, FilialeID) VALUES (@p0, @p1, @p2, @p3)", strRoleName, strRoleMemo, bComPublic, bComPublic ? 0 : _DataAccess._FilialeID);
		}

		/// <summary>
		/// 当前分公司可用的角色
		/// </summary>
		public DataTable _Role_List()
		{
			// EmployeeCount and FunctionCount count links from every branch, not only the current
			// one.
			return _DataAccess._Table("SELECT r.RoleID, r.RoleName, CASE WHEN r.IsPublic THEN '公共角色' ELSE '分公司角色' END AS RoleTypeName, IFNULL(f.FilialeName, '') AS FilialeName, r.RoleMemo,"
				+ " (SELECT COUNT(*) FROM EmployeeRole er WHERE er.RoleID=r.RoleID) AS EmployeeCount, (SELECT COUNT(*) FROM RoleFunction rf WHERE rf.RoleID=r.RoleID) AS FunctionCount"
				+ " FROM Role r LEFT JOIN Filiale f ON f.FilialeID=r.FilialeID WHERE r.IsPublic OR r.FilialeID=@p0 ORDER BY r.RoleID", _DataAccess._FilialeID);
		}

		/// <summary>
		/// 一个角色的信息；bProtected 为 true 时该角色受保护，只有拥有“管理全部模块”的员工可以修改
		/// </summary>
		public void _Role_GetInfo(int nRoleID, out string strRoleName, out string strRoleMemo, out string strRoleType, out bool bProtected)
		{
			DataRow drRole = _Row("SELECT r.*, f.FilialeName FROM Role r LEFT JOIN Filiale f ON f.FilialeID=r.FilialeID WHERE r.RoleID=@p0", nRoleID);
			strRoleName = drRole["RoleName"].ToString();
			strRoleMemo = drRole["RoleMemo"].ToString();
			// A public role ignores FilialeName. For a branch role, a missing branch gives empty
			// parentheses, because DBNull concatenates as "".
			strRoleType = Convert.ToBoolean(drRole["IsPublic"]) ? "公共角色" : "分公司角色(" + drRole["FilialeName"] + ")";
			// CanModify is inverted: a stored false means the role is protected.
			bProtected = !Convert.ToBoolean(drRole["CanModify"]);
		}

		/// <summary>
		/// 修改一个角色的名称和说明
		/// </summary>
		public void _Role_ModifyInfo(int nRoleID, string strRoleName, string strRoleMemo)
		{
			_DataAccess._Execute("UPDATE Role SET RoleName=@p1, RoleMemo=@p2 WHERE RoleID=@p0", nRoleID, strRoleName, strRoleMemo);
		}

		/// <summary>
		/// 删除一个角色，员工不再拥有它
		/// </summary>
		public void _Role_Del(int nRoleID)
		{
			// One command deletes the role's function links, its employee links and the role
			// itself, all keyed by @p0.
			_DataAccess._Execute("DELETE FROM RoleFunction WHERE RoleID=@p0; DELETE FROM EmployeeRole WHERE RoleID=@p0; DELETE FROM Role WHERE RoleID=@p0;", nRoleID);
		}

		/// <summary>
		/// 所有权限和这个角色是否拥有它们；bCanAuthorize 为 true（角色拥有“管理全部模块”）时只有拥有“管理全部模块”的员工可以修改
		/// </summary>
		public DataTable _Role_GetRoleFunction(int nRoleID, out bool bCanAuthorize)
		{
			bCanAuthorize = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM RoleFunction WHERE RoleID=@p0 AND FunctionID=7", nRoleID)) > 0;
			// Every FunctionInfo row is returned. Putting the role test in the LEFT JOIN's ON
			// clause keeps functions the role lacks, so HaveFunction is 0 for them and 1 where a
			// link exists. OpEmployeeName is whoever granted that link. HaveChild marks functions
			// that are another function's parent.
			return _DataAccess._Table("SELECT fi.FunctionID AS FunctionId, fi.ParentFunctionID, fi.OrderID, fi.FunctionName, fi.FunctionMemo, IFNULL(e.EmployeeName, '') AS OpEmployeeName,"
				+ " EXISTS (SELECT 1 FROM FunctionInfo c WHERE c.ParentFunctionID=fi.FunctionID) AS HaveChild, rf.RoleID IS NOT NULL AS HaveFunction"
				+ " FROM FunctionInfo fi LEFT JOIN RoleFunction rf ON rf.FunctionID=fi.FunctionID AND rf.RoleID=@p0 LEFT JOIN Employee e ON e.EmployeeID=rf.OpEmployeeID", nRoleID);
		}

		/// <summary>
		/// 角色的权限换成列出的权限（"编号;编号;"），新给的权限记下授权人
		/// </summary>
		public void _Role_SaveRoleFunction(int nRoleID, string strFunctionIDS)
		{
			using (_DataAccess._Begin())
			{
				// Links missing from the new list are deleted by searching for ";ID;" inside the
				// rebuilt ";5;9;" string, so ID 1 never matches inside 11. For example, the list
				// "5;9;" keeps links 5 and 9 and deletes 3. An empty list gives ";;" and deletes
				// every link.
				_DataAccess._Execute("DELETE FROM RoleFunction WHERE RoleID=@p0 AND INSTR(@p1, ';' || FunctionID || ';')=0", nRoleID, ";" + string.Join(";", Array.ConvertAll(_IDS(strFunctionIDS), Convert.ToString)) + ";");
				foreach (int nFunctionID in _IDS(strFunctionIDS))
				{
					_DataAccess._Execute("INSERT OR IGNORE INTO RoleFunction (RoleID, FunctionID, OpEmployeeID) VALUES (@p0, @p1, @p2)", nRoleID, nFunctionID, _DataAccess._EmployeeID);
				}
				_DataAccess._Commit();
			}
		}
		#endregion

		#region 私有方法
		/// <summary>
		/// 查询的第一行
		/// </summary>
		private static DataRow _Row(string strSQL, params object[] values)
		{
			return _DataAccess._Table(strSQL, values).Rows[0];
		}

		/// <summary>
		/// "1;2;3;" 形式的编号
		/// </summary>
		private static int[] _IDS(string strIDS)
		{
			// A null list counts as empty, and empty pieces between separators are dropped. Each
			// piece is trimmed, so " 3; ;5;" gives {3, 5}. A piece that is not a number throws
			// FormatException.
			return Array.ConvertAll((strIDS ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries), delegate(string s) { return Convert.ToInt32(s.Trim()); });
		}
		#endregion
	}
}
