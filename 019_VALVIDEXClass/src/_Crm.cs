/*
 * Handles customer companies and their contacts through _DataAccess. It adds a company together
 * with its contacts, searches companies and changes which employee owns them, reads and edits one
 * company and its contacts, and lists the bills that reach a company through one of its contacts.
 * Ownership is the EmployeeID column. _Crm_AddNew sets it to the session's employee, and
 * _DistributeClient_Save rewrites it for a whole selection at once. Both company searches share
 * the strCompanyWhere fragment, so their first three positional parameters must stay the name key,
 * the English name key and the company type. Bad input ends the page through _Refuse instead of
 * returning an error code.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 客户管理：客户公司（CrmCompany）和它的联系人（CrmLinkman）。
	/// 公司的 EmployeeID 是拥有它的员工，"我的客户"就是 EmployeeID 为当前员工的公司；分配客户改变 EmployeeID。
	/// 联系人删除时只做标记（IsDelete），单据上的 CrmLinkmanID 仍然找得到公司。
	/// </summary>
	public class _Crm
	{
		/// <summary>
		/// 添加客户时的一个联系人
		/// </summary>
		public struct Struct_CrmLinkman
		{
			/// <summary>
			/// Only the name is trimmed and tested for blank when a contact is saved. Mobile and
			/// PositionName are stored exactly as given.
			/// </summary>
			public string strLinkmanName;
			public string strMobile;
			public string strPositionName;
		}

		/// <summary>
		/// 公司名称为空时不保存
		/// </summary>
		internal static void _TestCompanyName(string strCompanyName)
		{
			// Trim makes a name of only spaces count as empty, so "   " is refused the same way as
			// "".
			if (strCompanyName.Trim() == "") _DataAccess._Refuse("请填写客户的公司名称！");
		}

		/// <summary>
		/// 添加客户和它的联系人（姓名为空的联系人不添加），客户归当前员工所有
		/// </summary>
		public void _Crm_AddNew(string strCompanyName, string strEnglishName, int nCompanyType, string strTel, string strOtherTel, string strFax, string strEmail, string strWebSite, string strZipCode, string strAddress, ArrayList arrLinkman)
		{
			_TestCompanyName(strCompanyName);
			// The duplicate test uses the trimmed name, which is the form the insert stores. It
			// runs before the transaction opens, so a refusal leaves nothing open to roll back.
			if (Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM CrmCompany WHERE CompanyName=@p0", strCompanyName.Trim())) > 0) _DataAccess._Refuse("该客户已经存在！");
			// The company and its contacts are written in one transaction. If an insert throws
			// before _Commit, disposing the scope rolls everything back, so no company is left
			// without the contacts the user entered.
			using (_DataAccess._Begin())
			{
				// @p10 appears twice, so the owner (EmployeeID) and the creator (OpEmployeeID)
				// both start as the current employee. _Insert returns the new rowid, which links
				// each contact below to this company.
				int nCrmCompanyID = _DataAccess._Insert("INSERT INTO CrmCompany (CompanyName, EnglishName, CompanyTypeID, Tel, OtherTel, Fax, Email, WebSite, ZipCode, Address, EmployeeID, OpEmployeeID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p10)",
					strCompanyName.Trim(), strEnglishName, nCompanyType, strTel, strOtherTel, strFax, strEmail, strWebSite, strZipCode, strAddress, _DataAccess._EmployeeID);
				// foreach casts each element to Struct_CrmLinkman, so arrLinkman must hold only
				// that struct. An empty list adds a company with no contacts.
				foreach (Struct_CrmLinkman thisLinkman in arrLinkman)
				{
					// Rows the form left blank are skipped. For example, three contact slots with
					// one name filled in add one contact.
					if (thisLinkman.strLinkmanName.Trim() == "") continue;
					_DataAccess._Execute("INSERT INTO CrmLinkman (CrmCompanyID, LinkmanName, Mobile, PositionName) VALUES (@p0, @p1, @p2, @p3)", nCrmCompanyID, thisLinkman.strLinkmanName.Trim(), thisLinkman.strMobile, thisLinkman.strPositionName);
				}
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 与客户来往的单据的来源：每个模块一条 SELECT，列为 BillTypeName、BillCode、CrmLinkmanID、AllMoney、MoneyTypeID、CreateTime、EmployeeID。
		/// 销售、采购等模块建立单据表时把自己的 SELECT 加在这里；第一条不返回任何行，只定下列。
		/// </summary>
		static readonly string[] strAffiliateWith = new string[]
		{
			"SELECT '' AS BillTypeName, '' AS BillCode, 0 AS CrmLinkmanID, 0.0 AS AllMoney, 0 AS MoneyTypeID, '' AS CreateTime, 0 AS EmployeeID WHERE 0",
			"SELECT '采购单', b.BuyBillCode, b.CrmLinkmanID, " + _Buy.strBuyBillAllMoney + ", b.MoneyTypeID, b.CreateTime, b.OpEmployeeID FROM BuyBill b",
			"SELECT '销售单', b.SellBillCode, b.CrmLinkmanID, " + _Sell.strSellBillAllMoney + ", b.MoneyTypeID, b.CreateTime, b.OpEmployeeID FROM SellBill b"
		};

		/// <summary>
		/// 与客户来往的单据：按公司名称、联系人姓名关键字和日期（yyyy-MM-dd，含两端）查询，最近的在前
		/// </summary>
		public DataTable _Crm_AffiliateWith(string strCompanyNameKey, string strLinkmanNameKey, string strBeginTime, string strEndTime)
		{
			// The UNION ALL takes its column names from the first SELECT in strAffiliateWith,
			// which returns no rows, so every added SELECT must give the same seven columns in the
			// same order. The inner joins drop bills whose CrmLinkmanID matches no contact.
			// Soft-deleted contacts still match, because IsDelete is not tested here. An empty key
			// gives LIKE '%%', which places no limit on the names. An end day D keeps rows up to,
			// but not including, D+1 at 00:00, so the whole end day is counted.
			return _DataAccess._Table("SELECT a.BillTypeName, a.BillCode, c.CompanyName, l.LinkmanName, a.AllMoney, m.MoneyTypeName, a.CreateTime, e.EmployeeName"
				+ " FROM (" + string.Join(" UNION ALL ", strAffiliateWith) + ") a JOIN CrmLinkman l ON l.CrmLinkmanID=a.CrmLinkmanID JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID"
				+ " LEFT JOIN MoneyType m ON m.MoneyTypeID=a.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=a.EmployeeID"
				+ " WHERE c.CompanyName LIKE '%' || @p0 || '%' AND l.LinkmanName LIKE '%' || @p1 || '%' AND a.CreateTime >= date(@p2) AND a.CreateTime < date(@p3, '+1 day')"
				+ " ORDER BY a.CreateTime DESC", strCompanyNameKey.Trim(), strLinkmanNameKey.Trim(), strBeginTime.Trim(), strEndTime.Trim());
		}

		/// <summary>
		/// 按名称关键字和公司类型（0 为全部）查询客户的条件；@p0..@p2 是这三个值
		/// </summary>
		const string strCompanyWhere = " c.CompanyName LIKE '%' || @p0 || '%' AND IFNULL(c.EnglishName, '') LIKE '%' || @p1 || '%' AND (@p2=0 OR c.CompanyTypeID=@p2)";

		/// <summary>
		/// 分配客户：Tables[0] 查询到的客户（bLookMyCompany 时只有该员工的客户），Tables[1] 该员工现在拥有的客户（CrmCompanyID）；
		/// strMessage 是页面标题中的员工名称（HTML），nSelectTotle 是该员工拥有的客户数
		/// </summary>
		public DataSet _DistributeClient_List(int nEmployeeID, out string strMessage, out int nSelectTotle, string strCompanyName, string strEnglishName, int nCompanyType, bool bLookMyCompany)
		{
			// Tables[1] ignores the search filters, so it holds every company the employee owns,
			// including ones that are not among the search hits in Tables[0].
			DataSet dsCompany = new DataSet();
			// @p4 is the bool bLookMyCompany, which _DataAccess sends as 1 or 0. With 0 the owner
			// test is skipped; with 1 only rows whose EmployeeID equals @p3 are kept.
			dsCompany.Tables.Add(_DataAccess._Table("SELECT c.CrmCompanyID, c.CompanyName, c.EnglishName, t.CompanyTypeName, c.Tel, e.EmployeeName AS OwnerName"
				+ " FROM CrmCompany c LEFT JOIN CrmCompanyType t ON t.CompanyTypeID=c.CompanyTypeID LEFT JOIN Employee e ON e.EmployeeID=c.EmployeeID"
				+ " WHERE" + strCompanyWhere + " AND (@p4=0 OR c.EmployeeID=@p3) ORDER BY c.CompanyName", strCompanyName.Trim(), strEnglishName.Trim(), nCompanyType, nEmployeeID, bLookMyCompany));
			dsCompany.Tables.Add(_DataAccess._Table("SELECT CrmCompanyID FROM CrmCompany WHERE EmployeeID=@p0", nEmployeeID));
			// _Scalar gives null when no employee has this ID. That null becomes an empty name,
			// and the name is HTML-encoded because strMessage is written as markup.
			object oEmployeeName = _DataAccess._Scalar("SELECT EmployeeName FROM Employee WHERE EmployeeID=@p0", nEmployeeID);
			strMessage = "员工：<font style=\"color:blue\">" + HttpUtility.HtmlEncode(oEmployeeName == null ? "" : oEmployeeName.ToString()) + "</font>";
			// The count comes from Tables[1], so it is the employee's full owned total, not the
			// number of search hits.
			nSelectTotle = dsCompany.Tables[1].Rows.Count;
			return dsCompany;
		}

		/// <summary>
		/// 保存分配：strSelected 中的客户（"CompanyID_编号;" 相连）归该员工所有，该员工原有的其他客户不再属于任何员工
		/// </summary>
		public void _DistributeClient_Save(int nEmployeeID, string strSelected)
		{
			// Releasing and reassigning share one transaction. If an entry fails to parse, the
			// release is rolled back along with everything else.
			using (_DataAccess._Begin())
			{
				// Releasing first turns the save into a replace. For example, an owner of 5 and 7
				// who saves "CompanyID_7;CompanyID_9;" ends up owning 7 and 9, and company 5 gets
				// EmployeeID 0.
				_DataAccess._Execute("UPDATE CrmCompany SET EmployeeID=0 WHERE EmployeeID=@p0", nEmployeeID);
				foreach (string strCompany in strSelected.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					// The prefix is stripped and the rest is parsed, and a company owned by
					// another employee moves to this one. An entry that is not a number after
					// stripping makes Convert.ToInt32 throw.
					_DataAccess._Execute("UPDATE CrmCompany SET EmployeeID=@p0 WHERE CrmCompanyID=@p1", nEmployeeID, Convert.ToInt32(strCompany.Replace("CompanyID_", "")));
				}
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 我的客户（当前员工拥有的公司），nCount 是我拥有的客户数
		/// </summary>
		public DataTable _DistributeClient_MyList(out int nCount, string strCompanyName, string strEnglishName, int nCompanyType)
		{
			// The count ignores the search filters, unlike the returned table, so nCount can be
			// larger than the table's row count.
			nCount = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM CrmCompany WHERE EmployeeID=@p0", _DataAccess._EmployeeID));
			return _DataAccess._Table("SELECT c.CrmCompanyID, c.CompanyName, c.EnglishName, t.CompanyTypeName, c.Tel, c.Fax, c.Address, c.OpTime"
				+ " FROM CrmCompany c LEFT JOIN CrmCompanyType t ON t.CompanyTypeID=c.CompanyTypeID"
				+ " WHERE" + strCompanyWhere + " AND c.EmployeeID=@p3 ORDER BY c.CompanyName", strCompanyName.Trim(), strEnglishName.Trim(), nCompanyType, _DataAccess._EmployeeID);
		}

		/// <summary>
		/// 一个客户的资料和添加它的员工、时间；返回它的联系人。没有该客户时结束页面
		/// </summary>
		public DataTable _GetACrmInfo(int nCrmCompanyID, out string strCompanyName, out string strEnglishName, out string strTel, out string strOtherTel, out string strFax, out string strAddress,
			out string strZipCode, out string strEmail, out string strWebSite, out string strOpEmployeeName, out DateTime dtOpTime)
		{
			// The join is on OpEmployeeID, so EmployeeName is the employee who added the company,
			// not its current owner.
			DataTable dtCompany = _DataAccess._Table("SELECT c.*, e.EmployeeName FROM CrmCompany c LEFT JOIN Employee e ON e.EmployeeID=c.OpEmployeeID WHERE c.CrmCompanyID=@p0", nCrmCompanyID);
			if (dtCompany.Rows.Count == 0)
			{
				Public_Function.ResponseWriteEnd("错误的请求！");
			}
			DataRow drCompany = dtCompany.Rows[0];
			strCompanyName = drCompany["CompanyName"].ToString();
			strEnglishName = drCompany["EnglishName"].ToString();
			strTel = drCompany["Tel"].ToString();
			strOtherTel = drCompany["OtherTel"].ToString();
			strFax = drCompany["Fax"].ToString();
			strAddress = drCompany["Address"].ToString();
			strZipCode = drCompany["ZipCode"].ToString();
			strEmail = drCompany["Email"].ToString();
			strWebSite = drCompany["WebSite"].ToString();
			strOpEmployeeName = drCompany["EmployeeName"].ToString();
			// Convert.ToDateTime throws on DBNull, so OpTime must be set on the row.
			dtOpTime = Convert.ToDateTime(drCompany["OpTime"]);
			// Contacts flagged IsDelete are hidden from this list, and ordering by ID keeps the
			// rest in the order they were added.
			return _DataAccess._Table("SELECT CrmLinkmanID, CrmCompanyID, LinkmanName, Mobile, PositionName FROM CrmLinkman WHERE CrmCompanyID=@p0 AND IsDelete=0 ORDER BY CrmLinkmanID", nCrmCompanyID);
		}

		/// <summary>
		/// 修改客户资料（名称不能修改）
		/// </summary>
		public void _SaveACrmInfo(int nCrmCompanyID, string strEnglishName, string strTel, string strOtherTel, string strFax, string strAddress, string strZipCode, string strEmail, string strWebSite)
		{
			// CompanyName is not in the SET list, so names stay as the duplicate check in
			// _Crm_AddNew accepted them. An unknown nCrmCompanyID updates no row and raises no
			// error.
			_DataAccess._Execute("UPDATE CrmCompany SET EnglishName=@p1, Tel=@p2, OtherTel=@p3, Fax=@p4, Address=@p5, ZipCode=@p6, Email=@p7, WebSite=@p8 WHERE CrmCompanyID=@p0",
				nCrmCompanyID, strEnglishName, strTel, strOtherTel, strFax, strAddress, strZipCode, strEmail, strWebSite);
		}

		/// <summary>
		/// 一个联系人
		/// </summary>
		public void _GetACrmInfo_LinkMan(int nCrmLinkmanID, out string strLinkmanName, out string strMobile, out string strPositionName)
		{
			DataTable dtLinkman = _DataAccess._Table("SELECT LinkmanName, Mobile, PositionName FROM CrmLinkman WHERE CrmLinkmanID=@p0", nCrmLinkmanID);
			// When no contact has this ID, a blank NewRow stands in. Its fields are DBNull, so
			// every out value becomes an empty string instead of throwing.
			DataRow drLinkman = dtLinkman.Rows.Count == 0 ? dtLinkman.NewRow() : dtLinkman.Rows[0];
			strLinkmanName = drLinkman["LinkmanName"].ToString();
			strMobile = drLinkman["Mobile"].ToString();
			strPositionName = drLinkman["PositionName"].ToString();
		}

		/// <summary>
		/// 保存联系人：nCrmLinkmanID 为 -1 时在该客户下添加，否则修改
		/// </summary>
		public void _SaveACrmInfo_LinkMan(int nCrmLinkmanID, int nCrmCompanyID, string strLinkmanName, string strMobile, string strPositionName)
		{
			// -1 marks a new contact. Any other value updates that row in place, and an ID that
			// does not exist changes nothing.
			if (nCrmLinkmanID == -1) _DataAccess._Execute("INSERT INTO CrmLinkman (CrmCompanyID, LinkmanName, Mobile, PositionName) VALUES (@p0, @p1, @p2, @p3)", nCrmCompanyID, strLinkmanName.Trim(), strMobile, strPositionName);
			else _DataAccess._Execute("UPDATE CrmLinkman SET LinkmanName=@p1, Mobile=@p2, PositionName=@p3 WHERE CrmLinkmanID=@p0", nCrmLinkmanID, strLinkmanName.Trim(), strMobile, strPositionName);
		}

		/// <summary>
		/// 删除联系人（标记为删除，已有单据仍然指向它）
		/// </summary>
		public void _DelACrmInfo_LinkMan(int nCrmLinkmanID)
		{
			// Only the flag changes. _GetACrmInfo filters on IsDelete, but _Crm_AffiliateWith and
			// _GetACrmInfo_LinkMan do not, so the contact still appears there.
			_DataAccess._Execute("UPDATE CrmLinkman SET IsDelete=1 WHERE CrmLinkmanID=@p0", nCrmLinkmanID);
		}
	}
}
