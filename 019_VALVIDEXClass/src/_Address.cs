/*
 * Reads and edits the logged-in employee's address book. Two fixed lists, staff and the employee's
 * CRM customers, are chosen by negative IDs; the rest is personal folders (AddressGroup) and their
 * contacts (AddressPerson). Every folder and contact statement filters on _DataAccess._EmployeeID,
 * so an ID belonging to another employee matches no row. Birthdays travel as strings: _BirthDay
 * converts them on the way in, and they are formatted as yyyy-MM-dd on the way out.
 */
using System;
using System.Data;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 通讯簿：公司内部人员、我的客户，以及当前员工自己的文件夹和联系人
	/// </summary>
	public class _Address
	{
		/// <summary>
		/// 公司内部人员（-1）或我的客户（-2）的列表，其他的值返回空表
		/// </summary>
		public DataTable _Address_GetAddress(int ValueID)
		{
			// Any value other than -1 or -2 yields a new DataTable with no columns.
			switch (ValueID)
			{
				case -1:
					// The LEFT JOINs keep employees who have no department. group_concat(DISTINCT)
					// folds several departments or branches into one comma-separated cell, so each
					// employee appears once.
					return _DataAccess._Table("SELECT e.EmployeeID, e.EmployeeName, e.Alias, group_concat(DISTINCT d.DepartmentName) AS DepartmentName, group_concat(DISTINCT f.FilialeName) AS FilialeName"
						+ " FROM Employee e LEFT JOIN EmployeeDepartment ed ON ed.EmployeeID=e.EmployeeID LEFT JOIN Department d ON d.DepartmentID=ed.DepartmentID LEFT JOIN Filiale f ON f.FilialeID=d.FilialeID"
						+ " GROUP BY e.EmployeeID ORDER BY e.EmployeeID");
				case -2:
					//我的客户（客户管理中归我所有的公司）和它们的联系人
					return _DataAccess._Table("SELECT l.CrmLinkmanID, c.CompanyName, l.LinkmanName, l.PositionName, c.Tel, l.Mobile, c.Fax, c.Email, c.Address"
						+ " FROM CrmCompany c LEFT JOIN CrmLinkman l ON l.CrmCompanyID=c.CrmCompanyID AND l.IsDelete=0 WHERE c.EmployeeID=@p0 ORDER BY c.CompanyName, l.CrmLinkmanID", _DataAccess._EmployeeID);
				default:
					return new DataTable();
			}
		}

		/// <summary>
		/// 我的一个文件夹中的联系人，GroupName 返回文件夹名称
		/// </summary>
		public DataTable _Address_GetMyInfo(int ValueID, out string GroupName)
		{
			// Filtering on EmployeeID makes another employee's folder look missing: GroupName
			// becomes "" and the contact table comes back empty.
			object oGroupName = _DataAccess._Scalar("SELECT GroupName FROM AddressGroup WHERE AddressGroupID=@p0 AND EmployeeID=@p1", ValueID, _DataAccess._EmployeeID);
			GroupName = oGroupName == null ? "" : oGroupName.ToString();
			// Sex 1 shows as 女; every other value, including NULL, shows as 男.
			return _DataAccess._Table("SELECT MyAddressPersonId, PersonName, CASE Sex WHEN 1 THEN '女' ELSE '男' END AS SexName, Email, Tel, Mobile, MessageTool, BirthDay FROM AddressPerson"
				+ " WHERE AddressGroupID=@p0 AND EmployeeID=@p1 ORDER BY MyAddressPersonId", ValueID, _DataAccess._EmployeeID);
		}

		/// <summary>
		/// 我的文件夹：AddressGroupID、GroupName
		/// </summary>
		public DataTable _Address_GetMyGroup()
		{
			return _DataAccess._Table("SELECT AddressGroupID, GroupName FROM AddressGroup WHERE EmployeeID=@p0 ORDER BY AddressGroupID", _DataAccess._EmployeeID);
		}

		/// <summary>
		/// 文件夹设置：Action 为 1 添加，2 改名，3 删除（连同其中的联系人）
		/// </summary>
		public void _Address_SetTree(int GroupId, string GroupName, int Action)
		{
			int nEmployeeID = _DataAccess._EmployeeID;
			switch (Action)
			{
				case 1:
					_DataAccess._Execute("INSERT INTO AddressGroup (EmployeeID, GroupName) VALUES (@p0, @p1)", nEmployeeID, GroupName);
					break;
				case 2:
					// Rename and delete both require the folder to belong to the current employee.
					// An Action other than 1, 2 or 3 does nothing.
					_DataAccess._Execute("UPDATE AddressGroup SET GroupName=@p0 WHERE AddressGroupID=@p1 AND EmployeeID=@p2", GroupName, GroupId, nEmployeeID);
					break;
				case 3:
					// Contacts are deleted before the folder, in one batch that reuses the same
					// two parameters.
					_DataAccess._Execute("DELETE FROM AddressPerson WHERE AddressGroupID=@p0 AND EmployeeID=@p1; DELETE FROM AddressGroup WHERE AddressGroupID=@p0 AND EmployeeID=@p1;", GroupId, nEmployeeID);
					break;
			}
		}

		/// <summary>
		/// 生日为空时不填，否则按当前区域的日期格式（yyyy-MM-dd 或 yyyy年MM月dd日）转换
		/// </summary>
		private static object _BirthDay(string BirthDay)
		{
			// Only the exact empty string becomes null. Other text goes through Convert.ToDateTime
			// with the current culture, which throws FormatException on text it cannot parse.
			if (BirthDay == "") return null;
			return Convert.ToDateTime(BirthDay);
		}

		/// <summary>
		/// 在我的文件夹中添加联系人
		/// </summary>
		public void _Address_SetAddAMyInfo(int GroupID, string PersonName, string Email, int Sex, string BirthDay, string Tel, string HomeTel, string Mobile,
			string MessageTel, string Fax, string HomePage, string MessageTool, string HomeAddress, string NowAddress, string MyMemo)
		{
			// INSERT … SELECT from AddressGroup adds the contact only when the folder exists and
			// belongs to the current employee; otherwise no row is inserted.
			_DataAccess._Execute("INSERT INTO AddressPerson (AddressGroupID, EmployeeID, PersonName, Email, Sex, BirthDay, Tel, HomeTel, Mobile, MessageTel, Fax, HomePage, MessageTool, HomeAddress, NowAddress, MyMemo)"
				+ " SELECT AddressGroupID, EmployeeID, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15 FROM AddressGroup WHERE AddressGroupID=@p0 AND EmployeeID=@p1",
				GroupID, _DataAccess._EmployeeID, PersonName, Email, Sex, _BirthDay(BirthDay), Tel, HomeTel, Mobile, MessageTel, Fax, HomePage, MessageTool, HomeAddress, NowAddress, MyMemo);
		}

		/// <summary>
		/// 修改我的联系人
		/// </summary>
		public void _Address_SetAMyInfo(int MyAddressPersonId, string PersonName, string Email, int Sex, string BirthDay, string Tel, string HomeTel, string Mobile,
			string MessageTel, string Fax, string HomePage, string MessageTool, string HomeAddress, string NowAddress, string MyMemo)
		{
			// Parameters are ordered as in the insert, with the contact ID at @p0 and the employee
			// at @p1, so another employee's contact is left unchanged.
			_DataAccess._Execute("UPDATE AddressPerson SET PersonName=@p2, Email=@p3, Sex=@p4, BirthDay=@p5, Tel=@p6, HomeTel=@p7, Mobile=@p8, MessageTel=@p9, Fax=@p10, HomePage=@p11,"
				+ " MessageTool=@p12, HomeAddress=@p13, NowAddress=@p14, MyMemo=@p15 WHERE MyAddressPersonId=@p0 AND EmployeeID=@p1",
				MyAddressPersonId, _DataAccess._EmployeeID, PersonName, Email, Sex, _BirthDay(BirthDay), Tel, HomeTel, Mobile, MessageTel, Fax, HomePage, MessageTool, HomeAddress, NowAddress, MyMemo);
		}

		/// <summary>
		/// 我的一个联系人的详细信息；不是我的联系人时结束页面
		/// </summary>
		public void _Address_GetPersonInfo(int MyAddressPersonId, out string PersonName, out string Email, out int Sex, out string BirthDay, out string Tel, out string HomeTel,
			out string Mobile, out string MessageTel, out string Fax, out string HomePage, out string MessageTool, out string HomeAddress, out string NowAddress, out string MyMemo, out string ErectTime)
		{
			DataTable dtPerson = _DataAccess._Table("SELECT * FROM AddressPerson WHERE MyAddressPersonId=@p0 AND EmployeeID=@p1", MyAddressPersonId, _DataAccess._EmployeeID);
			if (dtPerson.Rows.Count == 0)
			{
				// ResponseWriteEnd ends the response, so Rows[0] below is read only when the
				// contact was found.
				VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
			}
			DataRow drPerson = dtPerson.Rows[0];
			PersonName = drPerson["PersonName"].ToString();
			Email = drPerson["Email"].ToString();
			Sex = Convert.ToInt32(drPerson["Sex"]);
			// A NULL birthday comes back as "", the same value _BirthDay accepts to mean no date.
			BirthDay = drPerson["BirthDay"] == DBNull.Value ? "" : Convert.ToDateTime(drPerson["BirthDay"]).ToString("yyyy-MM-dd");
			Tel = drPerson["Tel"].ToString();
			HomeTel = drPerson["HomeTel"].ToString();
			Mobile = drPerson["Mobile"].ToString();
			MessageTel = drPerson["MessageTel"].ToString();
			Fax = drPerson["Fax"].ToString();
			HomePage = drPerson["HomePage"].ToString();
			MessageTool = drPerson["MessageTool"].ToString();
			HomeAddress = drPerson["HomeAddress"].ToString();
			NowAddress = drPerson["NowAddress"].ToString();
			MyMemo = drPerson["MyMemo"].ToString();
			// ErectTime is converted without a DBNull check, so the row is expected to have it
			// set.
			ErectTime = Convert.ToDateTime(drPerson["ErectTime"]).ToString("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>
		/// 把我的联系人移到我的另一个文件夹；GroupId 为 0 时删除该联系人
		/// </summary>
		public void _Address_PathSet(int MyAddressPersonId, int GroupId)
		{
			// GroupId 0 means delete the contact instead of moving it.
			if (GroupId == 0)
			{
				_DataAccess._Execute("DELETE FROM AddressPerson WHERE MyAddressPersonId=@p0 AND EmployeeID=@p1", MyAddressPersonId, _DataAccess._EmployeeID);
				return;
			}
			// EXISTS also requires the target folder to be the employee's own, so a move into
			// someone else's folder updates no row.
			_DataAccess._Execute("UPDATE AddressPerson SET AddressGroupID=@p2 WHERE MyAddressPersonId=@p0 AND EmployeeID=@p1 AND EXISTS (SELECT 1 FROM AddressGroup WHERE AddressGroupID=@p2 AND EmployeeID=@p1)",
				MyAddressPersonId, _DataAccess._EmployeeID, GroupId);
		}
	}
}
