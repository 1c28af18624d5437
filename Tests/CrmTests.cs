/*
 * Tests the customer pages and the shared input controls through the Admin browser and the Sql
 * helper of the Site collection. Customers are made with AddCustomer, which posts the add form
 * with two contacts and returns the company ID. The controls are exercised through HostPage.
 * WriteHost copies it into the Web site's upload folder before a test posts to it, and Dispose
 * deletes it after each test. The host echoes the table values it reads and the linkman ID it
 * resolves, so tests can compare posted input with what the server parses.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 客户管理：添加、查询和修改我的客户、来往交易、分配客户；公共输入控件：客户输入、行项目输入表、合同模板、日期标记图片
	/// </summary>
	[Collection("Site")]
	public class CrmTests : IDisposable
	{
		const string C = "Aspx/Crm/";
		const string P = "Aspx/PublicPage/";
		const string Host = "_UpDataFile/InputControlsHost.aspx";
		const string Closed = "window.returnValue='true';window.close();";
		readonly SiteFixture site;
		/// <summary>
		/// Built from the low-order digits of the current tick count, so names made by each test
		/// instance and run differ.
		/// </summary>
		readonly string u = DateTime.Now.Ticks.ToString().Substring(10);
		/// <summary>
		/// Resolves two directories up from the test binaries into the Web site, at the path the
		/// site serves as Host.
		/// </summary>
		readonly string hostFile = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Web", Host));

		/// <summary>
		/// 承载三个输入控件的页面（只在测试时放在不入库的上传文件夹中）：提交时写出 _GetInputTableValue 读到的值和 _GetCRMLinkmanID(2)
		/// </summary>
		const string HostPage = @"<%@ Page Language=""C#"" AutoEventWireup=""true"" Inherits=""VALVIDEX.PublicClass._Public_Page"" %>
<%@ Register TagPrefix=""VALVIDEX"" TagName=""Control_InputTable"" Src=""~/Ascx/Control_InputTable.ascx"" %>
<%@ Register TagPrefix=""VALVIDEX"" TagName=""Control_CRMInput"" Src=""~/Ascx/Control_CRMInput.ascx"" %>
<%@ Register TagPrefix=""VALVIDEX"" TagName=""Control_Contract"" Src=""~/Ascx/Control_Contract.ascx"" %>
<script runat=""server"">
protected void Page_Load(object sender, EventArgs e)
{
	Control_InputTable._AddTableNode = new string[] { ""单价"", ""货币"" };
	Control_InputTable._AddTableNode = new string[] { ""数量"", ""数字"" };
	Control_InputTable._AddTableNode = new string[] { ""含税"", ""选择"", ""1"" };
	Control_CRMInput._GetDefaultCrmLinkmanID = Convert.ToInt32(Request.QueryString[""CrmLinkmanID""]);
	Control_Contract._SetContractTextareaID = ""Contract"";
	VALVIDEX.Class._Public_RequestPage RequestPage = new VALVIDEX.Class._Public_RequestPage();
	if (Request.QueryString[""Default""] != null) RequestPage._GetInputTableDefaultValueJS(""LM358"", ""TI"", ""0601"", ""DIP8"", ""1,234.5000"", ""10"", ""False"", ""备注"");
	if (!IsPostBack) return;
	int nRows, nCols;
	string[,] strValues = RequestPage._GetInputTableValue(out nRows, out nCols);
	for (int i = 0; i < nRows; i++) for (int c = 0; c < nCols; c++) Response.Write(""["" + i + "","" + c + ""]="" + strValues[i, c] + ""\n"");
	Response.Write(""CrmLinkmanID="" + RequestPage._GetCRMLinkmanID(2));
	Response.End();
}
</script>
<html><body><form id=""Form1"" runat=""server"">
<VALVIDEX:Control_CRMInput ID=""Control_CRMInput"" runat=""server"" />
<VALVIDEX:Control_InputTable ID=""Control_InputTable"" runat=""server"" />
<VALVIDEX:Control_Contract ID=""Control_Contract"" runat=""server"" /><textarea id=""Contract"" name=""Contract""></textarea>
<button id=""Save"" type=""submit"" runat=""server"">保存</button>
</form></body></html>";

		public CrmTests(SiteFixture site) { this.site = site; }

		/// <summary>
		/// Runs after each test, because xUnit disposes every test instance. The host page
		/// therefore never stays on disk between tests.
		/// </summary>
		public void Dispose() { File.Delete(hostFile); }

		/// <summary>
		/// Overwrites any earlier copy, so each test that posts to Host first calls this.
		/// </summary>
		void WriteHost() { File.WriteAllText(hostFile, HostPage); }

		/// <summary>
		/// 添加一个客户（两个联系人），返回它的编号
		/// </summary>
		string AddCustomer(Browser browser, string name)
		{
			// Contacts are posted under row indices 0, 4 and 5. Row 5 is all blank and is not
			// stored, which leaves exactly the two counted on the look page.
			string html = browser.Post(C + "Crm_AddNew.aspx", "SaveInfo", "CrmCompanyName", name, "CrmEnglishName", "E" + name, "CompanyType", "2", "CrmTel", "010-" + u, "CrmOtherTel", "",
				"CrmFax", "fax" + u, "CrmEmail", "a@b.c", "CrmWebSite", "www", "CrmZipCode", "100000", "CrmAddress", "北京" + u,
				"LinkmanName_0", "张三" + u, "Mobile_0", "139" + u, "PositionName_0", "经理", "LinkmanName_4", "李四" + u, "Mobile_4", "138", "PositionName_4", "采购", "LinkmanName_5", "", "Mobile_5", "", "PositionName_5", "");
			// A successful add redirects to the my-customers list, which is then searched for the
			// new name.
			Assert.EndsWith("Crm_SelectMyClient.aspx", browser.LastUrl);
			// The list shows the name HTML-encoded, so the same encoding is applied before
			// matching. For example, "R&D <x>" is matched as "R&amp;D &lt;x&gt;".
			Match m = Regex.Match(html, "CrmCompanyID=(\\d+)', 700, 550\\)\">" + name.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "</a>");
			Assert.True(m.Success, name + " not listed");
			return m.Groups[1].Value;
		}

		/// <summary>
		/// Escapes values for use in a query string, including the Chinese keywords.
		/// </summary>
		static string Enc(string s) { return Uri.EscapeDataString(s); }

		[Fact]
		public void MenuLeadsToCustomersAndANewCustomerWithItsContactsIsMine()
		{
			string html = site.Admin.Get("Aspx/Default_DesktopAmity.aspx");
			foreach (string link in new string[] { "'Crm/Crm_AddNew.aspx')\">添加客户", "'Crm/Crm_SelectMyClient.aspx')\">我的客户", "'Crm/Crm_AffiliateWith.aspx')\">来往交易", "'Crm/Crm_DistributeClient_Default.aspx')\">分配客户" })
				Assert.Contains(link, html);
			Assert.Contains("<option value=\"4\">货运公司</option>", site.Admin.Get(C + "Crm_AddNew.aspx"));
			string id = AddCustomer(site.Admin, "华兴" + u);
			// Searching by type 2 finds the customer, while type 1 at 407 finds nothing; the type
			// filter applies.
			html = site.Admin.Post(C + "Crm_SelectMyClient.aspx", null, "CompanyName", "华兴" + u, "EnglishName", "", "CompanyType", "2");
			Assert.Contains("华兴" + u + "</a></td><td>E华兴" + u + "</td><td>客户</td><td>010-" + u + "</td><td>fax" + u + "</td><td>北京" + u + "</td>", html);
			Assert.Contains("没有任何数据", site.Admin.Post(C + "Crm_SelectMyClient.aspx", null, "CompanyName", "华兴" + u, "EnglishName", "", "CompanyType", "1"));
			html = site.Admin.Get(C + "Crm_SelectMyClient_Look.aspx?CrmCompanyID=" + id);
			Assert.Contains("<td id=\"CrmCompanyName\">华兴" + u + "</td>", html);
			Assert.Contains("系统管理员&nbsp;", html);
			Assert.Contains(">张三" + u + "</a></td><td>139" + u + "</td><td>经理</td>", html);
			Assert.Contains(">李四" + u + "</a></td><td>138</td><td>采购</td>", html);
			// Exactly two contact links point back to this company.
			Assert.Equal(2, Regex.Matches(html, "CrmLinkmanID=\\d+&CrmCompanyID=" + id).Count);
			Assert.Contains("<td>华兴" + u + "</td><td>张三" + u + "</td><td>经理</td><td>010-" + u + "</td><td>139" + u + "</td>", site.Admin.Get("Aspx/Address/Address_List.aspx?ValueID=-2"));
			// The company name is shown HTML-encoded on the look page too.
			Assert.Contains("<td id=\"CrmCompanyName\">R&amp;D &lt;" + u + "&gt;</td>", site.Admin.Get(C + "Crm_SelectMyClient_Look.aspx?CrmCompanyID=" + AddCustomer(site.Admin, "R&D <" + u + ">")));
		}

		[Fact]
		public void ACustomerAndItsContactsAreModifiedAddedAndDeleted()
		{
			string id = AddCustomer(site.Admin, "修改" + u);
			string look = C + "Crm_SelectMyClient_Look.aspx?CrmCompanyID=" + id;
			Assert.Contains(Closed, site.Admin.Post(look, "SaveInfo", "CrmEnglishName", "New" + u, "CrmTel", "020", "CrmOtherTel", "021", "CrmFax", "022", "CrmAddress", "广州",
				"CrmZipCode", "510000", "CrmEmail", "x@y", "CrmWebSite", "web"));
			string html = site.Admin.Get(look);
			foreach (string value in new string[] { "New" + u, "020", "021", "022", "广州", "510000", "x@y", "web" }) Assert.Contains("value=\"" + value + "\"", html);
			string man = Regex.Match(html, "CrmLinkmanID=(\\d+)&CrmCompanyID=" + id + "', 500, 300\\)\">张三").Groups[1].Value;
			string other = Regex.Match(html, "CrmLinkmanID=(\\d+)&CrmCompanyID=" + id + "', 500, 300\\)\">李四").Groups[1].Value;
			string dlg = C + "Crm_SelectMyClient_Look_ModifyMan.aspx?CrmCompanyID=" + id + "&CrmLinkmanID=";
			Assert.Contains("value=\"139" + u + "\"", site.Admin.Get(dlg + man));
			// ID -1 opens the dialog for a new contact, which has no delete button.
			Assert.DoesNotContain("id=\"DelInfo\"", site.Admin.Get(dlg + "-1"));
			Assert.Contains(Closed, site.Admin.Post(dlg + "-1", "ModifyInfo", "LinkManName", "王五" + u, "Mobile", "137", "PositionName", "总监"));
			Assert.Contains(Closed, site.Admin.Post(dlg + man, "ModifyInfo", "LinkManName", "张三丰" + u, "Mobile", "136", "PositionName", "董事"));
			Assert.Contains(Closed, site.Admin.Post(dlg + other, "DelInfo"));
			html = site.Admin.Get(look);
			Assert.Contains(">张三丰" + u + "</a></td><td>136</td><td>董事</td>", html);
			Assert.Contains(">王五" + u + "</a></td><td>137</td><td>总监</td>", html);
			Assert.DoesNotContain("李四" + u, html);
			// An unknown company ID gives the error message rather than an empty page.
			Assert.Contains("错误的请求！", site.Admin.Get(C + "Crm_SelectMyClient_Look.aspx?CrmCompanyID=999999"));
		}

		[Fact]
		public void AnEmptyOrTakenCompanyNameIsRefused()
		{
			AddCustomer(site.Admin, "重名" + u);
			Assert.Contains("alert('该客户已经存在！')", site.Admin.Post(C + "Crm_AddNew.aspx", "SaveInfo", "CrmCompanyName", "重名" + u, "CrmEnglishName", "", "CompanyType", "2", "CrmTel", "", "CrmOtherTel", "",
				"CrmFax", "", "CrmEmail", "", "CrmWebSite", "", "CrmZipCode", "", "CrmAddress", ""));
			// A name of spaces counts as empty, and the contact posted with it is not saved
			// either, as 450 confirms.
			Assert.Contains("alert('请填写客户的公司名称！')", site.Admin.Post(C + "Crm_AddNew.aspx", "SaveInfo", "CrmCompanyName", "  ", "CrmEnglishName", "空" + u, "CompanyType", "2", "CrmTel", "", "CrmOtherTel", "",
				"CrmFax", "", "CrmEmail", "", "CrmWebSite", "", "CrmZipCode", "", "CrmAddress", "", "LinkmanName_0", "空人" + u, "Mobile_0", "", "PositionName_0", ""));
			Assert.DoesNotContain("空" + u, site.Admin.Get(C + "Crm_SelectMyClient.aspx"));
			WriteHost();
			// The customer input control refuses an empty company too, and no linkman row is
			// created for it.
			Assert.Contains("alert('请填写客户的公司名称！')", site.Admin.Post(Host, "Save", "CrmCompanyName", "", "CrmLinkmanName", "无名" + u));
			Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM CrmLinkman WHERE LinkmanName='无名" + u + "'").ToString());
		}

		[Fact]
		public void DealingsAreSearchedByCompanyLinkmanAndDates()
		{
			string html = site.Admin.Get(C + "Crm_AffiliateWith.aspx");
			// The search form defaults its begin date to one month before today.
			Assert.Contains("value=\"" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") + "\"", html);
			html = site.Admin.Post(C + "Crm_AffiliateWith.aspx", null, "CompanyNameKey", "华兴", "LinkmanNameKey", "张", "BeginTime", "2000-01-01", "EndTime", "2099-12-31");
			Assert.Contains("name=\"CompanyNameKey\" value=\"华兴\"", html);
			Assert.Contains("没有任何数据", html);
		}

		[Fact]
		public void CustomersHandedToAnotherEmployeeLeaveTheFormerOwnersList()
		{
			string alias = "crm" + u;
			// The statements create the employee in department 1 with role 1. Its ID is taken from
			// the result of the batch.
			string employee = site.Sql("INSERT INTO Employee (Alias, Password, EmployeeName, LastLogonFilialeID) VALUES ('" + alias + "', 'x', '业务员" + u + "', 1); INSERT INTO EmployeeDepartment (EmployeeID, DepartmentID) VALUES (last_insert_rowid(), 1);"
				+ " INSERT INTO EmployeeRole (EmployeeID, RoleID) SELECT EmployeeID, 1 FROM Employee WHERE Alias='" + alias + "'; SELECT EmployeeID FROM Employee WHERE Alias='" + alias + "';").ToString();
			string id = AddCustomer(site.Admin, "移交" + u);
			Assert.Contains("src=\"Crm_DistributeClient_Tree.aspx\"", site.Admin.Get(C + "Crm_DistributeClient_Default.aspx"));
			// The tree passes the department and employee IDs as "1;ID" to the click handler.
			Assert.Contains("PublicTree_Click(this, '1;" + employee + "', true)\">业务员" + u + "</a>", site.Admin.Get(C + "Crm_DistributeClient_Tree.aspx"));
			string list = C + "Crm_DistributeClient_List.aspx?EmployeeID=" + employee;
			string html = site.Admin.Get(list);
			Assert.Contains("员工：<font style=\"color:blue\">业务员" + u + "</font> [拥有客户：<font style=\"color:red\">0</font> 个]", html);
			Assert.DoesNotContain("移交" + u, html);
			html = site.Admin.Post(list, null, "CompanyName", "移交" + u, "EnglishName", "", "CompanyType", "0");
			Assert.Contains("value=\"" + id + "\" onclick=\"SelectCompany(this)\" /></td><td>移交" + u + "</td><td>E移交" + u + "</td><td>客户</td><td>010-" + u + "</td><td>系统管理员</td>", html);
			// Selected companies are sent as "CompanyID_<id>;" entries, each ending in a
			// semicolon.
			site.Admin.Post(list, "SaveInfo", "SelectedCompanyValue", "CompanyID_" + id + ";");
			html = site.Admin.Get(list);
			Assert.Contains("[拥有客户：<font style=\"color:red\">1</font> 个]", html);
			Assert.Contains("value=\"CompanyID_" + id + ";\"", html);
			Assert.Contains("<td>移交" + u + "</td><td>E移交" + u + "</td><td>客户</td><td>010-" + u + "</td><td>业务员" + u + "</td>", html);
			// After the handover the customer leaves the admin's list and appears in the new
			// owner's list after logon.
			Assert.DoesNotContain("移交" + u, site.Admin.Get(C + "Crm_SelectMyClient.aspx"));
			Assert.Contains("移交" + u + "</a>", site.Logon(alias, "x").Get(C + "Crm_SelectMyClient.aspx"));
			Assert.Contains("错误的请求！", site.Admin.Get(C + "Crm_DistributeClient_List.aspx"));
		}

		[Fact]
		public void CustomerInputFindsKnownCompaniesAndCreatesNewOnes()
		{
			string id = AddCustomer(site.Admin, "客户输入" + u);
			// The keyword drops the first character of the name, so the match is on part of it.
			Assert.Contains("<option value=\"客户输入" + u + "\">客户输入" + u + "</option>", site.Admin.Get(P + "PublicPage_AutoInput.aspx?TestTypeName=" + Enc("CRM公司") + "&KeyWords=" + Enc("户输入" + u) + "&OtherKey="));
			// OtherKey limits the contact suggestions to the named company.
			Assert.Contains("<option value=\"李四" + u + "\">", site.Admin.Get(P + "PublicPage_AutoInput.aspx?TestTypeName=" + Enc("CRM联系人") + "&KeyWords=" + Enc("李") + "&OtherKey=" + Enc("客户输入" + u)));
			Assert.Contains("<CRMInfo EnglishName=\"E客户输入" + u + "\" Tel=\"010-" + u + "\" OtherTel=\"\" Fax=\"fax" + u + "\" Address=\"北京" + u + "\" ZipCode=\"100000\" LinkmanName=\"张三" + u + "\" Mobile=\"139" + u + "\"",
				site.Admin.Get(P + "PublicPage_CRMInput.aspx?CompanyName=" + Enc("客户输入" + u)));
			Assert.Equal("<CRMPersonName Mobile=\"138\" PositionName=\"采购\" />", site.Admin.Get(P + "PublicPage_CRMInput.aspx?LinkmanName=" + Enc("李四" + u) + "&ParentValue=" + Enc("客户输入" + u)));
			WriteHost();
			// Posting a known company and contact resolves to the existing linkman, whose ID is
			// echoed by the host.
			string known = Regex.Match(site.Admin.Post(Host, "Save", "CrmCompanyName", "客户输入" + u, "CrmLinkmanName", "李四" + u), "CrmLinkmanID=(\\d+)").Groups[1].Value;
			// With CrmLinkmanID in the query, the control writes script that fills the company and
			// contact fields.
			string html = site.Admin.Get(Host + "?CrmLinkmanID=" + known);
			Assert.Contains("document.all.CrmCompanyName.value  = '客户输入" + u + "';", html);
			Assert.Contains("document.all.CrmMobile.value       = '138';", html);
			Assert.Contains("CrmLinkmanID=" + known + "&CrmCompanyID=" + id + "', 500, 300)\">李四", site.Admin.Get(C + "Crm_SelectMyClient_Look.aspx?CrmCompanyID=" + id));
			// Unknown names create a new company and contact with a new ID. Posting the same names
			// again at 508 returns that same ID rather than a second one.
			string created = Regex.Match(site.Admin.Post(Host, "Save", "CrmCompanyName", "新客户" + u, "CrmLinkmanName", "赵六" + u, "CrmTel", "0755", "CrmMobile", "135"), "CrmLinkmanID=(\\d+)").Groups[1].Value;
			Assert.NotEqual(known, created);
			Assert.Contains("CrmLinkmanID=" + created, site.Admin.Post(Host, "Save", "CrmCompanyName", "新客户" + u, "CrmLinkmanName", "赵六" + u));
			Assert.Contains("新客户" + u + "</a></td><td>&nbsp;</td><td>客户</td><td>0755</td>", site.Admin.Get(C + "Crm_SelectMyClient.aspx"));
		}

		[Fact]
		public void InputTableRowsArePostedAndReadBackAsIds()
		{
			WriteHost();
			// The Default parameter makes the host load one row of default values into the table.
			string html = site.Admin.Get(Host + "?Default=1");
			Assert.Contains("<InputTableXML DefaultRows=\"3\" DisabledRows=\"False\" Disabled=\"False\" ><Node Name=\"型号\" Type=\"型号\" Width=\"130\" />", html);
			Assert.Contains("<Node Name=\"含税\" Type=\"选择\" Width=\"1\" />", html);
			Assert.Contains("src=\"/Javascript/InputTable.js\"", html);
			// The three columns the host adds follow the four fixed ones in the order they were
			// added.
			Assert.Contains("name=\"VALVIDEX_InputTableSaveXMLType\" value=\"型号;厂商;批号;封装;货币;数字;选择;\"", html);
			Assert.Contains("_InputTable_SetValue([['LM358','TI','0601','DIP8','1,234.5000','10','False','备注']]);", html);
			string model = "NE" + u;
			// Rows go in as 3, 0 and 1. Row 3 repeats the model in lower case with quantity blank.
			// Row 0 is complete, with a grouped price and a padded description. Row 1 has a blank
			// model and quantity 99.
			html = site.Admin.Post(Host, "Save", "CrmCompanyName", "表格客户" + u, "VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;单价;数量;含税;描述信息", "VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;货币;数字;选择;",
				"VALVIDEX_InputTable_3_0", model.ToLower(), "VALVIDEX_InputTable_3_5", "",
				"VALVIDEX_InputTable_0_0", model, "VALVIDEX_InputTable_0_1", "TI" + u, "VALVIDEX_InputTable_0_2", "B" + u, "VALVIDEX_InputTable_0_3", "",
				"VALVIDEX_InputTable_0_4", "1,234.50", "VALVIDEX_InputTable_0_5", "10", "VALVIDEX_InputTable_0_6", "True", "VALVIDEX_InputTable_0_7", " 备注 ",
				"VALVIDEX_InputTable_1_0", " ", "VALVIDEX_InputTable_1_5", "99");
			string modelID = site.Sql("SELECT ModelID FROM Model WHERE ModelName='" + model + "'").ToString();
			string batchID = site.Sql("SELECT BatchID FROM Batch WHERE BatchName='B" + u + "'").ToString();
			// Model and batch come back as IDs, and the blank package as 0. The price "1,234.50"
			// loses its grouping, and the description is trimmed.
			Assert.Contains("[0,0]=" + modelID + "\n[0,1]=TI" + u + "\n[0,2]=" + batchID + "\n[0,3]=0\n[0,4]=1234.50\n[0,5]=10\n[0,6]=True\n[0,7]=备注\n", html);
			// Row 1 of the result is the posted row 3: the lower-case model resolves to the same
			// ModelID, and its blank fields become 0, False or empty. The row with a blank model
			// is dropped.
			Assert.Contains("[1,0]=" + modelID + "\n[1,1]=\n[1,2]=0\n[1,3]=0\n[1,4]=0\n[1,5]=0\n[1,6]=False\n[1,7]=\nCrmLinkmanID=", html);
			// Only two rows come back, so the rows left are renumbered 0 and 1.
			Assert.DoesNotContain("[2,", html);
			// The model lookup ignores case, so the lower-case name finds the manufacturer saved
			// from row 0.
			Assert.Equal("TI" + u, site.Admin.Get(P + "PublicPage_GetManufacturerName.aspx?ModelName=" + model.ToLower()));
			Assert.Contains("<option value=\"" + model + "\">" + model + " [TI" + u + "]</option>", site.Admin.Get(P + "PublicPage_AutoInput.aspx?TestTypeName=" + Enc("型号") + "&KeyWords=" + model + "&OtherKey="));
		}

		[Fact]
		public void ContractTemplatesAreOfferedAndTheirTextFetched()
		{
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__ContractAddNew.aspx", "ADDNew", "ContractTitle", "模板" + u, "ContractMemo", "甲方" + u + "\n乙方");
			string id = site.Sql("SELECT ContractID FROM Contract WHERE ContractTitle='模板" + u + "'").ToString();
			WriteHost();
			string html = site.Admin.Get(Host);
			Assert.Contains("<select onchange=\"GetSelectContractInfo(this)\" name=\"Public_Contract\"><option value=\"-1\">[不选择(清空)任何模板]</option>", html);
			Assert.Contains("<option value=\"" + id + "\">模板" + u + "</option>", html);
			Assert.Contains("var ContractTextareaID = \"Contract\";", html);
			Assert.Contains("function GetSelectContractInfo(oSelect)", html);
			Assert.Equal("甲方" + u + "\n乙方", site.Admin.Get(P + "PublicPage_GetContractSubject.aspx?ContractID=" + id));
			// ID -1, the clear option in the select, returns this fixed text instead of a
			// template.
			Assert.Equal("[...]", site.Admin.Get(P + "PublicPage_GetContractSubject.aspx?ContractID=-1"));
		}

		[Fact]
		public void DateMarkerImageIsSentForAnyTime()
		{
			foreach (string time in new string[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), "2001-01-01" })
				Assert.StartsWith("GIF89a", site.Admin.Get(P + "PublicPage_ToDayImage.aspx?Time=" + Enc(time)));
			// An image is still sent when no Time is given.
			Assert.StartsWith("GIF89a", site.Admin.Get(P + "PublicPage_ToDayImage.aspx"));
		}
	}
}
