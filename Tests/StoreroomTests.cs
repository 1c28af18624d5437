/*
 * Integration tests of the storeroom pages: purchase stock-in, allocation and shipping of a
 * purchase return, browsing and editing stock, manual and Excel batch entry, profit-and-loss
 * applications and the cap on stock count. Each test instance gets a new money type and a
 * storeroom with two positions, A架 in position and B架 in other. Purchase and StockIn work as a
 * chain: Purchase returns the buy bill and its line, and StockIn needs both to fill that bill's
 * in-bill. HandIn posts one manual row and returns the page so callers can check its message. Row
 * and Numbers read state back by scraping the list and detail pages, and direct SQL reads IDs,
 * sets up an examiner account and bulk-inserts rows for the limit test.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 库房管理：采购入库和采购流程、采购退货的分配库存和出库和退货流程、库存的查看和修改、手工和 Excel 批量入库、损益申请和审批、未注册版本的库存数
	/// </summary>
	[Collection("Site")]
	public class StoreroomTests
	{
		const string S = "Aspx/Storeroom/";
		const string Closed = "window.returnValue='true';window.close();";
		/// <summary>
		/// Alert a page returns when an allocation or change asks for more than the stock has
		/// available.
		/// </summary>
		const string Refused = "alert('分配的数量超过了库存的可用数量！')";
		readonly SiteFixture site;
		readonly string u = DateTime.Now.Ticks.ToString().Substring(10);
		readonly string money, position, other;

		public StoreroomTests(SiteFixture site)
		{
			this.site = site;
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=-1", "AddInfo", "MoneyTypeName", "库币" + u, "ForDollar", "1", "MoneyTypeRemark", "");
			money = Sql("SELECT MoneyTypeID FROM MoneyType WHERE MoneyTypeName='库币" + u + "'");
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__Storeroom_ModifyAndAddNew.aspx", "SaveInfo", "StoreroomName", "库" + u, "StoreroomAddress", "");
			string house = Sql("SELECT StoreroomHouseID FROM StoreroomHouse WHERE HouseRoomName='库" + u + "'");
			// Two positions are needed so tests can move stock from A架 to B架 and spread a return
			// over two places.
			foreach (string name in new string[] { "A架", "B架" })
				site.Admin.Post("Aspx/SetHelp/BasicParameterSet__Storeroom_PositionAdd.aspx", "SaveInfo", "DDL_Storeroom", house, "PositionName", name, "Remark", "");
			// The two positions are told apart by name within this storeroom.
			position = Sql("SELECT StoreroomPositionID FROM StoreroomPosition WHERE StoreroomHouseID=" + house + " AND PositionName='A架'");
			other = Sql("SELECT StoreroomPositionID FROM StoreroomPosition WHERE StoreroomHouseID=" + house + " AND PositionName='B架'");
		}

		string Sql(string sql) { return Convert.ToString(site.Sql(sql)); }

		/// <summary>
		/// 申请并采购一个型号（批号 B+u，采购价 2.5，建议价 3），返回采购单编号；line 是采购单的行
		/// </summary>
		string Purchase(string model, string number, out string line)
		{
			// The apply line carries batch B+u, package DIP8, the given quantity and an estimate
			// of 1. It is then bought at 2.5 with an advised price of 3, so 10 pieces are worth
			// 25. The apply is found by model name, so each model name may be used only once.
			site.Admin.Post("Aspx/Buy/BuyApply_AddNew.aspx", "SubmitForm", "MoneyType", money, "BuyApplyRemark", "", "VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;数量;估计单价;含税;描述信息",
				"VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;数字;货币;选择;", "VALVIDEX_InputTable_0_0", model, "VALVIDEX_InputTable_0_1", "TI", "VALVIDEX_InputTable_0_2", "B" + u,
				"VALVIDEX_InputTable_0_3", "DIP8", "VALVIDEX_InputTable_0_4", number, "VALVIDEX_InputTable_0_5", "1", "VALVIDEX_InputTable_0_6", "True", "VALVIDEX_InputTable_0_7", "");
			string apply = Sql("SELECT a.BuyApplyBillInventoryID FROM BuyApplyBillInventory a JOIN Model m ON m.ModelID=a.ModelID WHERE m.ModelName='" + model + "'");
			site.Admin.Post("Aspx/Buy/Buy_AddNew.aspx", "BuyButton", "CrmCompanyName", "供应商" + model, "CrmLinkmanName", "王", "BuyBillListID_" + apply, apply, "BuyPrice_" + apply, "2.5",
				"AdvicePrice_" + apply, "3", "IsTax_" + apply, "on", "Remark_" + apply, "", "Money_Freightage", "0", "Money_Other", "0", "Money_OtherRemark", "", "ConsignDay", "", "MoneyType", money,
				"TradeType", "2", "BillRemark", "", "Contract", "");
			// The buy bill is read back through the line, so the bill and its line are known to
			// belong together.
			line = Sql("SELECT BuyBillInventoryID FROM BuyBillInventory WHERE BuyApplyBillInventoryID=" + apply);
			return Sql("SELECT BuyBillID FROM BuyBillInventory WHERE BuyBillInventoryID=" + line);
		}

		/// <summary>
		/// 采购单的待入库单入库到 A架（存放人 张+u，说明 好+型号），返回库存编号
		/// </summary>
		string StockIn(string bill, string line, string model)
		{
			// A purchase's in-bill is the one with BillTypeID 10 whose source is the buy bill.
			string inBill = Sql("SELECT InBillID FROM InBill WHERE BillTypeID=10 AND SourceBillID=" + bill);
			// The line goes to A架. The value posted in Position_ shows up in the depositary column
			// of the stock list, and the row remark 好+model becomes the stock row's description,
			// which is how the new row is found below.
			Assert.Contains(Closed, site.Admin.Post(S + "Storeroom_BillIn_LookInStoreroom.aspx?InBillId=" + inBill + "&BillTypeID=10", "Submit", "Remark", "入" + u,
				"StoreroomPositionID_" + line, position, "Position_" + line, "张" + u, "Remark_" + line + "_-1", "好" + model));
			return Sql("SELECT StoreroomID FROM Storeroom WHERE InStoreroomInfo='好" + model + "'");
		}

		/// <summary>
		/// 手工入库一行（批号 B+u，描述默认为 描+型号），返回页面的提示
		/// </summary>
		string HandIn(string model, string number, string pos, string info = null)
		{
			// The row uses maker ST, package SOP8, buy price 1.2 and advice 1.8, with no tax.
			// Passing info lets a test store a description containing markup characters.
			return site.Admin.Post(S + "Storeroom_LittleInInfo_Default.aspx", "SaveInfo", "PositionAddress", pos, "Depositary", "手" + u, "BatchInInfoRemark", "手工" + u,
				"VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;数量;进货价;建议价;货币类型;含税;描述信息", "VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;数字;货币;货币;货币类型;选择;",
				"VALVIDEX_InputTable_0_0", model, "VALVIDEX_InputTable_0_1", "ST", "VALVIDEX_InputTable_0_2", "B" + u, "VALVIDEX_InputTable_0_3", "SOP8", "VALVIDEX_InputTable_0_4", number,
				"VALVIDEX_InputTable_0_5", "1.2", "VALVIDEX_InputTable_0_6", "1.8", "VALVIDEX_InputTable_0_7", money, "VALVIDEX_InputTable_0_8", "False", "VALVIDEX_InputTable_0_9", info ?? "描" + model);
		}

		/// <summary>
		/// 库存列表中该型号的库存编号
		/// </summary>
		string Row(string model)
		{
			// The date range is wide enough to cover any entry date. When no link matches,
			// Groups[1].Value is "", which the hand-in test relies on.
			return Regex.Match(site.Admin.Post(S + "Storeroom_ListInfo_List.aspx", null, "ModelName", model, "BeginTime", "2000-01-01", "EndTime", "2099-12-31"),
				"StoreroomID=(\\d+)\">" + model + "</a>").Groups[1].Value;
		}

		/// <summary>
		/// 查看库存页面上的“现有/锁定”数量
		/// </summary>
		string Numbers(string stock)
		{
			string html = site.Admin.Get(S + "Storeroom_ListInfo_Look.aspx?StoreroomID=" + stock);
			// For example "10/1" means 10 on hand and 1 locked by an allocation.
			return Regex.Match(html, "id=\"NowNumber\">(\\d+)<").Groups[1].Value + "/" + Regex.Match(html, "id=\"LockNumber\">(\\d+)<").Groups[1].Value;
		}

		[Fact]
		public void APurchaseIsStockedInAtTheChosenPositionAndItsFlowMovesOn()
		{
			// The desktop menu links to the pending in-bill list.
			Assert.Contains("'Storeroom/Storeroom_BillIn_Default.aspx')\">待入库单", site.Admin.Get("Aspx/Default_DesktopAmity.aspx"));
			string line, bill = Purchase("SI" + u, "10", out line);
			string inBill = Sql("SELECT InBillID FROM InBill WHERE BillTypeID=10 AND SourceBillID=" + bill);
			Assert.Contains("InBillId=" + inBill + "&BillTypeID=10', 900, 550)\">RK", site.Admin.Get(S + "Storeroom_BillIn_Default.aspx"));
			string look = S + "Storeroom_BillIn_LookInStoreroom.aspx?InBillId=" + inBill + "&BillTypeID=10";
			string html = site.Admin.Get(look);
			Assert.Contains("<td id=\"CompanyName\">供应商SI" + u + "</td>", html);
			// The in-bill line shows model, maker, batch, package and quantity, followed by a
			// position selector named after the buy line.
			Assert.Contains("<td>SI" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>10</td><td>&nbsp;</td><td><select name=\"StoreroomPositionID_" + line + "\">", html);
			string stock = StockIn(bill, line, "SI" + u);
			// After stock-in, HaveIn is 1 and the buy bill's FlowStep moves to 2.
			Assert.Equal("1|2", Sql("SELECT HaveIn || '|' || (SELECT FlowStep FROM BuyBill WHERE BuyBillID=" + bill + ") FROM InBill WHERE InBillID=" + inBill));
			// The payment voucher is 10 × 2.5 = 25.
			Assert.Equal("25", Sql("SELECT AllMoney FROM Voucher WHERE VoucherType=2 AND BillTypeID=10 AND SourceBillID=" + bill));
			Assert.DoesNotContain("InBillId=" + inBill + "&", site.Admin.Get(S + "Storeroom_BillIn_Default.aspx"));
			// Posting again from the page fetched before stock-in is refused, so stock is entered
			// only once.
			Assert.Contains("该入库单已经入库！", site.Admin.PostPage(look, html, "Submit", "Remark", "", "StoreroomPositionID_" + line, position, "Remark_" + line + "_-1", ""));
			Assert.Equal(stock, Row("SI" + u));
			// The row shows 10 on hand, 0 locked, advice 3.0000 and buy price 2.5000. The
			// lower-case model filter still finds it.
			Assert.Contains("<td>TI</td><td>B" + u + "</td><td>DIP8</td><td>10</td><td>0</td><td>库" + u + "</td><td>A架</td><td>张" + u + "</td><td>3.0000</td><td>2.5000</td><td>库币" + u + "</td>",
				site.Admin.Post(S + "Storeroom_ListInfo_List.aspx", null, "ModelName", "si" + u, "DropDownList_StoreroomPosition", position, "BeginTime", "2000-01-01", "EndTime", "2099-12-31"));
			html = site.Admin.Get(S + "Storeroom_ListInfo_Look.aspx?StoreroomID=" + stock);
			Assert.Contains("<td id=\"InStoreroomType\">采购入库</td>", html);
			Assert.Contains("<td id=\"BuyEmployeeName\">系统管理员</td>", html);
			Assert.Matches("<td>采购入库</td><td>RK\\d+</td><td>10</td><td>入" + u + "</td>", html);
			// The in/out history finds the RK bill by prefix and model.
			Assert.Matches("<td>RK\\d+</td><td>采购入库</td><td>SI" + u + "</td>", site.Admin.Post(S + "Storeroom_HistoryBillInAndBillOutInfo.aspx", null, "InOutBillKey", "RK", "ModelName", "si" + u));
		}

		[Fact]
		public void AReturnIsAllocatedWithinTheAvailableStockThenShippedAndItsFlowMovesOn()
		{
			string line, bill = Purchase("SO" + u, "10", out line);
			string big = StockIn(bill, line, "SO" + u);
			// A second stock row of the same model, 2 pieces at B架 priced at 1.2, gives the return
			// two sources.
			Assert.Contains("上传成功！", HandIn("SO" + u, "2", other));
			string small = Sql("SELECT StoreroomID FROM Storeroom WHERE InStoreroomInfo='描SO" + u + "'");
			// Returns 4 of the 10 bought, and approval below creates the out-bill.
			Assert.Contains(Closed, site.Admin.Post("Aspx/Buy/Buy_Return_Look.aspx?BuyBillId=" + bill, "SaveReturn", "ReturnInfo", "退" + u, "BuyBillInventory_" + line, "4"));
			string back = Sql("SELECT BuyBackBillID FROM BuyBackBill WHERE BuyBillID=" + bill);
			Assert.Contains(Closed, site.Admin.Post("Aspx/Buy/Buy_Return_ExamineLook.aspx?BuyBackBillID=" + back, "Submit", "Examine", "1", "ExamineRemark", ""));
			// A return's out-bill has StockUpState 21, and its source is the return bill.
			string outBill = Sql("SELECT OutBillID FROM OutBill WHERE StockUpState=21 AND SourceBillID=" + back);
			Assert.Contains("OutBillID=" + outBill + "', 900, 600)\">CK", site.Admin.Get(S + "Storeroom_BillOut_Default.aspx"));
			string look = S + "Storeroom_BillOut_LookOutStoreroom.aspx?OutBillID=" + outBill;
			string html = site.Admin.Get(look);
			// The detail item ID comes from the XML embedded in the page, and an empty match means
			// the expected line with quantity 4 was absent.
			string item = Regex.Match(html, "<详细信息记录 编号=\"(\\d+)\" 型号=\"SO" + u + "\" 厂商=\"TI\" 批号=\"B" + u + "\" 封装=\"DIP8\" 价格=\"2.5000\" 货币=\"库币" + u + "\" 数目=\"4\"").Groups[1].Value;
			Assert.NotEqual("", item);
			Assert.Contains("<库存信息 库存编号=\"" + big + "\" 库存数目=\"10\" 购买价格=\"2.5000\"", html);
			Assert.Contains("<库存信息 库存编号=\"" + small + "\" 库存数目=\"2\" 购买价格=\"1.2000\"", html);
			// Builds the allocation: buy goes to the pseudo stock ID "Buy", a to the small row and
			// b to the big row.
			Func<string, string, string, string> xml = (buy, a, b) => "<销售单详细信息><详细信息记录 编号=\"" + item + "\"><库存信息 库存编号=\"Buy\" 选择数量=\"" + buy + "\"/><库存信息 库存编号=\"" + small
				+ "\" 选择数量=\"" + a + "\"/><库存信息 库存编号=\"" + big + "\" 选择数量=\"" + b + "\"/></详细信息记录></销售单详细信息>";
			// 0+2+1 = 3, which is not the 4 required, so it is refused for not matching.
			Assert.Contains("选择的销售数目于需求不符", site.Admin.PostPage(look, html, "Submits", "xmls", xml("0", "2", "1")));
			// 4 from a row holding 2 is over the available amount.
			Assert.Contains(Refused, site.Admin.PostPage(look, html, "Submits", "xmls", xml("0", "4", "0")));
			// 5 + (−1) adds to 4 but is still refused with the same alert.
			Assert.Contains(Refused, site.Admin.PostPage(look, html, "Submits", "xmls", xml("5", "-1", "0")));
			// The refused attempts left nothing locked.
			Assert.Equal("2/0", Numbers(small));
			// 1 to buy + 2 from small + 1 from big = 4, which is accepted and locks those amounts.
			Assert.Contains(Closed, site.Admin.PostPage(look, html, "Submits", "xmls", xml("1", "2", "1")));
			Assert.Equal("2/2", Numbers(small));
			Assert.Equal("10/1", Numbers(big));
			// A second allocation of the same out-bill is refused.
			Assert.Contains("该出库单已经分配了库存！", site.Admin.PostPage(look, html, "Submits", "xmls", xml("1", "2", "1")));
			Assert.DoesNotContain("OutBillID=" + outBill + "'", site.Admin.Get(S + "Storeroom_BillOut_Default.aspx"));
			Assert.Contains("OutBillID=" + outBill + "\">CK", site.Admin.Get(S + "Storeroom_BillOut_OutList.aspx"));
			// The part assigned to "Buy" shows in the stock-up list as 1 needing purchase.
			Assert.Contains("<td>SO" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>1</td><td>需要采购</td>", site.Admin.Get(S + "Storeroom_BillOut_StockUpList.aspx"));
			string ship = S + "Storeroom_BillOut_OutList_Look.aspx?OutBillID=" + outBill;
			html = site.Admin.Get(ship);
			// The shipping page lists the small row's 2 pieces at B架 with its depositary 手+u.
			Assert.Contains("<td>SO" + u + "</td><td>TI</td><td>B" + u + "</td><td>DIP8</td><td>2</td><td>库" + u + "</td><td>B架</td><td>手" + u + "</td>", html);
			Assert.Contains("<td id=\"Control_CRMInput_CrmCompanyNameHtml\" width=\"38%\">供应商SO" + u + "</td>", html);
			site.Admin.PostPage(ship, html, "SendStock", "FreightCompanyName", "货运" + u, "FreightLinkMan", "司机", "FreightCrmTel", "1", "FreightAddress", "", "Freightage", "20", "MoneyType", money, "Remark", "发" + u);
			// A successful send redirects to the out list.
			Assert.EndsWith("Storeroom_BillOut_OutList.aspx", site.Admin.LastUrl);
			Assert.Equal("0/0", Numbers(small));
			// Shipping takes 2 from small and 1 from big (10 − 1 = 9) and releases both locks.
			Assert.Equal("9/0", Numbers(big));
			// Checks the return's FlowStep 2, its voucher 4 × 2.5 = 10, the freight of 20 and the
			// company type of the freight contact, in one concatenated value.
			Assert.Equal("2|10.0|20.0|4", Sql("SELECT k.FlowStep || '|' || (SELECT AllMoney FROM Voucher WHERE VoucherType=1 AND BillTypeID=21 AND SourceBillID=k.BuyBackBillID) || '|' || o.Freightage"
				+ " || '|' || (SELECT c.CompanyTypeID FROM CrmLinkman l JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID WHERE l.CrmLinkmanID=o.FreightCrmLinkmanID)"
				+ " FROM BuyBackBill k JOIN OutBill o ON o.StockUpState=21 AND o.SourceBillID=k.BuyBackBillID WHERE k.BuyBackBillID=" + back));
			// The history logs the small row's part as −2, with package SOP8 and the send remark.
			Assert.Matches("<td>CK\\d+</td><td>采购退货出库</td><td>SO" + u + "</td><td>TI</td><td>B" + u + "</td><td>SOP8</td><td>-2</td><td>发" + u + "</td>",
				site.Admin.Post(S + "Storeroom_HistoryBillInAndBillOutInfo.aspx", null, "InOutBillKey", "CK", "ModelName", "SO" + u));
			// Sending again, from the page already used, is refused.
			Assert.Contains("该出库单已经出库或者还没有分配库存！", site.Admin.PostPage(ship, html, "SendStock", "Freightage", "", "MoneyType", money, "Remark", "", "FreightCompanyName", "",
				"FreightLinkMan", "", "FreightCrmTel", "", "FreightAddress", ""));
		}

		[Fact]
		public void StockEnteredByHandIsBrowsedAndModified()
		{
			// Index-1 row has quantity 0. The page reports it as 第3行, and the whole post is
			// rejected, so the valid HA row is not saved either.
			Assert.Contains("alert('第3行：数量必须是大于0的整数；')", site.Admin.Post(S + "Storeroom_LittleInInfo_Default.aspx", "SaveInfo", "PositionAddress", position, "Depositary", "",
				"BatchInInfoRemark", "", "VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;数量;进货价;建议价;货币类型;含税;描述信息", "VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;数字;货币;货币;货币类型;选择;",
				"VALVIDEX_InputTable_0_0", "HA" + u, "VALVIDEX_InputTable_0_1", "ST", "VALVIDEX_InputTable_0_4", "3", "VALVIDEX_InputTable_0_7", money, "VALVIDEX_InputTable_1_0", "HB" + u, "VALVIDEX_InputTable_1_4", "0", "VALVIDEX_InputTable_1_7", money));
			Assert.Equal("", Row("HA" + u));
			Assert.Contains("上传成功！", HandIn("HA" + u, "7", position));
			string stock = Row("HA" + u);
			string modify = S + "Storeroom_ListInfo_Modify.aspx?StoreroomID=" + stock;
			// The edit page lists the row's current position first.
			Assert.Matches("<select name=\"DropDownList_Positon\"[^>]*>\\s*<option value=\"" + position + "\">库" + u + " - A架</option>", site.Admin.Get(modify));
			// Moves the row to B架 and changes its depositary and advised price.
			Assert.Contains(Closed, site.Admin.Post(modify, "ModifyInfo", "DropDownList_Positon", other, "Depositary", "改" + u, "AdvicePrice", "2.25"));
			HandIn("HC" + u, "1", position, "旧<批>&新");
			// The description is shown HTML-escaped on the edit page.
			Assert.Contains("<td id=\"InStoreroomInfo\" colspan=\"3\">旧&lt;批&gt;&amp;新&nbsp;</td>", site.Admin.Get(S + "Storeroom_ListInfo_Modify.aspx?StoreroomID=" + Row("HC" + u)));
			// The list at B架 shows the edited depositary and advice 2.25, while the buy price
			// stays 1.2.
			Assert.Contains("<td>ST</td><td>B" + u + "</td><td>SOP8</td><td>7</td><td>0</td><td>库" + u + "</td><td>B架</td><td>改" + u + "</td><td>2.2500</td><td>1.2000</td>",
				site.Admin.Post(S + "Storeroom_ListInfo_List.aspx", null, "ModelName", "HA" + u, "DropDownList_StoreroomPosition", other, "BeginTime", "2000-01-01", "EndTime", "2099-12-31"));
			string html = site.Admin.Get(S + "Storeroom_ListInfo_Look.aspx?StoreroomID=" + stock);
			Assert.Contains("<td id=\"InStoreroomType\">手工入库</td>", html);
			Assert.Contains("<td id=\"InStoreroomInfo\" colspan=\"3\">描HA" + u + "&nbsp;</td>", html);
			// A manual entry has no bill number, so that cell is blank, and the batch remark shows
			// beside the quantity.
			Assert.Matches("<td>手工入库</td><td>&nbsp;</td><td>7</td><td>手工" + u + "</td>", html);
			// The advised price edited on the stock row is what the price search reports.
			Assert.Contains("<td>库存建议价</td><td>HA" + u + "</td><td>ST</td><td>B" + u + "</td><td>SOP8</td><td>2.2500</td>",
				site.Admin.Post("Aspx/Price/Price_SelectAllPrice.aspx", null, "ModelName", "HA" + u, "BatchName", "", "AdvicePrice", "on"));
		}

		[Fact]
		public void AnExcelSheetIsUploadedInTwoStepsAndAFileThatIsNotXlsIsRefused()
		{
			string step1 = S + "Storeroom_BatchInInfo_Default.aspx";
			// The sample workbook is read from a Data folder one level above the base directory.
			byte[] xls = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Data", "Storeroom.xls"));
			// A name not ending in .xls is refused even when the bytes are a real workbook.
			Assert.Contains("alert('上传的文件不合法，必须是以.xls结尾的非空表！')", site.Admin.PostFile(step1, "UpXls", "XLSFile", "stock.txt", xls));
			// A .xls name with unreadable bytes gets the cannot-read alert.
			Assert.Contains("alert('不能读取该Excel文件：", site.Admin.PostFile(step1, "UpXls", "XLSFile", "fake.xls", new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }));
			string html = site.Admin.PostFile(step1, "UpXls", "XLSFile", "stock.xls", xls);
			Assert.EndsWith("Storeroom_BatchInInfo_UpDateFile.aspx", site.Admin.LastUrl);
			Assert.Contains("<option value=\"库存\">库存</option>", html);
			Assert.Contains("<td>XLS7805</td><td>ST</td><td>X1</td><td>TO220</td><td>30</td><td>0.8</td><td>1.2</td><td>XLSRMB</td><td>是</td><td>第一行</td>", html);
			// The sheet holds two data rows, reported below as rows 2 and 3.
			Assert.Contains("共有<font color=red>2</font>条数据信息", html);
			string step2 = S + "Storeroom_BatchInInfo_UpDateFile.aspx";
			// Maps each target field to a sheet column. Index 9 is the column chosen for 型号.
			string[] fields = { "Select_TableName", "库存", "PositionAddress", other, "Depositary", "批" + u, "BatchInInfoRemark", "Excel" + u, "NodeTypeName_型号", "型号", "NodeTypeName_厂商", "厂商",
				"NodeTypeName_批号", "批号", "NodeTypeName_封装", "封装", "NodeTypeName_数量", "数量", "NodeTypeName_进价", "进价", "NodeTypeName_建议价", "建议价", "NodeTypeName_货币", "货币类型",
				"NodeTypeName_含税", "是否含税", "NodeTypeName_备 注", "描述" };
			// XLSRMB carries no suffix, so it persists between runs, and only the first run sees
			// the missing-currency errors before creating it.
			if (Sql("SELECT COUNT(*) FROM MoneyType WHERE MoneyTypeName='XLSRMB'") == "0")
			{
				Assert.Contains("第2行：没有货币类型“XLSRMB”；第3行：没有货币类型“XLSRMB”；", site.Admin.PostPage(step2, html, "SaveInfo", fields));
				site.Admin.Post("Aspx/SetHelp/BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=-1", "AddInfo", "MoneyTypeName", "XLSRMB", "ForDollar", "1", "MoneyTypeRemark", "");
			}
			string[] noModel = (string[])fields.Clone();
			// A mapping of "0" for the model column leaves every row without a model.
			noModel[9] = "0";
			Assert.Contains("第2行：没有型号；第3行：没有型号；", site.Admin.PostPage(step2, html, "SaveInfo", noModel));
			string saved = site.Admin.PostPage(step2, html, "SaveInfo", fields);
			Assert.Contains("已经上传成功", saved);
			// The saved page keeps the chosen mapping, including the field whose name contains a
			// space.
			Assert.Contains("document.all['NodeTypeName_备 注'].value='描述';", saved);
			// The second sheet row is stored at B架 with advice 1.3 and buy price 0.9.
			Assert.Contains("<td>ON</td><td>X2</td><td>TO220</td><td>15</td><td>0</td><td>库" + u + "</td><td>B架</td><td>批" + u + "</td><td>1.3000</td><td>0.9000</td><td>XLSRMB</td>",
				site.Admin.Post(S + "Storeroom_ListInfo_List.aspx", null, "ModelName", "XLS7812", "DropDownList_StoreroomPosition", other, "BeginTime", "2000-01-01", "EndTime", "2099-12-31"));
			Assert.Contains("<td id=\"InStoreroomType\">批量入库</td>", site.Admin.Get(S + "Storeroom_ListInfo_Look.aspx?StoreroomID=" + Row("XLS7805")));
		}

		[Fact]
		public void AnApprovedApplicationChangesTheStockAndARejectedOneLeavesItAlone()
		{
			HandIn("PA" + u, "10", position);
			HandIn("PB" + u, "5", position);
			string a = Row("PA" + u), b = Row("PB" + u);
			// The apply page lists stock rows as checkboxes.
			Assert.Contains("<input type=\"checkbox\" name=\"StoreroomID\" value=\"" + a + "\" />",
				site.Admin.Post(S + "Storeroom_ProfitAndLoss_Apply.aspx", null, "ModelName", "PA" + u, "BeginTime", "2000-01-01", "EndTime", "2099-12-31"));
			// Applies for both rows at once: a changes by number with type 1, and b by 2 with type
			// 3. The bill ID is read from my-applications by its remark and its count of 2 items.
			Func<string, string, string, string> apply = (ids, remark, number) =>
			{
				Assert.Contains("window.returnValue='ThisTrue'", site.Admin.Post(S + "Storeroom_ProfitAndLoss_ApplyLook.aspx?StoreroomIDS=" + ids, "SubmitInfo", "Remark", remark,
					"ApplyNumber_" + a, number, "ProfitAndLossType_" + a, "1", "ApplyRemark_" + a, "坏" + u, "ApplyNumber_" + b, "2", "ProfitAndLossType_" + b, "3", "ApplyRemark_" + b, "多" + u));
				return Regex.Match(site.Admin.Get(S + "Storeroom_ProfitAndLoss_ListMyInfo.aspx"), "ProfitAndLossBillID=(\\d+)', 900, 550\\)\">第\\d+号</a></td><td>系统管理员</td><td>" + remark + "</td><td>2</td>").Groups[1].Value;
			};
			string first = apply(a + "," + b, "盘" + u, "3");
			string examine = S + "Storeroom_ProfitAndLoss_ExamineLook.aspx?ProfitAndLossBillID=";
			// ExamineResultType −1 lists bills awaiting approval.
			Assert.Contains("ProfitAndLossBillID=" + first + "'", site.Admin.Post(S + "Storeroom_ProfitAndLoss_Examine.aspx", null, "OpEmployeeName", "系统", "ExamineResultType", "-1"));
			// Creates a role with functions 5 and 708, an employee in department 1 holding it, and
			// links the two, so a second login can see the approval menu.
			site.Sql("INSERT INTO Role (RoleName) VALUES ('损益审批" + u + "'); INSERT INTO RoleFunction (RoleID, FunctionID) SELECT RoleID, f.column1 FROM Role, (VALUES (5), (708)) f WHERE RoleName='损益审批" + u + "';"
				+ " INSERT INTO Employee (Alias, Password, EmployeeName, LastLogonFilialeID) VALUES ('pl" + u + "', 'p', '审批员" + u + "', 1); INSERT INTO EmployeeDepartment (EmployeeID, DepartmentID) VALUES (last_insert_rowid(), 1);"
				+ " INSERT INTO EmployeeRole (EmployeeID, RoleID) SELECT e.EmployeeID, r.RoleID FROM Employee e, Role r WHERE e.Alias='pl" + u + "' AND r.RoleName='损益审批" + u + "';");
			Browser examiner = site.Logon("pl" + u, "p");
			Assert.Contains("'Storeroom/Storeroom_ProfitAndLoss_Examine.aspx')\">损益审批", examiner.Get("Aspx/Default_DesktopAmity.aspx"));
			Assert.Contains("ProfitAndLossBillID=" + first + "'", examiner.Post(S + "Storeroom_ProfitAndLoss_Examine.aspx", null, "OpEmployeeName", "系统", "ExamineResultType", "-1"));
			Assert.Contains("<td>PA" + u + "</td><td>ST</td><td>B" + u + "</td><td>SOP8</td><td>库" + u + "</td><td>A架</td><td>10</td><td>损坏报损</td><td>3</td><td>坏" + u + "</td>", site.Admin.Get(examine + first));
			// An application alone changes no stock.
			Assert.Equal("10/0|5/0", Numbers(a) + "|" + Numbers(b));
			Assert.Contains(Closed, site.Admin.Post(examine + first, "Submit", "Examine", "1", "ExamineRemark", "可以" + u));
			// Approval applies both changes: a goes 10 − 3 = 7 under type 1 (shown as 损坏报损) and b
			// goes 5 + 2 = 7 under type 3.
			Assert.Equal("7/0|7/0", Numbers(a) + "|" + Numbers(b));
			Assert.Contains("<td>损坏报损</td><td>&nbsp;</td><td>-3</td><td>坏" + u + "</td>", site.Admin.Get(S + "Storeroom_ListInfo_Look.aspx?StoreroomID=" + a));
			string second = apply(a + "," + b, "拒" + u, "4");
			// Examine 0 rejects the bill, and the counts stay put.
			Assert.Contains(Closed, site.Admin.Post(examine + second, "Submit", "Examine", "0", "ExamineRemark", "不行" + u));
			Assert.Equal("7/0|7/0", Numbers(a) + "|" + Numbers(b));
			string html = site.Admin.Get(examine + second);
			Assert.Contains("审批结果</td><td>拒绝</td></tr><tr><td>审批人</td><td>系统管理员</td>", html);
			Assert.Contains("<td>审批意见</td><td>不行" + u + "</td>", html);
			string third = apply(a + "," + b, "多" + u, "8");
			// 8 is more than the 7 now available, so approval is refused and the bill stays
			// pending.
			Assert.Contains("alert('损益的数量超过了库存的可用数量！')", site.Admin.Post(examine + third, "Submit", "Examine", "1", "ExamineRemark", ""));
			Assert.Equal("7/0|7/0", Numbers(a) + "|" + Numbers(b));
			Assert.Contains("<td>多" + u + "</td><td>2</td><td>", site.Admin.Post(S + "Storeroom_ProfitAndLoss_Examine.aspx", null, "OpEmployeeName", "", "ExamineResultType", "-1"));
		}

		[Fact]
		public void TheStockCountIsHeldToTheUnregisteredLimit()
		{
			site.Admin.Get(S + "Storeroom_ListInfo_List.aspx");
			Assert.EndsWith("Storeroom_ListInfo_List.aspx", site.Admin.LastUrl);
			try
			{
				// Inserts 101 rows (i from 1 to 101), enough to exceed 100 on their own, so the
				// list page redirects to registration.
				site.Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM n WHERE i<101) INSERT INTO Storeroom (FilialeID, InStoreroomType) SELECT 0, 'LIMIT" + u + "' FROM n");
				Assert.Contains("最大库存数 > 100", site.Admin.Get(S + "Storeroom_ListInfo_List.aspx"));
				Assert.EndsWith("Default_Register.aspx", site.Admin.LastUrl);
			}
			finally
			{
				// The rows are deleted even if an assertion fails, since every class in the Site
				// collection shares this database and would otherwise be redirected too.
				site.Sql("DELETE FROM Storeroom WHERE InStoreroomType='LIMIT" + u + "'");
			}
			site.Admin.Get(S + "Storeroom_ListInfo_List.aspx");
			Assert.EndsWith("Storeroom_ListInfo_List.aspx", site.Admin.LastUrl);
		}
	}
}
