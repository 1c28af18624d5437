/*
 * Shared lookups for pages: dropdown sources, name checks that leave out the record being edited,
 * autocomplete lists, and find-or-create helpers for CRM companies and linkmen and for model,
 * batch and package ids. The line-item grid is handled in both directions. _GetInputTableValue
 * reads the posted cells and converts them by column type; it calls _GetInputID, which may insert
 * new Model, Batch or Envelop rows while reading. _GetInputTableDefaultValueJS writes rows back to
 * the page as a startup script whose strings are built by _JsString. Several queries are limited
 * to the current branch through _DataAccess._FilialeID, and the name checks report through a ref
 * bool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;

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
			// Departments get OrderKey 0 and employees 1, so all department rows come before
			// employee rows, and an employee in several departments appears once under each. A
			// department and an employee can share a NodeID, so NodeParentID 0 is what marks a
			// department row.
			return _DataAccess._Table("SELECT DepartmentID AS NodeID, DepartmentName AS NodeName, 0 AS NodeParentID, 0 AS OrderKey FROM Department WHERE FilialeID=@p0"
				+ " UNION ALL SELECT e.EmployeeID, e.EmployeeName || CASE WHEN ed.IsPartTime THEN '(兼)' ELSE '' END, ed.DepartmentID, 1 FROM EmployeeDepartment ed"
				+ " JOIN Employee e ON e.EmployeeID=ed.EmployeeID JOIN Department d ON d.DepartmentID=ed.DepartmentID WHERE d.FilialeID=@p0 ORDER BY OrderKey, NodeID", _DataAccess._FilialeID);
		}

		/// <summary>
		/// 登录名是否已经使用
		/// </summary>
		public void _TestAlias(string strAlias, ref bool bExist)
		{
			// Counts over all employees of all branches, so a login name must be unique across the
			// whole system.
			bExist = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM Employee WHERE Alias=@p0", strAlias)) > 0;
		}

		/// <summary>
		/// 当前分公司的其他部门是否已经使用该名称
		/// </summary>
		public void _TestDepartmentName(int nDepartmentID, string strDepartmentName, ref bool bExist)
		{
			// Leaving out nDepartmentID lets an edited department keep its own name; only
			// departments of the current branch count.
			bExist = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM Department WHERE DepartmentName=@p0 AND FilialeID=@p1 AND DepartmentID<>@p2", strDepartmentName, _DataAccess._FilialeID, nDepartmentID)) > 0;
		}

		/// <summary>
		/// 其他分公司是否已经使用该名称（nTestType 为 1）或别名（别名不分大小写）
		/// </summary>
		public void _TestFilialeName(int nFilialeID, string strFilialeName, int nTestType, ref bool bExist)
		{
			// nTestType 1 checks FilialeName. Any other value checks FilialeAlias against the
			// upper-cased input, so only aliases stored in upper case can match.
			bExist = Convert.ToInt32(_DataAccess._Scalar(nTestType == 1 ? "SELECT COUNT(*) FROM Filiale WHERE FilialeName=@p0 AND FilialeID<>@p1" : "SELECT COUNT(*) FROM Filiale WHERE FilialeAlias=UPPER(@p0) AND FilialeID<>@p1", strFilialeName, nFilialeID)) > 0;
		}

		/// <summary>
		/// 其他角色是否已经使用该名称
		/// </summary>
		public void _TestRole(int nRoleID, string strRoleName, ref bool bExist)
		{
			// Leaving out nRoleID lets an edited role keep its name; all roles are checked, with
			// no branch limit.
			bExist = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM Role WHERE RoleName=@p0 AND RoleID<>@p1", strRoleName, nRoleID)) > 0;
		}
		#endregion

		#region 004 客户管理和公共输入控件
		/// <summary>
		/// 货币：MoneyTypeID、MoneyTypeName
		/// </summary>
		public DataTable _GetMoneyTypeList()
		{
			return _DataAccess._Table("SELECT MoneyTypeID, MoneyTypeName FROM MoneyType ORDER BY MoneyTypeID");
		}

		/// <summary>
		/// 货币，nMoneyTypeID 排在最前面，下拉列表因此默认选中它
		/// </summary>
		public DataTable _GetMoneyTypeList(int nMoneyTypeID)
		{
			// MoneyTypeID<>@p0 is 0 for the chosen type and 1 for the rest, so with types 1, 2 and
			// 3 and nMoneyTypeID 2 the order is 2, 1, 3.
			return _DataAccess._Table("SELECT MoneyTypeID, MoneyTypeName FROM MoneyType ORDER BY MoneyTypeID<>@p0, MoneyTypeID", nMoneyTypeID);
		}

		/// <summary>
		/// 交易方式：TradeTypeID、TradeTypeName
		/// </summary>
		public DataTable _GetTradeTypeList()
		{
			return _DataAccess._Table("SELECT TradeTypeID, TradeTypeName FROM TradeType ORDER BY TradeTypeID");
		}

		/// <summary>
		/// 客户的公司类型：CompanyTypeID、CompanyTypeName
		/// </summary>
		public DataTable _GetCrmCompanyTypeList()
		{
			return _DataAccess._Table("SELECT CompanyTypeID, CompanyTypeName FROM CrmCompanyType ORDER BY CompanyTypeID");
		}

		/// <summary>
		/// 合同模板：ContractID、ContractTitle
		/// </summary>
		public DataTable _GetContractList()
		{
			return _DataAccess._Table("SELECT ContractID, ContractTitle FROM Contract ORDER BY ContractID");
		}

		/// <summary>
		/// 合同模板的内容
		/// </summary>
		public string _GetContractAInfo(int nContractID)
		{
			object oMemo = _DataAccess._Scalar("SELECT ContractMemo FROM Contract WHERE ContractID=@p0", nContractID);
			// A missing contract gives "" rather than null.
			return oMemo == null ? "" : oMemo.ToString();
		}

		/// <summary>
		/// 型号的厂商（没有该型号时不变）
		/// </summary>
		public void _GetManufacturerName(ref string strManufacturerName, string strModelName)
		{
			// The model name is trimmed and matched without regard to case; when no model matches,
			// the ref value keeps what the caller passed in.
			object oName = _DataAccess._Scalar("SELECT ManufacturerName FROM Model WHERE ModelName=@p0 COLLATE NOCASE", strModelName.Trim());
			if (oName != null) strManufacturerName = oName.ToString();
		}

		/// <summary>
		/// 自动完成的匹配项：KeyName（显示）、KeyValue（填入输入框的值）。
		/// 型号、批号、封装、货运公司（公司类型 4）、公司员工按开头匹配 KeyWords；CRM公司按包含匹配；CRM联系人是公司 OtherKey 中按开头匹配的联系人
		/// </summary>
		public DataTable _GetMatchInput(string strTestTypeName, string strKeyWords, string strOtherKey)
		{
			// Prefix searches use LIKE keyword || '%', while the company search puts '%' on both
			// sides. Model and company lists stop at 31 rows; the others have no limit.
			switch (strTestTypeName)
			{
				case "型号":
					// KeyName adds the manufacturer in brackets when one is stored, such as "M1
					// [X]", while KeyValue stays the bare model name that goes into the input box.
					return _DataAccess._Table("SELECT ModelName || CASE WHEN IFNULL(ManufacturerName, '')='' THEN '' ELSE ' [' || ManufacturerName || ']' END AS KeyName, ModelName AS KeyValue FROM Model WHERE ModelName LIKE @p0 || '%' ORDER BY ModelName LIMIT 31", strKeyWords);
				case "批号":
					return _DataAccess._Table("SELECT BatchName AS KeyName, BatchName AS KeyValue FROM Batch WHERE BatchName LIKE @p0 || '%' ORDER BY BatchName", strKeyWords);
				case "封装":
					return _DataAccess._Table("SELECT EnvelopName AS KeyName, EnvelopName AS KeyValue FROM Envelop WHERE EnvelopName LIKE @p0 || '%' ORDER BY EnvelopName", strKeyWords);
				case "CRM公司":
					return _DataAccess._Table("SELECT CompanyName AS KeyName, CompanyName AS KeyValue FROM CrmCompany WHERE CompanyName LIKE '%' || @p0 || '%' ORDER BY CompanyName LIMIT 31", strKeyWords);
				case "CRM联系人":
					// strOtherKey must be the exact company name; deleted linkmen (IsDelete not 0)
					// are left out.
					return _DataAccess._Table("SELECT l.LinkmanName AS KeyName, l.LinkmanName AS KeyValue FROM CrmLinkman l JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID WHERE c.CompanyName=@p1 AND l.IsDelete=0 AND l.LinkmanName LIKE @p0 || '%' ORDER BY l.LinkmanName", strKeyWords, strOtherKey);
				case "货运公司":
					return _DataAccess._Table("SELECT CompanyName AS KeyName, CompanyName AS KeyValue FROM CrmCompany WHERE CompanyTypeID=4 AND CompanyName LIKE @p0 || '%' ORDER BY CompanyName", strKeyWords);
				case "公司员工":
					return _DataAccess._Table("SELECT EmployeeName AS KeyName, EmployeeName AS KeyValue FROM Employee WHERE EmployeeName LIKE @p0 || '%' ORDER BY EmployeeName", strKeyWords);
			}
			// An unknown type returns an empty table that still has the KeyName and KeyValue
			// columns, so binding code gets the same shape.
			return _DataAccess._Table("SELECT '' AS KeyName, '' AS KeyValue WHERE 0");
		}

		/// <summary>
		/// 按名称取客户公司的资料和它的第一个联系人（没有该公司时不变）
		/// </summary>
		public void _GetCRMInput(string strCompanyName, ref string strEnglishName, ref string strTel, ref string strOtherTel, ref string strFax, ref string strAddress, ref string strZipCode,
			ref string strLinkmanName, ref string strMobile, ref string strEmail, ref string strWebSite, ref string strPositionName)
		{
			// The joined linkman is the company's lowest-numbered linkman that is not deleted. The
			// LEFT JOIN keeps a company that has no linkmen, and its linkman fields then read as
			// "".
			DataTable dtCompany = _DataAccess._Table("SELECT c.*, l.LinkmanName, l.Mobile, l.PositionName FROM CrmCompany c LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=(SELECT MIN(CrmLinkmanID) FROM CrmLinkman WHERE CrmCompanyID=c.CrmCompanyID AND IsDelete=0) WHERE c.CompanyName=@p0", strCompanyName);
			// When no company has this exact name, every ref value keeps the caller's input.
			if (dtCompany.Rows.Count == 0) return;
			DataRow drCompany = dtCompany.Rows[0];
			strEnglishName = drCompany["EnglishName"].ToString();
			strTel = drCompany["Tel"].ToString();
			strOtherTel = drCompany["OtherTel"].ToString();
			strFax = drCompany["Fax"].ToString();
			strAddress = drCompany["Address"].ToString();
			strZipCode = drCompany["ZipCode"].ToString();
			strLinkmanName = drCompany["LinkmanName"].ToString();
			strMobile = drCompany["Mobile"].ToString();
			strEmail = drCompany["Email"].ToString();
			strWebSite = drCompany["WebSite"].ToString();
			strPositionName = drCompany["PositionName"].ToString();
		}

		/// <summary>
		/// 客户公司中一个联系人的手机和职务（没有该联系人时不变）
		/// </summary>
		public void _GetCRMLinkemanMobile(string strCompanyName, string strLinkmanName, ref string strMobile, ref string strPositionName)
		{
			// If several linkmen of the company share the name, the one with the lowest
			// CrmLinkmanID is used.
			DataTable dtLinkman = _DataAccess._Table("SELECT l.Mobile, l.PositionName FROM CrmLinkman l JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID WHERE c.CompanyName=@p0 AND l.LinkmanName=@p1 AND l.IsDelete=0 ORDER BY l.CrmLinkmanID", strCompanyName, strLinkmanName);
			if (dtLinkman.Rows.Count == 0) return;
			strMobile = dtLinkman.Rows[0]["Mobile"].ToString();
			strPositionName = dtLinkman.Rows[0]["PositionName"].ToString();
		}

		/// <summary>
		/// 一个联系人和他的公司的资料；没有该联系人（如编号为 0）时都为 ""
		/// </summary>
		public void _GetCRMValue(int nCrmLinkmanID, ref string strCompanyName, ref string strEnglishName, ref string strWebSite, ref string strEmail, ref string strTel, ref string strOtherTel,
			ref string strFax, ref string strAddress, ref string strZipCode, ref string strLinkmanName, ref string strMobile, ref string strPositionName)
		{
			DataTable dtLinkman = _DataAccess._Table("SELECT c.*, l.LinkmanName, l.Mobile, l.PositionName FROM CrmLinkman l JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID WHERE l.CrmLinkmanID=@p0", nCrmLinkmanID);
			// With no match, a fresh row of the same table is used; its columns are DBNull, so
			// every output becomes "".
			DataRow drLinkman = dtLinkman.Rows.Count == 0 ? dtLinkman.NewRow() : dtLinkman.Rows[0];
			strCompanyName = drLinkman["CompanyName"].ToString();
			strEnglishName = drLinkman["EnglishName"].ToString();
			strWebSite = drLinkman["WebSite"].ToString();
			strEmail = drLinkman["Email"].ToString();
			strTel = drLinkman["Tel"].ToString();
			strOtherTel = drLinkman["OtherTel"].ToString();
			strFax = drLinkman["Fax"].ToString();
			strAddress = drLinkman["Address"].ToString();
			strZipCode = drLinkman["ZipCode"].ToString();
			strLinkmanName = drLinkman["LinkmanName"].ToString();
			strMobile = drLinkman["Mobile"].ToString();
			strPositionName = drLinkman["PositionName"].ToString();
		}

		/// <summary>
		/// 客户输入控件（Control_CRMInput）提交的客户的联系人编号：见下一个方法
		/// </summary>
		public int _GetCRMLinkmanID(int nCompanyType)
		{
			HttpRequest Request = HttpContext.Current.Request;
			// Fields missing from the post become "". The arguments follow the overload's
			// parameter order, which puts Mobile between Tel and OtherTel.
			return _GetCRMLinkmanID(nCompanyType, Request.Form["CrmCompanyName"] ?? "", Request.Form["CrmEnglishName"] ?? "", Request.Form["CrmLinkmanName"] ?? "", Request.Form["CrmTel"] ?? "",
				Request.Form["CrmMobile"] ?? "", Request.Form["CrmOtherTel"] ?? "", Request.Form["CrmFax"] ?? "", Request.Form["CrmAddress"] ?? "", Request.Form["CrmZipCode"] ?? "",
				Request.Form["CrmEmail"] ?? "", Request.Form["CrmWebSite"] ?? "", Request.Form["CrmPositionName"] ?? "");
		}

		/// <summary>
		/// 按公司名称找到客户公司（没有时以这些资料添加，公司类型 nCompanyType：1 供应商，2 客户，4 货运公司，归当前员工所有），
		/// 再按姓名找到它的联系人（没有时添加），返回联系人编号；已有的公司和联系人不修改。公司名称为空时不保存
		/// </summary>
		public int _GetCRMLinkmanID(int nCompanyType, string strCompanyName, string strEnglishName, string strLinkmanName, string strTel, string strMobile, string strOtherTel,
			string strFax, string strAddress, string strZipCode, string strEmail, string strWebSite, string strPositionName)
		{
			_Crm._TestCompanyName(strCompanyName);
			using (_DataAccess._Begin())
			{
				// The company is matched by its trimmed, exact name; no row comes back as null.
				object oCrmCompanyID = _DataAccess._Scalar("SELECT CrmCompanyID FROM CrmCompany WHERE CompanyName=@p0", strCompanyName.Trim());
				// A new company stores the current employee as both EmployeeID and OpEmployeeID
				// (@p10 twice). An existing company's details are left as they are, even when the
				// input differs.
				int nCrmCompanyID = oCrmCompanyID != null ? Convert.ToInt32(oCrmCompanyID) : _DataAccess._Insert("INSERT INTO CrmCompany (CompanyName, EnglishName, CompanyTypeID, Tel, OtherTel, Fax, Email, WebSite, ZipCode, Address, EmployeeID, OpEmployeeID)"
					+ " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p10)", strCompanyName.Trim(), strEnglishName, nCompanyType, strTel, strOtherTel, strFax, strEmail, strWebSite, strZipCode, strAddress, _DataAccess._EmployeeID);
				// MIN always returns one row, holding DBNull when nothing matches, which is why
				// the next line tests DBNull.Value and not null.
				object oCrmLinkmanID = _DataAccess._Scalar("SELECT MIN(CrmLinkmanID) FROM CrmLinkman WHERE CrmCompanyID=@p0 AND LinkmanName=@p1 AND IsDelete=0", nCrmCompanyID, strLinkmanName.Trim());
				int nCrmLinkmanID = oCrmLinkmanID != DBNull.Value ? Convert.ToInt32(oCrmLinkmanID) : _DataAccess._Insert("INSERT INTO CrmLinkman (CrmCompanyID, LinkmanName, Mobile, PositionName) VALUES (@p0, @p1, @p2, @p3)",
					nCrmCompanyID, strLinkmanName.Trim(), strMobile, strPositionName);
				// _Commit is reached only after both the company and the linkman are settled.
				_DataAccess._Commit();
				return nCrmLinkmanID;
			}
		}

		/// <summary>
		/// 型号、批号或封装的编号：按名称找到（型号不分大小写），没有时添加（型号连同厂商 strManufacturerName）；名称为空时为 0
		/// </summary>
		public int _GetInputID(string strTypeName, string strName, string strManufacturerName)
		{
			strName = strName.Trim();
			// A blank name gives 0 without touching the database, which is how blank batch or
			// package cells end up as 0.
			if (strName == "") return 0;
			switch (strTypeName)
			{
				case "型号":
					// Only models match without regard to case; batches and packages need the
					// exact name. strManufacturerName is used only when inserting, so an existing
					// model keeps its stored manufacturer.
					object oModelID = _DataAccess._Scalar("SELECT ModelID FROM Model WHERE ModelName=@p0 COLLATE NOCASE", strName);
					return oModelID != null ? Convert.ToInt32(oModelID) : _DataAccess._Insert("INSERT INTO Model (ModelName, ManufacturerName) VALUES (@p0, @p1)", strName, strManufacturerName.Trim());
				case "批号":
					object oBatchID = _DataAccess._Scalar("SELECT BatchID FROM Batch WHERE BatchName=@p0", strName);
					return oBatchID != null ? Convert.ToInt32(oBatchID) : _DataAccess._Insert("INSERT INTO Batch (BatchName) VALUES (@p0)", strName);
				case "封装":
					object oEnvelopID = _DataAccess._Scalar("SELECT EnvelopID FROM Envelop WHERE EnvelopName=@p0", strName);
					return oEnvelopID != null ? Convert.ToInt32(oEnvelopID) : _DataAccess._Insert("INSERT INTO Envelop (EnvelopName) VALUES (@p0)", strName);
			}
			// An unknown type name also gives 0.
			return 0;
		}

		/// <summary>
		/// 批号或封装的编号，见上
		/// </summary>
		public int _GetInputID(string strTypeName, string strName)
		{
			// Passing "" means a model created through this overload has an empty manufacturer.
			return _GetInputID(strTypeName, strName, "");
		}

		/// <summary>
		/// 读取行项目输入表（Control_InputTable，Javascript/InputTable.js）提交的行。
		/// 提交格式：VALVIDEX_InputTableSaveXMLName、VALVIDEX_InputTableSaveXMLType 是以 ";" 分隔的列名和列类型；
		/// 第 r 行第 c 列的值是 VALVIDEX_InputTable_r_c（r 是该行在页面上的编号，删除的行不提交）。
		/// 返回 [行, 列]，行按 r 的顺序，型号为空的行不算；列的顺序同表格：0 型号、1 厂商、2 批号、3 封装，然后是页面加的列，最后是描述信息。
		/// 按列类型换算：型号 → 型号编号（没有时连同厂商添加），批号、封装 → 编号（空为 0，没有时添加），
		/// 选择 → "True"/"False"，数字、货币 → 去掉千位分隔符的数（空为 "0"），货币类型 → MoneyTypeID，其他 → 输入的文字。
		/// nRows 是行数，nCols 是列数
		/// </summary>
		public string[,] _GetInputTableValue(out int nRows, out int nCols)
		{
			string[,] strTitles, strValues;
			// The column names and types are read here and then discarded.
			_GetInputTableValue(out nRows, out nCols, out strTitles, out strValues);
			return strValues;
		}

		/// <summary>
		/// 同上，strTitles 是 [0, 列] 列名、[1, 列] 列类型
		/// </summary>
		public void _GetInputTableValue(out int nRows, out int nCols, out string[,] strTitles, out string[,] strValues)
		{
			HttpRequest Request = HttpContext.Current.Request;
			// A missing field splits into one empty name, so nCols is 1 even when nothing was
			// posted.
			string[] strNames = (Request.Form["VALVIDEX_InputTableSaveXMLName"] ?? "").Split(';');
			string[] strTypes = (Request.Form["VALVIDEX_InputTableSaveXMLType"] ?? "").Split(';');
			nCols = strNames.Length;
			strTitles = new string[2, nCols];
			for (int c = 0; c < nCols; c++)
			{
				strTitles[0, c] = strNames[c];
				// A type list shorter than the name list gives "" types, and such columns keep
				// their text as typed.
				strTitles[1, c] = c < strTypes.Length ? strTypes[c] : "";
			}

			//型号不为空的行
			List<int> lstRows = new List<int>();
			foreach (string strKey in Request.Form.AllKeys)
			{
				int nRow;
				// Only column-0 (model) keys mark rows, so a row with a blank model is dropped.
				// For "VALVIDEX_InputTable_12_0" (length 24), Substring(20, 2) cuts out "12"
				// between the 20-character prefix and the "_0" suffix. The length test over 22
				// leaves at least one character there, and TryParse skips a non-numeric middle.
				if (strKey != null && strKey.Length > 22 && strKey.StartsWith("VALVIDEX_InputTable_") && strKey.EndsWith("_0") && int.TryParse(strKey.Substring(20, strKey.Length - 22), out nRow)
					&& Request.Form[strKey].Trim() != "") lstRows.Add(nRow);
			}
			// Row numbers can have gaps from deleted rows; sorting keeps page order, so posted
			// rows 0, 2 and 5 become output rows 0, 1 and 2.
			lstRows.Sort();
			nRows = lstRows.Count;

			strValues = new string[nRows, nCols];
			// The manufacturer column is found by its type "厂商"; when there is none, new models
			// are created without a manufacturer.
			int nManufacturer = Array.IndexOf(strTypes, "厂商");
			for (int i = 0; i < nRows; i++)
			{
				for (int c = 0; c < nCols; c++)
				{
					// Cells missing from the post are read as "".
					string strValue = (Request.Form["VALVIDEX_InputTable_" + lstRows[i] + "_" + c] ?? "").Trim();
					switch (strTitles[1, c])
					{
						case "型号":
							// The model name becomes its id. A model that does not exist is
							// inserted with the same row's manufacturer, which _GetInputID trims.
							strValue = _GetInputID("型号", strValue, nManufacturer < 0 ? "" : (Request.Form["VALVIDEX_InputTable_" + lstRows[i] + "_" + nManufacturer] ?? "")).ToString();
							break;
						case "批号":
						case "封装":
							strValue = _GetInputID(strTitles[1, c], strValue).ToString();
							break;
						case "选择":
							// Anything other than exactly "True" becomes "False".
							strValue = strValue == "True" ? "True" : "False";
							break;
						case "数字":
						case "货币":
							// Thousands separators are removed, so "1,234.50" becomes "1234.50",
							// and an empty cell becomes "0"; the result is not checked as a
							// number.
							strValue = strValue.Replace(",", "");
							if (strValue == "") strValue = "0";
							break;
					}
					// All other types, such as manufacturer, currency type and text, keep the
					// trimmed input.
					strValues[i, c] = strValue;
				}
			}
		}

		/// <summary>
		/// 行项目输入表的默认行：每行按表格的列顺序给出显示的值（型号、厂商、批号、封装是名称，选择是 "True"/"False"，货币类型是 MoneyTypeID），
		/// 在当前页面上输出填入这些行的脚本
		/// </summary>
		public void _GetInputTableDefaultValueJS(DataTable dtValue)
		{
			StringBuilder strRows = new StringBuilder();
			for (int i = 0; i < dtValue.Rows.Count; i++)
			{
				// Builds [[...],[...]] with every cell quoted by _JsString; DBNull cells become
				// ''.
				strRows.Append(i == 0 ? "[" : ",[");
				for (int c = 0; c < dtValue.Columns.Count; c++)
				{
					strRows.Append((c == 0 ? "" : ",") + _JsString(dtValue.Rows[i][c].ToString()));
				}
				strRows.Append("]");
			}
			((Page)HttpContext.Current.Handler).ClientScript.RegisterStartupScript(typeof(_Public_RequestPage), "InputTableDefaultValue", "<script language=\"javascript\">_InputTable_SetValue([" + strRows.ToString() + "]);</script>");
		}

		/// <summary>
		/// 行项目输入表的一个默认行，见上
		/// </summary>
		public void _GetInputTableDefaultValueJS(params string[] strValues)
		{
			DataTable dtValue = new DataTable();
			// Creates one unnamed column per value and a single row holding the values in order.
			foreach (string strValue in strValues) dtValue.Columns.Add();
			dtValue.Rows.Add(strValues);
			_GetInputTableDefaultValueJS(dtValue);
		}

		/// <summary>
		/// 单引号括起的 Javascript 字符串
		/// </summary>
		private static string _JsString(string strValue)
		{
			StringBuilder strResult = new StringBuilder("'");
			foreach (char c in strValue)
			{
				if (c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c < 0x20 || c == '\u2028' || c == '\u2029') strResult.AppendFormat("\\u{0:x4}", (int)c);
				else strResult.Append(c);
			}
			return strResult.Append("'").ToString();
		}
		#endregion

		#region 015 库房管理
		/// <summary>
		/// 当前分公司（@p0）的存放位置：StoreroomPositionID、RoomPosition（“库房 - 存放位置”）
		/// </summary>
		internal const string strStoreroomInfo = "SELECT p.StoreroomPositionID, h.HouseRoomName || ' - ' || p.PositionName AS RoomPosition FROM StoreroomPosition p"
			+ " JOIN StoreroomHouse h ON h.StoreroomHouseID=p.StoreroomHouseID WHERE h.FilialeID=@p0";

		/// <summary>
		/// 当前分公司的存放位置：StoreroomPositionID、RoomPosition（“库房 - 存放位置”）
		/// </summary>
		public DataTable _GetStoreroomInfo()
		{
			// strStoreroomInfo takes the branch as @p0; this caller adds only the ORDER BY.
			return _DataAccess._Table(strStoreroomInfo + " ORDER BY RoomPosition", _DataAccess._FilialeID);
		}
		#endregion

		#region 007 财务管理
		/// <summary>
		/// 单据类型：BillTypeID、BillTypeName
		/// </summary>
		public DataTable _GetBillTypeList()
		{
			return _DataAccess._Table("SELECT BillTypeID, BillTypeName FROM BillType ORDER BY BillTypeID");
		}

		/// <summary>
		/// 当前分公司以外的分公司：FilialeID、FilialeName
		/// </summary>
		public DataTable _GetOtherFiliale()
		{
			// Lists all branches except the current one, ordered by FilialeID.
			return _DataAccess._Table("SELECT FilialeID, FilialeName FROM Filiale WHERE FilialeID<>@p0 ORDER BY FilialeID", _DataAccess._FilialeID);
		}
		#endregion
	}
}
