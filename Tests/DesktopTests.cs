/*
 * Drives the work desktop through real page requests and checks what Default_MyWork.aspx renders
 * for different users. The admin first creates two notices (one shown, one hidden), an inquiry and
 * a sale through their add pages. A second admin logon switches to a new filiale to show the sale
 * is tied to filiale 1. Employee then seeds an employee, a role and role-function rows by SQL and
 * logs on, so each assertion runs under exactly the rights passed in.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 工作桌面：公告、我的询价、待回复的询价、我的销售单，各自受权限限制；价格搜索框
	/// </summary>
	[Collection("Site")]
	public class DesktopTests
	{
		readonly SiteFixture site;
		/// <summary>
		/// Six hex characters of a new GUID, appended to every name the test creates, so assertions
		/// match only this test's rows on the shared site.
		/// </summary>
		readonly string u = Guid.NewGuid().ToString("N").Substring(0, 6);
		public DesktopTests(SiteFixture site) { this.site = site; }

		/// <summary>
		/// 新员工，拥有一个只含给定权限的新角色
		/// </summary>
		Browser Employee(string alias, string rights)
		{
			// Rows are joined by alias and by the role name built from it, not by generated IDs,
			// so alias must be unique. The rights text goes straight into the IN list, so it must
			// be comma-separated FunctionID numbers such as "5,6". The password is 'p', the
			// department is 1 and the last filiale is 1.
			site.Sql("INSERT INTO Employee (Alias, Password, EmployeeName, LastLogonFilialeID) VALUES ('" + alias + "', 'p', '员工" + alias + "', 1);"
				+ " INSERT INTO EmployeeDepartment (EmployeeID, DepartmentID) SELECT EmployeeID, 1 FROM Employee WHERE Alias='" + alias + "';"
				+ " INSERT INTO Role (RoleName) VALUES ('角色" + alias + "'); INSERT INTO EmployeeRole (EmployeeID, RoleID) SELECT e.EmployeeID, r.RoleID FROM Employee e, Role r WHERE e.Alias='" + alias + "' AND r.RoleName='角色" + alias + "';"
				+ " INSERT INTO RoleFunction (RoleID, FunctionID) SELECT r.RoleID, f.FunctionID FROM Role r, FunctionInfo f WHERE r.RoleName='角色" + alias + "' AND f.FunctionID IN (" + rights + ");");
			// Logs on with the password written above and returns that employee's browser session.
			return site.Logon(alias, "p");
		}

		[Fact]
		public void TheDesktopShowsNoticesInquiriesRepliesToMakeAndSalesMadeThroughThePages()
		{
			Assert.Contains("src=\"Default_MyWork.aspx\"", site.Admin.Get("Aspx/Default_DesktopAmity.aspx"));
			// HaveShow "on" marks only this notice as shown; the next one omits it, so only this
			// one's content is expected on the desktop.
			site.Admin.Post("Aspx/InfoFunction/CallBoardManage_AddAndModify.aspx?CallBoardID=-1", "SaveInfo", "CallBoardTitle", "桌面公告" + u, "CallBoardInfo", "桌面公告内容" + u, "HaveShow", "on");
			site.Admin.Post("Aspx/InfoFunction/CallBoardManage_AddAndModify.aspx?CallBoardID=-1", "SaveInfo", "CallBoardTitle", "不显示" + u, "CallBoardInfo", "不显示内容" + u);
			// With these inputs the desktop row is later expected to read 48(小时) and a minimum of
			// 100.
			site.Admin.Post("Aspx/Price/Price_AskPrice_MyQuery_Add.aspx", "Submit", "ModelName", "DM" + u, "Manufacturer", "TI", "BatchName", "B" + u, "EnvelopName", "DIP8",
				"Availability", "2", "AvailabilityType", "1", "MinNumber", "100", "Remark", "");
			// A currency owned by this test, looked up again by its suffixed name, gives the sale
			// a known MoneyType ID.
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=-1", "AddInfo", "MoneyTypeName", "桌面币" + u, "ForDollar", "1", "MoneyTypeRemark", "");
			string money = site.Sql("SELECT MoneyTypeID FROM MoneyType WHERE MoneyTypeName='桌面币" + u + "'").ToString();
			// One grid row: 2.5 × 10 = 25, listed as 25.00 before the return money 2.00, freight
			// 10.00 and other 5.00. The SaveXMLName/Type fields describe the eight grid columns,
			// and the _0_n fields are the cells of row 0.
			site.Admin.Post("Aspx/Sell/Sell_AddNew.aspx", "Submit", "CrmCompanyName", "桌面客户" + u, "CrmLinkmanName", "李", "TradeType", "2", "MoneyType", money, "ConsignDay", "2030-01-05",
				"Money_Freightage", "10", "Money_Back", "2", "Money_Other", "5", "Money_OtherRemark", "", "DeliverAddress", "", "BillRemark", "", "Contract", "",
				"VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;单价;数量;含税;描述信息", "VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;货币;数字;选择;",
				"VALVIDEX_InputTable_0_0", "DM" + u, "VALVIDEX_InputTable_0_1", "TI", "VALVIDEX_InputTable_0_2", "", "VALVIDEX_InputTable_0_3", "",
				"VALVIDEX_InputTable_0_4", "2.5", "VALVIDEX_InputTable_0_5", "10", "VALVIDEX_InputTable_0_6", "True", "VALVIDEX_InputTable_0_7", "");
			string html = site.Admin.Get("Aspx/Default_MyWork.aspx");
			Assert.Contains("欢迎您：</span><span style=\"color:DA0005\">系统管理员</span>", html);
			Assert.Contains("桌面公告内容" + u, html);
			Assert.DoesNotContain("不显示内容" + u, html);
			// Each lazy .*? keeps the cells in order while skipping the markup between them.
			Assert.Matches("<nobr>DM" + u + "</nobr>.*?<nobr>TI</nobr>.*?<nobr>B" + u + "</nobr>.*?<nobr>DIP8</nobr>.*?<nobr>48\\(小时\\)</nobr>.*?<nobr>0</nobr>.*?<nobr>100</nobr>", html);
			Assert.Matches("<nobr>XS\\d+</nobr>.*?<nobr>桌面客户" + u + "</nobr>.*?<nobr>货到付款</nobr>.*?<nobr>25.00</nobr>.*?<nobr>2.00</nobr>.*?<nobr>10.00</nobr>.*?<nobr>5.00</nobr>", html);
			// A second filiale with its own storeroom and position, so that a session can switch
			// to it.
			site.Admin.Post("Aspx/Human/Human_FilialeManage_Add.aspx", "SaveFilialeInfo", "FilialeName", "桌面分公司" + u, "FilialeAlias", "z" + u, "FilialeAddress", "", "DefaultStoreroomAddress", "",
				"StoreroomHouse", "库房" + u, "PositionName", "位置" + u);
			// The filiale switch uses a separate admin logon rather than site.Admin, and is undone
			// below by selecting filiale 1 again.
			Browser other = site.Logon("admin", "admin");
			string filiale = site.Sql("SELECT FilialeID FROM Filiale WHERE FilialeName='桌面分公司" + u + "'").ToString();
			Assert.Contains("selected>桌面分公司" + u, other.Post("Aspx/Default_DesktopAmity.aspx", "SwitchFilialeID", "SelectFilialeID", filiale));
			// Once switched, the sale made under filiale 1 must not show on this session's
			// desktop.
			Assert.DoesNotContain("桌面客户" + u, other.Get("Aspx/Default_MyWork.aspx"));
			other.Post("Aspx/Default_DesktopAmity.aspx", "SwitchFilialeID", "SelectFilialeID", "1");
			// Beyond 5 and 6, these rights bring up the inquiry panels. The employee sees the
			// admin's inquiry with 系统管理员 as requester, but not the admin's sale.
			html = Employee("d" + u, "5,6,400,401,403,409,410,600").Get("Aspx/Default_MyWork.aspx");
			Assert.Matches("<nobr>系统管理员</nobr></td>.*?<nobr>DM" + u + "</nobr>", html);
			Assert.DoesNotContain("桌面客户" + u, html);
			// The search form is posted back from a freshly fetched desktop page with today's
			// dates, and must return the sale row labelled 销售单 XS….
			html = site.Admin.PostPage("Aspx/Default_MyWork.aspx", site.Admin.Get("Aspx/Default_MyWork.aspx"), "SelectAllPrice_Button", "ModelName_Desktop", "DM" + u, "BatchName_Desktop", "",
				"BeginTime_Desktop", DateTime.Now.ToString("yyyy-MM-dd"), "EndTime_Desktop", DateTime.Now.ToString("yyyy-MM-dd"));
			Assert.Matches("<td>销售单 XS\\d+</td><td>DM" + u + "</td>", html);
		}

		[Fact]
		public void AnEmployeeWithoutTheInquiryAndSalesRightsSeesNeitherPanel()
		{
			// With only rights 5 and 6, the welcome line shows the new name and none of the four
			// panels or the price search appear.
			string html = Employee("n" + u, "5,6").Get("Aspx/Default_MyWork.aspx");
			Assert.Contains("欢迎您：</span><span style=\"color:DA0005\">员工n" + u + "</span>", html);
			Assert.DoesNotContain("我的询价请求信息", html);
			Assert.DoesNotContain("待回复询价请求信息", html);
			Assert.DoesNotContain("我的最新销售信息", html);
			Assert.DoesNotContain("全部价格搜索引擎", html);
		}
	}
}
