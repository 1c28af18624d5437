/*
 * Exercises purchasing end to end through the Admin browser and the Sql helper shared by the Site
 * collection. Every name a test creates carries the suffix u, so rows from different tests and
 * runs stay apart. Within a test, MoneyType makes a currency and Apply files a request. Queued
 * finds the request's line in the purchase queue, and Buy turns that line into a bill. NewBill
 * chains Apply and Buy. Flow progress is then driven and read with the FinanceTests helpers for
 * stocking in, shipping, paying and reading the step.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 采购管理：采购申请和审批、采购单、采购退货和审批、采购和采购退货的流程、采购价格的权限、未注册版本的采购单数
	/// </summary>
	[Collection("Site")]
	public class BuyTests
	{
		const string B = "Aspx/Buy/";
		/// <summary>
		/// This script is what a dialog page returns after a successful save, so tests use it as
		/// the success marker.
		/// </summary>
		const string Closed = "window.returnValue='true';window.close();";
		readonly SiteFixture site;
		/// <summary>
		/// Built from the low-order digits of the current tick count. xUnit builds a new instance
		/// for each test, so each test gets its own suffix.
		/// </summary>
		readonly string u = DateTime.Now.Ticks.ToString().Substring(10);

		public BuyTests(SiteFixture site) { this.site = site; }

		/// <summary>
		/// 单据的流程位置
		/// </summary>
		string Step(string table, string id) { return FinanceTests.Step(site, table, id); }

		internal string MoneyType()
		{
			// The ID -1 asks the form for a new currency. The new ID is then read back by its
			// unique name.
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=-1", "AddInfo", "MoneyTypeName", "采购币" + u, "ForDollar", "1", "MoneyTypeRemark", "");
			return site.Sql("SELECT MoneyTypeID FROM MoneyType WHERE MoneyTypeName='采购币" + u + "'").ToString();
		}

		/// <summary>
		/// 提出一个型号的采购申请，返回我的采购申请列表
		/// </summary>
		string Apply(string money, string model, string number, string remark)
		{
			// Fills one row (index 0) of the input table, whose column names and types are given
			// by the two XML fields. The estimated unit price is 1.5 and tax is included, so a
			// quantity of 10 gives a request total of 15.
			return site.Admin.Post(B + "BuyApply_AddNew.aspx", "SubmitForm", "MoneyType", money, "BuyApplyRemark", remark,
				"VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;数量;估计单价;含税;描述信息", "VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;数字;货币;选择;",
				"VALVIDEX_InputTable_0_0", model, "VALVIDEX_InputTable_0_1", "TI", "VALVIDEX_InputTable_0_2", "B" + u, "VALVIDEX_InputTable_0_3", "DIP8",
				"VALVIDEX_InputTable_0_4", number, "VALVIDEX_InputTable_0_5", "1.5", "VALVIDEX_InputTable_0_6", "True", "VALVIDEX_InputTable_0_7", "行" + model);
		}

		/// <summary>
		/// 采购队列中该型号的申请型号编号（不在队列中时为 ""）
		/// </summary>
		string Queued(string model)
		{
			// Captures the ID from the BuyBillListID_ input on the row whose model cell matches.
			// When there is no such row, Groups[1].Value is "".
			return Regex.Match(site.Admin.Get(B + "Buy_AddNew.aspx"), "name=\"BuyBillListID_(\\d+)\" value=\"\\d+\" /></td><td>SQ\\d+</td><td>[^<]*</td><td>" + model + "</td>").Groups[1].Value;
		}

		/// <summary>
		/// 采购队列中的该型号（采购价 2.5，运费 10，其他 5），返回采购单编号
		/// </summary>
		string Buy(string money, string model)
		{
			string line = Queued(model);
			// Every line field carries the queued line ID as its suffix, and posting
			// BuyBillListID_<line> selects that row. The bill total is 2.5 per unit plus freight
			// 10 plus other 5; for the quantity of 10 used by NewBill that is 25 + 10 + 5 = 40.
			string html = site.Admin.Post(B + "Buy_AddNew.aspx", "BuyButton", "CrmCompanyName", "供应商" + model, "CrmLinkmanName", "王" + u, "BuyBillListID_" + line, line,
				"BuyPrice_" + line, "2.5", "AdvicePrice_" + line, "3", "IsTax_" + line, "on", "Remark_" + line, "行备注" + u, "Money_Freightage", "10", "Money_Other", "5",
				"Money_OtherRemark", "杂费" + u, "ConsignDay", "一周", "MoneyType", money, "TradeType", "2", "BillRemark", "备注", "Contract", "合同" + u);
			Assert.EndsWith("Buy_ListInfo.aspx", site.Admin.LastUrl);
			// The new bill is found in the list by its supplier, contact and currency. Its
			// BuyBillId is captured for the look page.
			Match m = Regex.Match(html, "BuyBillId=(\\d+)\">CG\\d+</a></td><td>供应商" + model + "</td><td>王" + u + "</td><td>货到付款</td><td>采购币" + u + "</td>");
			Assert.True(m.Success, model + " not bought");
			return m.Groups[1].Value;
		}

		/// <summary>
		/// 申请（数量 10）并采购一个型号，返回采购单编号
		/// </summary>
		internal string NewBill(string money, string model)
		{
			// The quantity is fixed at 10, and later tests rely on it. Returns stay within 10
			// units, and payments add up to the 40 total.
			Apply(money, model, "10", "申" + u);
			return Buy(money, model);
		}

		[Fact]
		public void ARequestIsQueuedAndBoughtAndTheBillShowsItsLinesAndFlow()
		{
			string html = site.Admin.Get("Aspx/Default_DesktopAmity.aspx");
			foreach (string link in new string[] { "BuyApply_AddNew.aspx')\">采购申请", "BuyApply_ListMyApply.aspx')\">我的申请", "BuyApply_Examine.aspx')\">审批申请", "Buy_AddNew.aspx')\">生成采购单",
				"Buy_ListInfo.aspx')\">查询采购单", "Buy_Return.aspx')\">采购退货", "Buy_ReturnList.aspx')\">退货查询", "Buy_Return_Examine.aspx')\">退货审批" })
				Assert.Contains("'Buy/" + link, html);
			string money = MoneyType();
			html = Apply(money, "LM" + u, "10", "申" + u);
			// With the examine switch off, the request is approved at once: 10 × 1.5 shows as
			// 15.0000.
			Assert.Matches("SQ\\d+</a></td><td>15.0000</td><td>采购币" + u + "</td><td>申" + u + "</td><td>[^<]*</td><td>同意</td>", html);
			string id = Buy(money, "LM" + u);
			// Once bought, the line leaves the queue, so Queued returns "".
			Assert.Equal("", Queued("LM" + u));
			html = site.Admin.Get(B + "Buy_ListInfo_Look.aspx?BuyBillId=" + id);
			Assert.Contains("<td id=\"HaveFlowStop\">流程运行中...</td>", html);
			Assert.Contains("<td id=\"Money_Freightage\">10.0000 采购币" + u + "</td>", html);
			Assert.Contains("<td id=\"Money_OtherRemark\" colspan=\"3\">杂费" + u + "&nbsp;</td>", html);
			Assert.Contains(">供应商LM" + u + "</td>", html);
			Assert.Contains("<td>LM" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>10</td><td>2.5000</td><td>3.0000</td><td>是</td><td>行备注" + u + "</td>", html);
			Assert.Matches("操作类型:<span style=\"color:#AC537F\">待入库</span>.*操作人员:系统管理员.*生成入库单 RK\\d+", html);
			// Buying creates exactly one inbound bill that is not yet stocked in, with BillTypeID
			// 10 and the bill as its source.
			Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM InBill WHERE BillTypeID=10 AND HaveIn=0 AND SourceBillID=" + id).ToString());
			html = site.Admin.Post("Aspx/Crm/Crm_AffiliateWith.aspx", null, "CompanyNameKey", "供应商LM" + u, "LinkmanNameKey", "", "BeginTime", "2000-01-01", "EndTime", "2099-12-31");
			Assert.Contains("<td>采购单</td>", html);
			// 40 = 10 units × 2.5 + freight 10 + other 5.
			Assert.Contains("<td>40.0000</td><td>采购币" + u + "</td>", html);
			html = site.Admin.Post("Aspx/Price/Price_SelectAllPrice.aspx", null, "ModelName", "LM" + u, "BatchName", "", "BuyPrice", "on");
			Assert.Matches("<td>采购单 CG\\d+</td><td>LM" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>2.5000</td><td>采购币" + u + "</td><td>10</td><td>是</td><td>供应商LM" + u + "</td>", html);
		}

		[Fact]
		public void WithThePurchaseSwitchOnRequestsWaitAndCanBeEditedOnlyUntilExamined()
		{
			string money = MoneyType();
			// Turning the switch on makes new requests wait for examination. The finally block
			// posts the form without the checkbox field, which clears it again so other tests see
			// the switch off.
			site.Admin.Post("Aspx/Set_Help/Switch_Set.aspx", "SaveInfo", "Switch_IfExamineBuy", "on");
			try
			{
				Apply(money, "WA" + u, "5", "等" + u);
				Apply(money, "NO" + u, "5", "拒" + u);
			}
			finally
			{
				site.Admin.Post("Aspx/Set_Help/Switch_Set.aspx", "SaveInfo");
			}
			string html = site.Admin.Post(B + "BuyApply_ListMyApply.aspx", null, "ExamineResultType", "-1");
			// Each request is 5 × 1.5 = 7.5. The remark tells the two apart, and the request to be
			// refused is kept as other.
			string id = Regex.Match(html, "BuyApplyBillID=(\\d+)', 800, 550\\)\">SQ\\d+</a></td><td>7.5000</td><td>采购币" + u + "</td><td>等" + u + "</td>").Groups[1].Value;
			string other = Regex.Match(html, "BuyApplyBillID=(\\d+)', 800, 550\\)\">SQ\\d+</a></td><td>7.5000</td><td>采购币" + u + "</td><td>拒" + u + "</td>").Groups[1].Value;
			Assert.NotEqual("", id);
			Assert.Equal("", Queued("WA" + u));
			string look = B + "BuyApply_ListMyApply_Look.aspx?BuyApplyBillID=";
			Assert.Contains("_InputTable_SetValue([['WA" + u + "','TI','B" + u + "','DIP8','5','1.5000','True','行WA" + u + "']]);", site.Admin.Get(look + id));
			// Rows may be posted under any index; row 2 here replaces the single row. After the
			// edit, 8 × 2 gives 16 for the line at 198.
			Assert.Contains(Closed, site.Admin.Post(look + id, "SaveInfo", "MoneyType", money, "BuyApplyRemark", "改过" + u, "VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;数量;估计单价;含税;描述信息",
				"VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;数字;货币;选择;", "VALVIDEX_InputTable_2_0", "WA" + u, "VALVIDEX_InputTable_2_1", "TI", "VALVIDEX_InputTable_2_2", "",
				"VALVIDEX_InputTable_2_3", "", "VALVIDEX_InputTable_2_4", "8", "VALVIDEX_InputTable_2_5", "2", "VALVIDEX_InputTable_2_6", "False", "VALVIDEX_InputTable_2_7", "改行"));
			html = site.Admin.Post(B + "BuyApply_Examine.aspx", null, "ApplyEmployeeNameKey", "系统", "ExamineResultType", "-1");
			Assert.Matches("BuyApplyBillID=" + id + "', 800, 550\\)\">SQ\\d+</a></td><td>系统管理员</td><td>16.0000</td><td>采购币" + u + "</td><td>改过" + u + "</td><td>[^<]*</td><td>未审批</td>", html);
			string examine = B + "BuyApply_ExamineLook.aspx?BuyApplyBillID=";
			Assert.Contains("<td>WA" + u + "</td><td>TI</td><td>&nbsp;</td><td>&nbsp;</td><td>8</td><td>2.0000</td><td>采购币" + u + "</td><td>否</td><td>改行</td>", site.Admin.Get(examine + id));
			Assert.Contains(Closed, site.Admin.Post(examine + id, "Submit", "Examine", "1", "ExamineRemark", "可以" + u));
			Assert.Contains(Closed, site.Admin.Post(examine + other, "Submit", "Examine", "0", "ExamineRemark", "不行"));
			// Only the approved request reaches the purchase queue; the refused one never appears
			// there.
			Assert.NotEqual("", Queued("WA" + u));
			Assert.Equal("", Queued("NO" + u));
			html = site.Admin.Get(examine + id);
			Assert.Contains("<td>审批意见</td><td>可以" + u + "</td>", html);
			Assert.DoesNotContain("id=\"Submit\"", html);
			html = site.Admin.Get(look + id);
			Assert.Contains("该单据已经被审批不能再修改！", html);
			// PostPage reuses the html that shows the locked message, so the save is attempted
			// against that very page state.
			site.Admin.PostPage(look + id, html, "SaveInfo", "MoneyType", money, "BuyApplyRemark", "再改", "VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;数量;估计单价;含税;描述信息",
				"VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;数字;货币;选择;", "VALVIDEX_InputTable_0_0", "XX" + u, "VALVIDEX_InputTable_0_4", "1");
			// Uses SQLite's || to read the remark and the row count in one value. The edit before
			// examination stays, with one row, and the locked save changed nothing.
			Assert.Equal("改过" + u + "|1", site.Sql("SELECT Remark || '|' || (SELECT COUNT(*) FROM BuyApplyBillInventory WHERE BuyApplyBillID=" + id + ") FROM BuyApplyBill WHERE BuyApplyBillID=" + id).ToString());
		}

		[Fact]
		public void APurchaseFlowMovesOnlyOnceStockedInAndPaidInFull()
		{
			string id = NewBill(MoneyType(), "FL" + u);
			// Step is 1 after buying, meaning the bill waits for stock-in.
			Assert.Equal("1", Step("BuyBill", id));
			FinanceTests.StockIn(site, "10", id);
			Assert.Equal("2", Step("BuyBill", id));
			// Stocking in moves the flow to step 2 and opens one type 2 voucher for the full 40,
			// which is still unsettled.
			Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM Voucher WHERE VoucherType=2 AND BillTypeID=10 AND AllMoney=40 AND StopTime IS NULL AND SourceBillID=" + id).ToString());
			// A partial payment of 30 leaves the bill at step 2. Only after the last 10, making 40
			// in all, does it reach step 3.
			Assert.Contains(Closed, FinanceTests.Pay(site, "10", id, "30"));
			Assert.Equal("2", Step("BuyBill", id));
			Assert.Contains(Closed, FinanceTests.Pay(site, "10", id, "10"));
			Assert.Equal("3", Step("BuyBill", id));
			string html = site.Admin.Get(B + "Buy_ListInfo_Look.aspx?BuyBillId=" + id);
			Assert.Contains("<td id=\"HaveFlowStop\">流程已经结束</td>", html);
			Assert.Matches("待入库</span>.*待付款</span>.*生成付款凭证 FK\\d+，应付 40.0000 采购币" + u + ".*流程结束</span>", html);
			// There are exactly three operation entries: wait for stock-in, wait for payment, and
			// end.
			Assert.Equal(3, Regex.Matches(html, "操作类型:").Count);
			// The HaveFlowStop filter lists the bill only among finished flows (1), not among
			// running ones (0).
			Assert.DoesNotContain("供应商FL" + u, site.Admin.Post(B + "Buy_ListInfo.aspx", null, "HaveFlowStop", "0"));
			Assert.Contains("供应商FL" + u, site.Admin.Post(B + "Buy_ListInfo.aspx", null, "HaveFlowStop", "1"));
		}

		[Fact]
		public void AReturnOfStockedInGoodsIsExaminedAndItsFlowRunsToTheEnd()
		{
			string id = NewBill(MoneyType(), "RT" + u);
			string look = B + "Buy_Return_Look.aspx?BuyBillId=" + id;
			string line = site.Sql("SELECT BuyBillInventoryID FROM BuyBillInventory WHERE BuyBillID=" + id).ToString();
			Assert.DoesNotContain("供应商RT" + u, site.Admin.Get(B + "Buy_Return.aspx"));
			// Before stock-in nothing has been received, so even 1 unit is more than can be
			// returned.
			Assert.Contains("alert('退货数量不能大于采购入库后还没有退货的数量！')", site.Admin.Post(look, "SaveReturn", "ReturnInfo", "早了", "BuyBillInventory_" + line, "1"));
			FinanceTests.StockIn(site, "10", id);
			Assert.Contains("供应商RT" + u, site.Admin.Get(B + "Buy_Return.aspx"));
			Assert.Contains("alert('退货数量不能大于采购入库后还没有退货的数量！')", site.Admin.Post(look, "SaveReturn", "ReturnInfo", "太多", "BuyBillInventory_" + line, "11"));
			Assert.Contains(Closed, site.Admin.Post(look, "SaveReturn", "ReturnInfo", "坏了" + u, "BuyBillInventory_" + line, "4"));
			// After returning 4 of 10, another 7 would make 11, over the 10 stocked in, so it is
			// refused.
			Assert.Contains("alert('退货数量不能大于采购入库后还没有退货的数量！')", site.Admin.Post(look, "SaveReturn", "ReturnInfo", "再退", "BuyBillInventory_" + line, "7"));
			Assert.Contains("<td>RT" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>2.5000</td><td>10</td><td>4</td>", site.Admin.Get(look));
			string html = site.Admin.Post(B + "Buy_ReturnList.aspx", null, "CompanyNameKey", "供应商RT" + u);
			// The return bill starts unexamined. Its ID is captured from the list row, which links
			// it to the supplier.
			string back = Regex.Match(html, "BuyBackBillID=(\\d+)\">CT\\d+</a></td><td>CG\\d+</td><td>供应商RT" + u + "</td><td>[^<]*</td><td>未审批</td><td>--</td>").Groups[1].Value;
			Assert.NotEqual("", back);
			Assert.Contains("BuyBackBillID=" + back + "'", site.Admin.Post(B + "Buy_Return_Examine.aspx", null, "CompanyName", "供应商RT" + u, "LinkManName", "王"));
			string examine = B + "Buy_Return_ExamineLook.aspx?BuyBackBillID=" + back;
			Assert.Contains("<td>RT" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>10</td><td>4</td>", site.Admin.Get(examine));
			Assert.Contains(Closed, site.Admin.Post(examine, "Submit", "Examine", "1", "ExamineRemark", "退吧" + u));
			// An approved return starts its flow at step 1 and creates one outbound bill with
			// StockUpState 21 that has not yet shipped.
			Assert.Equal("1", site.Sql("SELECT FlowStep FROM BuyBackBill WHERE BuyBackBillID=" + back).ToString());
			Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM OutBill WHERE StockUpState=21 AND HaveOut=0 AND SourceBillID=" + back).ToString());
			FinanceTests.Ship(site, "21", back);
			Assert.Equal("2", Step("BuyBackBill", back));
			// Shipping opens one type 1 voucher for 4 × 2.5 = 10. Receiving that 10 ends the flow
			// at step 3.
			Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM Voucher WHERE VoucherType=1 AND BillTypeID=21 AND AllMoney=10 AND SourceBillID=" + back).ToString());
			FinanceTests.Pay(site, "21", back, "10");
			Assert.Equal("3", Step("BuyBackBill", back));
			html = site.Admin.Get(B + "Buy_ReturnList_Look.aspx?BuyBackBillID=" + back);
			Assert.Contains("<td id=\"ExamineResultInfo\">同意：退吧" + u + "</td>", html);
			Assert.Contains("<td id=\"HaveOutStoreroom\">已经出库</td>", html);
			Assert.Contains("<td id=\"HaveGathering\">已经收款</td>", html);
			Assert.Contains("<td>10</td><td>4</td><td>是</td><td>2.5000</td><td>行备注" + u + "</td>", html);
			Assert.Contains(">坏了" + u + "</textarea>", html);
		}

		[Fact]
		public void ARefusedReturnStartsNoFlow()
		{
			string id = NewBill(MoneyType(), "RF" + u);
			FinanceTests.StockIn(site, "10", id);
			string line = site.Sql("SELECT BuyBillInventoryID FROM BuyBillInventory WHERE BuyBillID=" + id).ToString();
			Assert.Contains(Closed, site.Admin.Post(B + "Buy_Return_Look.aspx?BuyBillId=" + id, "SaveReturn", "ReturnInfo", "不要了", "BuyBillInventory_" + line, "10"));
			string back = site.Sql("SELECT BuyBackBillID FROM BuyBackBill WHERE BuyBillID=" + id).ToString();
			Assert.Contains(Closed, site.Admin.Post(B + "Buy_Return_ExamineLook.aspx?BuyBackBillID=" + back, "Submit", "Examine", "0", "ExamineRemark", "不同意" + u));
			// A refused return stays at step 0 and never gets an outbound bill.
			Assert.Equal("0", Step("BuyBackBill", back));
			Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM OutBill WHERE StockUpState=21 AND SourceBillID=" + back).ToString());
			Assert.Contains("<td id=\"ExamineResultInfo\">拒绝：不同意" + u + "</td>", site.Admin.Get(B + "Buy_ReturnList_Look.aspx?BuyBackBillID=" + back));
			// The refused return does not count as returned: the amount already returned shows 0,
			// and the input is offered again.
			Assert.Contains("<td>0</td><td><input name=\"BuyBillInventory_" + line + "\"", site.Admin.Get(B + "Buy_Return_Look.aspx?BuyBillId=" + id));
		}

		[Fact]
		public void PurchasePricesShowOnlyToEmployeesGrantedThem()
		{
			string id = NewBill(MoneyType(), "PR" + u);
			FinanceTests.StockIn(site, "10", id);
			string alias = "buy" + u;
			// Grants the role functions 500 to 508 except 506, then creates an employee in
			// department 1 with that role. The alias makes both unique to this test.
			site.Sql("INSERT INTO Role (RoleName) VALUES ('采购员" + u + "'); INSERT INTO RoleFunction (RoleID, FunctionID) SELECT (SELECT RoleID FROM Role WHERE RoleName='采购员" + u + "'), FunctionID FROM FunctionInfo WHERE FunctionID BETWEEN 500 AND 508 AND FunctionID<>506;"
				+ " INSERT INTO Employee (Alias, Password, EmployeeName, LastLogonFilialeID) VALUES ('" + alias + "', 'x', '采购员" + u + "', 1); INSERT INTO EmployeeDepartment (EmployeeID, DepartmentID) VALUES (last_insert_rowid(), 1);"
				+ " INSERT INTO EmployeeRole (EmployeeID, RoleID) SELECT EmployeeID, (SELECT RoleID FROM Role WHERE RoleName='采购员" + u + "') FROM Employee WHERE Alias='" + alias + "';");
			Browser buyer = site.Logon(alias, "x");
			// For this employee the purchase price cell is blank, while the advised price 3.0000
			// still shows.
			Assert.Contains("<td>10</td><td>&nbsp;</td><td>3.0000</td>", buyer.Get(B + "Buy_ListInfo_Look.aspx?BuyBillId=" + id));
			Assert.Contains("<td>DIP8</td><td>10</td><td>0</td>", buyer.Get(B + "Buy_Return_Look.aspx?BuyBillId=" + id));
			// The admin sees the 2.5000 purchase price column that the employee's return page
			// leaves out.
			Assert.Contains("<td>DIP8</td><td>2.5000</td><td>10</td><td>0</td>", site.Admin.Get(B + "Buy_Return_Look.aspx?BuyBillId=" + id));
		}

		[Fact]
		public void ThePurchaseCountIsHeldToTheUnregisteredLimit()
		{
			site.Admin.Get(B + "Buy_ListInfo.aspx");
			Assert.EndsWith("Buy_ListInfo.aspx", site.Admin.LastUrl);
			try
			{
				// The recursive CTE yields i = 1 to 51, so 51 bills are inserted. That alone
				// passes the limit of 50, whatever other rows exist.
				site.Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM n WHERE i<51) INSERT INTO BuyBill (BuyBillCode, FilialeID) SELECT 'LIMIT" + u + "', 1 FROM n");
				// Over the limit, the list page redirects to the register page and names the
				// limit.
				Assert.Contains("最大采购数 > 50", site.Admin.Get(B + "Buy_ListInfo.aspx"));
				Assert.EndsWith("Default_Register.aspx", site.Admin.LastUrl);
			}
			finally
			{
				// The rows are removed in finally so later tests are not redirected. The list is
				// then checked to be reachable again.
				site.Sql("DELETE FROM BuyBill WHERE BuyBillCode='LIMIT" + u + "'");
			}
			site.Admin.Get(B + "Buy_ListInfo.aspx");
			Assert.EndsWith("Buy_ListInfo.aspx", site.Admin.LastUrl);
		}
	}
}
