using System;
using System.Data;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 各页面共用的查询：下拉列表、名称检查、自动完成等
	/// </summary>
	public class _Public_RequestPage
	{
		#region 009 人事权限
		/// <summary>
		/// 当前分公司的组织结构：部门（NodeParentID 为 0）和部门里的员工（NodeParentID 为部门编号，兼岗的员工名后加“(兼)”）
		/// </summary>
		public DataTable _Get_DepatmentTree()
		{
			return _DataAccess._Table("SELECT DepartmentID AS NodeID, DepartmentName AS NodeName, 0 AS NodeParentID, 0 AS OrderKey FROM Department WHERE FilialeID=@p0"
				+ " UNION ALL SELECT e.EmployeeID, e.EmployeeName || CASE WHEN ed.IsPartTime THEN '(兼)' ELSE '' END, ed.DepartmentID, 1 FROM EmployeeDepartment ed"
				+ " JOIN Employee e ON e.EmployeeID=ed.EmployeeID JOIN Department d ON d.DepartmentID=ed.DepartmentID WHERE d.FilialeID=@p0 ORDER BY OrderKey, NodeID", _DataAccess._FilialeID);
		}

		/// <summary>
		/// 登录名是否已经使用
		/// </summary>
		public void _TestAlias(string strAlias, ref bool bExist)
		{
			bExist = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM Employee WHERE Alias=@p0", strAlias)) > 0;
		}

		/// <summary>
		/// 当前分公司的其他部门是否已经使用该名称
		/// </summary>
		public void _TestDepartmentName(int nDepartmentID, string strDepartmentName, ref bool bExist)
		{
			bExist = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM Department WHERE DepartmentName=@p0 AND FilialeID=@p1 AND DepartmentID<>@p2", strDepartmentName, _DataAccess._FilialeID, nDepartmentID)) > 0;
		}

		/// <summary>
		/// 其他分公司是否已经使用该名称（nTestType 为 1）或别名（别名不分大小写）
		/// </summary>
		public void _TestFilialeName(int nFilialeID, string strFilialeName, int nTestType, ref bool bExist)
		{
			bExist = Convert.ToInt32(_DataAccess._Scalar(nTestType == 1 ? "SELECT COUNT(*) FROM Filiale WHERE FilialeName=@p0 AND FilialeID<>@p1" : "SELECT COUNT(*) FROM Filiale WHERE FilialeAlias=UPPER(@p0) AND FilialeID<>@p1", strFilialeName, nFilialeID)) > 0;
		}

		/// <summary>
		/// 其他角色是否已经使用该名称
		/// </summary>
		public void _TestRole(int nRoleID, string strRoleName, ref bool bExist)
		{
			bExist = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM Role WHERE RoleName=@p0 AND RoleID<>@p1", strRoleName, nRoleID)) > 0;
		}
		#endregion
	}
}
