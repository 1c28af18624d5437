/*
 * Drives the sales pages of the running site through the shared admin browser. Each result is
 * checked both in the returned HTML and directly in the SQLite database through site.Sql. NewBill
 * posts the form built by Fields and reads the new bill's ID from the list page it lands on. The
 * tests then push that bill through approval, shipping, payment and return with FinanceTests
 * helpers, and Step reads its flow position after each stage. Every name carries the suffix u, so
 * rows left by other tests in the same database never match the patterns. State that is shared
 * across tests, such as the sales approval switch and the bulk bill rows, is put back in finally
 * blocks.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 销售管理：销售单（也从报价单开始）、审批、运行中和历史合同、打印、销售退货和审批、销售和退货的流程、未注册版本的销售单数
	/// </summary>
	[Collection("Site")]
	public class SellTests
	{
		const string S = "Aspx/Sell/";
		/// <summary>
		/// Script a dialog page returns when its post was accepted; asserting on it tells a saved
		/// form from one that came back with an alert.
		/// </summary>
		const string Closed = "window.returnValue='true';window.close();";
		readonly SiteFixture site;
		/// <summary>
		/// Low-order tick digits; xUnit builds a new instance for each test, so each test gets its
		/// own suffix for names, codes and remarks.
		/// </summary>
		readonly string u = DateTime.Now.Ticks.ToString().Substring(10);

		public SellTests(SiteFixture site) { this.site = site; }

		/// <summary>
		/// 单据的流程位置
		/// </summary>
		string Step(string table, string id) { return FinanceTests.Step(site, table, id); }

		/// <summary>
		/// Adds a currency named 销售币+u with rate 1 through the settings dialog. Its ID is then read
		/// from the database, because the dialog reply only closes the window.
		/// </summary>
		string MoneyType()
		{
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=-1", "AddInfo", "MoneyTypeName", "销售币" + u, "ForDollar", "1", "MoneyTypeRemark", "");
			return site.Sql("SELECT MoneyTypeID FROM MoneyType WHERE MoneyTypeName='销售币" + u + "'").ToString();
		}

		/// <summary>
		/// 销售单的字段：客户“客户”+型号，一个型号（单价 2.5，数量 10），运费 10、退款 2、其他 5，应收 38
		/// </summary>
		string[] Fields(string money, string model, string number)
		{
			// Amount traced: 2.5 × 10 = 25 for the line, plus freight 10, minus refund 2, plus
			// other 5, gives 38. With number 20 it is 50 + 13 = 63, which the approval list
			// checks. The XMLName/XMLType pair describes the input table's columns, and the _0_n
			// fields fill row 0 in that column order. Index 21 holds the BillRemark value.
			return new string[] { "CrmCompanyName", "客户" + model, "CrmLinkmanName", "李" + u, "TradeType", "2", "MoneyType", money, "ConsignDay", "2030-01-05", "Money_Freightage", "10",
				"Money_Back", "2", "Money_Other", "5", "Money_OtherRemark", "杂费" + u, "DeliverAddress", "地址" + u, "BillRemark", "备注" + u, "Contract", "合同" + u,
				"VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;单价;数量;含税;描述信息", "VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;货币;数字;选择;",
				"VALVIDEX_InputTable_0_0", model, "VALVIDEX_InputTable_0_1", "TI", "VALVIDEX_InputTable_0_2", "B" + u, "VALVIDEX_InputTable_0_3", "DIP8",
				"VALVIDEX_InputTable_0_4", "2.5", "VALVIDEX_InputTable_0_5", number, "VALVIDEX_InputTable_0_6", "True", "VALVIDEX_InputTable_0_7", "行" + model };
		}

		/// <summary>
		/// 添加销售单，返回它的编号
		/// </summary>
		internal string NewBill(string money, string model)
		{
			// A successful post lands on the list page. The regex takes the ID from the row whose
			// customer is 客户+model, so a bill for another model in the same list is never picked.
			string html = site.Admin.Post(S + "Sell_AddNew.aspx", "Submit", Fields(money, model, "10"));
			Assert.EndsWith("Sell_ListData.aspx", site.Admin.LastUrl);
			Match m = Regex.Match(html, "SellBillID=(\\d+)', 900, 650\\)\">XS\\d+</a></td><td>客户" + model + "</td>");
			Assert.True(m.Success, model + " not sold");
			return m.Groups[1].Value;
		}

		/// <summary>
		/// 出库（从该型号的库存）并收齐货款，销售单成为历史合同
		/// </summary>
		void ShipAndPay(string id)
		{
			// Ships and pays the full 38 under bill type 20; step 3 confirms the bill has reached
			// the history contracts.
			FinanceTests.Ship(site, "20", id);
			FinanceTests.Pay(site, "20", id, "38");
			Assert.Equal("3", Step("SellBill", id));
		}

		[Fact]
		public void ASaleIsMadeWithItsFlowStartedListedPrintedAndCanStartFromAQuote()
		{
			string html = site.Admin.Get("Aspx/Default_DesktopAmity.aspx");
			// Each sales page must be reachable from the desktop menu, with its link text next to
			// its page name.
			foreach (string link in new string[] { "Sell_AddNew.aspx')\">添加销售单", "Sell_ListData.aspx')\">我的销售单", "Sell_ExamineSallBill.aspx')\">审批销售单", "Sell_NowBargain.aspx')\">运行中合同",
				"Sell_HistoryBargain.aspx')\">历史合同", "Sell_SellReturn.aspx')\">销售退货", "Sell_SellReturnList.aspx')\">我的退货", "Sell_SellReturn_Examine.aspx')\">退货审批" })
				Assert.Contains("'Sell/" + link, html);
			string money = MoneyType();
			string id = NewBill(money, "SM" + u);
			html = site.Admin.Get(S + "Sell_ListData.aspx");
			// With the approval switch off, a new bill is approved at once (同意) and waits for
			// shipping (待出库). 38.0000 is the amount traced in Fields.
			Assert.Matches("XS\\d+</a></td><td>客户SM" + u + "</td><td>李" + u + "</td><td>货到付款</td><td>38.0000</td><td>销售币" + u + "</td><td>2030年01月05日</td><td>[^<]*</td><td>同意</td><td>待出库</td>", html);
			// Approval creates exactly one out bill for this sale, not yet shipped.
			Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM OutBill WHERE StockUpState=20 AND HaveOut=0 AND SourceBillID=" + id).ToString());
			Assert.Contains("Sell_HistoryBargain_Look.aspx?SellBillID=" + id + "\"", site.Admin.Get(S + "Sell_NowBargain.aspx"));
			html = site.Admin.Get(S + "Sell_HistoryBargain_Look.aspx?SellBillID=" + id);
			Assert.Contains("<td id=\"AllMoney\">38.0000 销售币" + u + "</td>", html);
			// Line total 25.0000 = 2.5 × 10.
			Assert.Contains("<td>SM" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>2.5000</td><td>10</td><td>25.0000</td><td>是</td><td>行SM" + u + "</td>", html);
			Assert.Contains(">合同" + u + "</textarea>", html);
			Assert.Matches("操作类型:<span style=\"color:#AC537F\">待出库</span>.*审批同意，生成出库单 CK\\d+", html);
			html = site.Admin.Get(S + "Sell_Print.aspx?SellBillID=" + id);
			Assert.Contains("<span id=\"BillXF\">客户SM" + u + "</span>", html);
			// The printout writes the line total 25 in Chinese capital numerals, not the
			// receivable 38.
			Assert.Contains(">贰拾伍元整 (销售币" + u + ")", html);
			Assert.Contains("<div id=\"Contract\" style=\"padding:8px 0;\">合同" + u + "</div>", html);
			// The CRM search spans a wide date range so the new sale is found under its customer.
			html = site.Admin.Post("Aspx/Crm/Crm_AffiliateWith.aspx", null, "CompanyNameKey", "客户SM" + u, "LinkmanNameKey", "", "BeginTime", "2000-01-01", "EndTime", "2099-12-31");
			Assert.Contains("<td>销售单</td>", html);
			Assert.Contains("<td>38.0000</td><td>销售币" + u + "</td>", html);
			Assert.Matches("<td>销售单 XS\\d+</td><td>SM" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>2.5000</td><td>销售币" + u + "</td><td>10</td><td>是</td><td>客户SM" + u + "</td>",
				site.Admin.Post("Aspx/Price/Price_SelectAllPrice.aspx", null, "ModelName", "SM" + u, "BatchName", "", "SellPrice", "on"));
			// Builds a quote straight in the database from this bill's linkman and items, but with
			// price 3, quantity 7 and no tax, so the prefilled form can be told apart from the
			// bill. last_insert_rowid() ties the items to the quote row inserted just before in
			// the same batch.
			site.Sql("INSERT INTO QuotedPrice (BillCode, CrmLinkmanID, MoneyTypeID, Remark, EmployeeID, FilialeID, CreateTime) SELECT 'Q" + u + "', CrmLinkmanID, " + money + ", '报价" + u + "', 1, 1, datetime('now','localtime') FROM SellBill WHERE SellBillID=" + id
				+ "; INSERT INTO QuotePriceInventory (QuotedPriceID, ModelID, BatchID, EnvelopID, Price, Quantity, IsTax, Remark) SELECT last_insert_rowid(), ModelID, BatchID, EnvelopID, 3, 7, 0, 'q' FROM SellBillInventory WHERE SellBillID=" + id);
			// Opening the add page with QuotedPriceID prefills the table, currency, remark and
			// customer from the quote.
			html = site.Admin.Get(S + "Sell_AddNew.aspx?QuotedPriceID=" + site.Sql("SELECT QuotedPriceID FROM QuotedPrice WHERE BillCode='Q" + u + "'"));
			Assert.Contains("_InputTable_SetValue([['SM" + u + "','TI','B" + u + "','DIP8','3','7','False','q']]);", html);
			Assert.Contains("document.all.MoneyType.value=" + money + ";", html);
			Assert.Contains(">报价" + u + "</textarea>", html);
			Assert.Contains("document.all.CrmCompanyName.value  = '客户SM" + u + "';", html);
		}

		[Fact]
		public void WithTheSalesSwitchOnABillWaitsIsEditableUntilExaminedAndApprovalStartsItsFlow()
		{
			string money = MoneyType();
			// Turns on sales approval before both bills are posted, so both wait for examination.
			site.Admin.Post("Aspx/Set_Help/Switch_Set.aspx", "SaveInfo", "Switch_IfExamineSell", "on");
			string id, other;
			try
			{
				id = NewBill(money, "WA" + u);
				other = NewBill(money, "NO" + u);
			}
			finally
			{
				// A save with no checkbox field clears every switch. Doing this in finally keeps
				// approval off for later tests even if a post fails.
				site.Admin.Post("Aspx/Set_Help/Switch_Set.aspx", "SaveInfo");
			}
			// While waiting for approval, neither bill has an out bill.
			Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM OutBill WHERE StockUpState=20 AND SourceBillID IN (" + id + "," + other + ")").ToString());
			// Filtered by ExamineResultType -1 and the customer name, the waiting bill shows 未审批
			// and no flow step.
			Assert.Matches("客户WA" + u + "</td>.*<td>未审批</td><td>--</td>", site.Admin.Post(S + "Sell_ListData.aspx", null, "ExamineResultType", "-1", "CompanyNameKey", "客户WA" + u));
			Assert.DoesNotContain("客户WA" + u, site.Admin.Get(S + "Sell_NowBargain.aspx"));
			string look = S + "Sell_ListData_Look.aspx?SellBillID=" + id;
			// open keeps the editable page as first loaded; it is posted again at the end, after
			// approval.
			string open = site.Admin.Get(look), html = open;
			Assert.Contains("_InputTable_SetValue([['WA" + u + "','TI','B" + u + "','DIP8','2.5000','10','True','行WA" + u + "']]);", html);
			Assert.Matches("id=\"ConsignDay\"[^>]*value=\"2030-01-05\"", html);
			// Same form with quantity 20, and with the remark at index 21 (BillRemark) replaced.
			string[] fields = Fields(money, "WA" + u, "20");
			fields[21] = "改过" + u;
			Assert.Contains(Closed, site.Admin.Post(look, "Submit", fields));
			html = site.Admin.Get(S + "Sell_ExamineSallBill.aspx");
			// The edit took effect: 2.5 × 20 = 50 plus 13 in charges gives 63.0000.
			Assert.Matches("SellBillID=" + id + "', 900, 650\\)\">XS\\d+</a></td><td>客户WA" + u + "</td><td>系统管理员</td><td>货到付款</td><td>63.0000</td>", html);
			Assert.Contains("SellBillID=" + other + "'", html);
			string examine = S + "Sell_Examine_Look.aspx?SellBillID=";
			Assert.Contains("<td id=\"Remark\">改过" + u + "&nbsp;</td>", site.Admin.Get(examine + id));
			// Approves one bill and refuses the other. Only the approved one gets an out bill, and
			// the refused one stays at step 0.
			Assert.Contains(Closed, site.Admin.Post(examine + id, "Submit", "Examine", "1", "ExamineRemark", "可以" + u));
			Assert.Contains(Closed, site.Admin.Post(examine + other, "Submit", "Examine", "0", "ExamineRemark", "不行"));
			Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM OutBill WHERE StockUpState=20 AND HaveOut=0 AND SourceBillID=" + id).ToString());
			Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM OutBill WHERE StockUpState=20 AND SourceBillID=" + other).ToString());
			Assert.Equal("0", Step("SellBill", other));
			html = site.Admin.Get(examine + id);
			Assert.Contains("<td>审批意见</td><td>可以" + u + "</td>", html);
			// Once examined, neither the examine page nor the bill page offers Submit.
			Assert.DoesNotContain("id=\"Submit\"", html);
			html = site.Admin.Get(look);
			Assert.Contains("[同意]该申请。", html);
			Assert.DoesNotContain("id=\"Submit\"", html);
			Assert.Contains("[拒绝]该申请。", site.Admin.Get(S + "Sell_ListData_Look.aspx?SellBillID=" + other));
			Assert.Contains("客户WA" + u, site.Admin.Get(S + "Sell_NowBargain.aspx"));
			// Posting the form loaded before approval is refused with an alert.
			Assert.Contains("alert('该单据已经被审批不能再修改！')", site.Admin.PostPage(look, open, "Submit", Fields(money, "XX" + u, "1")));
			// Remark and total quantity are still those of the edit (改过+u, 20), so the refused
			// post changed nothing.
			Assert.Equal("改过" + u + "|20", site.Sql("SELECT Remark || '|' || (SELECT SUM(Number) FROM SellBillInventory WHERE SellBillID=" + id + ") FROM SellBill WHERE SellBillID=" + id).ToString());
		}

		[Fact]
		public void ASaleMovesOnlyOnceShippedAndLeavesTheRunningContractsOncePaidInFull()
		{
			string id = NewBill(MoneyType(), "FL" + u);
			// Step 1 right after automatic approval; only shipping moves it to 2.
			Assert.Equal("1", Step("SellBill", id));
			FinanceTests.Ship(site, "20", id);
			Assert.Equal("2", Step("SellBill", id));
			// Shipping writes one type 1 voucher for the full 38 under bill type 20.
			Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM Voucher WHERE VoucherType=1 AND BillTypeID=20 AND AllMoney=38 AND SourceBillID=" + id).ToString());
			// A part payment of 30 leaves the bill at step 2 and among the running contracts. The
			// remaining 8 completes 38 and moves it to step 3.
			Assert.Contains(Closed, FinanceTests.Pay(site, "20", id, "30"));
			Assert.Equal("2", Step("SellBill", id));
			Assert.Contains("客户FL" + u, site.Admin.Get(S + "Sell_NowBargain.aspx"));
			Assert.Contains(Closed, FinanceTests.Pay(site, "20", id, "8"));
			Assert.Equal("3", Step("SellBill", id));
			Assert.DoesNotContain("客户FL" + u, site.Admin.Get(S + "Sell_NowBargain.aspx"));
			Assert.Contains("Sell_HistoryBargain_Look.aspx?SellBillID=" + id + "\"", site.Admin.Post(S + "Sell_HistoryBargain.aspx", null, "CompanyNameKey", "客户FL" + u));
			string html = site.Admin.Get(S + "Sell_HistoryBargain_Look.aspx?SellBillID=" + id);
			Assert.Matches("待出库</span>.*待收款</span>.*生成收款凭证 SK\\d+，应收 38.0000 销售币" + u + ".*流程结束</span>", html);
			// The history lists exactly three operations, in order: waiting to ship, waiting for
			// payment with the SK voucher, and end of flow.
			Assert.Equal(3, Regex.Matches(html, "操作类型:").Count);
		}

		[Fact]
		public void AReturnOfShippedGoodsIsExaminedAndItsFlowRunsToTheEnd()
		{
			string money = MoneyType(), id = NewBill(money, "RT" + u);
			// Stocks in 10 units of this model at a storeroom position so the later shipment has
			// goods; field 7 carries the currency.
			Assert.Contains("上传成功！", site.Admin.Post("Aspx/Storeroom/Storeroom_LittleInInfo_Default.aspx", "SaveInfo", "PositionAddress", FinanceTests.Position(site), "Depositary", "", "BatchInInfoRemark", "",
				"VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;数量;进货价;建议价;货币类型;含税;描述信息", "VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;数字;货币;货币;货币类型;选择;",
				"VALVIDEX_InputTable_0_0", "RT" + u, "VALVIDEX_InputTable_0_2", "B" + u, "VALVIDEX_InputTable_0_4", "10", "VALVIDEX_InputTable_0_7", money));
			string stock = site.Sql("SELECT s.StoreroomID FROM Storeroom s JOIN Model m ON m.ModelID=s.ModelID WHERE m.ModelName='RT" + u + "'").ToString();
			string look = S + "Sell_SellReturnLook.aspx?SellBillID=" + id;
			// The return quantity field is named ReturnInfoInventory_{bill line ID}_{storeroom
			// ID}.
			string line = "ReturnInfoInventory_" + site.Sql("SELECT SellBillInventoryID FROM SellBillInventory WHERE SellBillID=" + id) + "_" + stock;
			string refused = "alert('退货数量不能大于已经出库而还没有退货的数量！')";
			// Before shipping, the page offers no return line, and posting one anyway is refused.
			Assert.DoesNotContain(line, site.Admin.Get(look));
			Assert.Contains(refused, site.Admin.Post(look, "SubmitEventButton", "ReturnInfo", "早了", "CompensateMoney", "0", "CompensateMemo", "", line, "1"));
			ShipAndPay(id);
			Assert.Contains("Sell_SellReturnLook.aspx?SellBillID=" + id + "'", site.Admin.Post(S + "Sell_SellReturn.aspx", null, "CompanyNameKey", "客户RT" + u));
			string open = site.Admin.Get(look);
			Assert.Contains("<td>RT" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>2.5000</td><td>是</td><td>10</td><td>0</td>", open);
			// 11 is more than the 10 shipped, so it is refused.
			Assert.Contains(refused, site.Admin.Post(look, "SubmitEventButton", "ReturnInfo", "太多", "CompensateMoney", "0", "CompensateMemo", "", line, "11"));
			// Returns 4 units with compensation 3: 4 × 2.5 + 3 = 13, the amount checked in the
			// lists below.
			Assert.Contains(Closed, site.Admin.Post(look, "SubmitEventButton", "ReturnInfo", "坏了" + u, "CompensateMoney", "3", "CompensateMemo", "补偿", line, "4"));
			string html = site.Admin.Get(look);
			// Only one pending return is allowed per sale. The page hides the lines, and a post
			// from the earlier page gets an alert.
			Assert.Contains("<p id=\"EventButton\">您曾提交了一个退货申请，该操作申请审批后，才能进行第二次操作。</p>", html);
			Assert.DoesNotContain(line, html);
			Assert.Contains("alert('您曾提交了一个退货申请", site.Admin.PostPage(look, open, "SubmitEventButton", "ReturnInfo", "再退", "CompensateMoney", "0", "CompensateMemo", "", line, "1"));
			Assert.Matches("XT\\d+</td><td>XS\\d+</td><td>客户RT" + u + "</td><td>坏了" + u + "</td><td>13.0000</td><td>销售币" + u + "</td><td>[^<]*</td><td>未审批</td><td>--</td>", site.Admin.Get(S + "Sell_SellReturnList.aspx"));
			string back = site.Sql("SELECT SellBackBillID FROM SellBackBill WHERE SellBillID=" + id).ToString();
			Assert.Contains("SellBackBillID=" + back + "'", site.Admin.Get(S + "Sell_SellReturn_Examine.aspx"));
			string examine = S + "Sell_SellReturn_Examine_Look.aspx?SellBackBillID=" + back;
			html = site.Admin.Get(examine);
			Assert.Contains("<td>RT" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>2.5000</td><td>10</td><td>4</td><td>是</td>", html);
			Assert.Contains("<td id=\"AllMoney\">13.0000 销售币" + u + "</td>", html);
			Assert.Contains(Closed, site.Admin.Post(examine, "Submit", "Examine", "1", "ExamineRemark", "退吧"));
			// Approval creates one pending in bill of type 11 for the return.
			Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM InBill WHERE BillTypeID=11 AND HaveIn=0 AND SourceBillID=" + back).ToString());
			Assert.Equal("1", Step("SellBackBill", back));
			FinanceTests.StockIn(site, "11", back);
			Assert.Equal("2", Step("SellBackBill", back));
			// Stock count: 10 in, 10 shipped and 4 returned leaves 4.
			Assert.Equal("4", site.Sql("SELECT NowNumber FROM Storeroom WHERE StoreroomID=" + stock).ToString());
			// Stock-in writes one type 2 voucher for 13; paying 13 ends the return flow at step 3.
			Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM Voucher WHERE VoucherType=2 AND BillTypeID=11 AND AllMoney=13 AND SourceBillID=" + back).ToString());
			FinanceTests.Pay(site, "11", back, "13");
			Assert.Equal("3", Step("SellBackBill", back));
			Assert.Contains("<td>同意</td><td>流程结束</td>", site.Admin.Get(S + "Sell_SellReturnList.aspx"));
			// Only 10 − 4 = 6 units remain returnable, so 7 is refused.
			Assert.Contains(refused, site.Admin.Post(look, "SubmitEventButton", "ReturnInfo", "余下", "CompensateMoney", "0", "CompensateMemo", "", line, "7"));
			Assert.Contains("<td>10</td><td>4</td>", site.Admin.Get(look));
			// A second model, sold, shipped and paid with no stock-in of its own; its return page
			// must offer no line.
			string bought = NewBill(money, "RN" + u);
			ShipAndPay(bought);
			Assert.DoesNotContain("ReturnInfoInventory_", site.Admin.Get(S + "Sell_SellReturnLook.aspx?SellBillID=" + bought));
		}

		[Fact]
		public void TheSalesCountIsHeldToTheUnregisteredLimit()
		{
			// Under the limit, the list opens without a redirect.
			site.Admin.Get(S + "Sell_ListData.aspx");
			Assert.EndsWith("Sell_ListData.aspx", site.Admin.LastUrl);
			try
			{
				// The recursive CTE counts 1 to 51 and inserts 51 bare bills sharing one code.
				// That is enough to pass the limit of 50 whatever else is in the table.
				site.Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM n WHERE i<51) INSERT INTO SellBill (SellBillCode, FilialeID) SELECT 'LIMIT" + u + "', 1 FROM n");
				Assert.Contains("最大销售数 > 50", site.Admin.Get(S + "Sell_ListData.aspx"));
				Assert.EndsWith("Default_Register.aspx", site.Admin.LastUrl);
			}
			finally
			{
				// Deletes by the shared code so later tests are not redirected to the register
				// page.
				site.Sql("DELETE FROM SellBill WHERE SellBillCode='LIMIT" + u + "'");
			}
			site.Admin.Get(S + "Sell_ListData.aspx");
			Assert.EndsWith("Sell_ListData.aspx", site.Admin.LastUrl);
		}
	}
}
