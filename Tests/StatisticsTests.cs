/*
 * Integration tests that drive the statistics pages through the admin browser session of a shared
 * SiteFixture and match the HTML those pages return. The constructor creates a money type, a
 * storeroom and one position, each tagged with the tick suffix u, so queries by name find only
 * this instance's rows. Helpers build data through the same pages a user would use: Stock posts
 * manual stock-in rows, Sale creates a sell bill, Ship allocates stock to that bill's out-bill and
 * sends it, and Purchase files an apply and then a buy bill. Sql reads back the IDs each step
 * needs, so Ship must follow Sale. Each test then posts filter fields to a report page and checks
 * the amounts, rows or chart bars it shows.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 统计分析：统计图（销售、库存可用数，排序和前 N 名），未完成的收付款，未完成的销售、采购合同，销售单的毛利润；日期条件和没有数据的期间
	/// </summary>
	[Collection("Site")]
	public class StatisticsTests
	{
		const string S = "Aspx/Statistics/";
		/// <summary>
		/// Script that a dialog page returns after a successful submit, so asserting it is present
		/// confirms the post was saved.
		/// </summary>
		const string Closed = "window.returnValue='true';window.close();";
		readonly SiteFixture site;
		/// <summary>
		/// Digits of the tick count from the eleventh on, appended to every name and remark. xUnit
		/// builds a new instance for each test, so each test gets its own suffix and its own
		/// currency, storeroom and position.
		/// </summary>
		readonly string u = DateTime.Now.Ticks.ToString().Substring(10);
		/// <summary>
		/// Chart uses this as both the start and end date, so only bills made today are counted.
		/// </summary>
		readonly string today = DateTime.Now.ToString("yyyy-MM-dd");
		readonly string money, position;

		public StatisticsTests(SiteFixture site)
		{
			this.site = site;
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=-1", "AddInfo", "MoneyTypeName", "统计币" + u, "ForDollar", "1", "MoneyTypeRemark", "");
			// The new money type is read back by its unique name; every bill in the tests is
			// priced in it, which is why report rows end with 统计币+u.
			money = Sql("SELECT MoneyTypeID FROM MoneyType WHERE MoneyTypeName='统计币" + u + "'");
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__Storeroom_ModifyAndAddNew.aspx", "SaveInfo", "StoreroomName", "统计库" + u, "StoreroomAddress", "");
			string house = Sql("SELECT StoreroomHouseID FROM StoreroomHouse WHERE HouseRoomName='统计库" + u + "'");
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__Storeroom_PositionAdd.aspx", "SaveInfo", "DDL_Storeroom", house, "PositionName", "架", "Remark", "");
			// The storeroom has only the one position added just above, so selecting by house ID
			// returns that position.
			position = Sql("SELECT StoreroomPositionID FROM StoreroomPosition WHERE StoreroomHouseID=" + house);
		}

		/// <summary>
		/// Convert.ToString turns a null scalar into an empty string, so a query that finds no row
		/// gives "" rather than throwing.
		/// </summary>
		string Sql(string sql) { return Convert.ToString(site.Sql(sql)); }

		/// <summary>
		/// 手工入库，每行“型号:数量:进价”（厂商 TI），返回最后一行的库存编号
		/// </summary>
		string Stock(params string[] rows)
		{
			// The name and type lists give the input-table columns in order, and each cell is
			// posted as VALVIDEX_InputTable_{row}_{column} by its place in that list: 0 model, 1
			// maker, 4 quantity, 5 buy price, 7 currency, 9 description.
			List<string> fields = new List<string> { "PositionAddress", position, "Depositary", "", "BatchInInfoRemark", "", "VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;数量;进货价;建议价;货币类型;含税;描述信息",
				"VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;数字;货币;货币;货币类型;选择;" };
			for (int i = 0; i < rows.Length; i++)
			{
				// Each row is "model:quantity:price". The description is 统+u plus the whole row
				// text, for example 统+u+"SA…:60:1", so every row's description is distinct.
				string[] row = rows[i].Split(':');
				fields.AddRange(new string[] { "VALVIDEX_InputTable_" + i + "_0", row[0], "VALVIDEX_InputTable_" + i + "_1", "TI", "VALVIDEX_InputTable_" + i + "_4", row[1],
					"VALVIDEX_InputTable_" + i + "_5", row[2], "VALVIDEX_InputTable_" + i + "_7", money, "VALVIDEX_InputTable_" + i + "_9", "统" + u + rows[i] });
			}
			Assert.Contains("上传成功！", site.Admin.Post("Aspx/Storeroom/Storeroom_LittleInInfo_Default.aspx", "SaveInfo", fields.ToArray()));
			// Only the last row's stock ID is looked up, found through its distinct description.
			return Sql("SELECT StoreroomID FROM Storeroom WHERE InStoreroomInfo='统" + u + rows[rows.Length - 1] + "'");
		}

		/// <summary>
		/// 销售单（客户“客户”+型号，单价 2.5，运费 10、退款 2、其他 5），返回它的编号
		/// </summary>
		string Sale(string model, string number)
		{
			// One line at 2.5 each, with freight 10, refund 2 and other 5. For 10 pieces the bill
			// totals 25+10+5−2 = 38, which is the figure the receipt and contract tests expect.
			site.Admin.Post("Aspx/Sell/Sell_AddNew.aspx", "Submit", "CrmCompanyName", "客户" + model, "CrmLinkmanName", "李", "TradeType", "2", "MoneyType", money, "ConsignDay", "",
				"Money_Freightage", "10", "Money_Back", "2", "Money_Other", "5", "Money_OtherRemark", "", "DeliverAddress", "", "BillRemark", "", "Contract", "",
				"VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;单价;数量;含税;描述信息", "VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;货币;数字;选择;",
				"VALVIDEX_InputTable_0_0", model, "VALVIDEX_InputTable_0_1", "TI", "VALVIDEX_InputTable_0_4", "2.5", "VALVIDEX_InputTable_0_5", number, "VALVIDEX_InputTable_0_6", "True",
				"VALVIDEX_InputTable_0_7", "统" + u + model + number);
			// The remark joins model and quantity, so two sales of the same model with different
			// quantities, such as CA 10 and CA 3, get different remarks.
			return Sql("SELECT SellBillID FROM SellBillInventory WHERE Remark='统" + u + model + number + "'");
		}

		/// <summary>
		/// 销售单的出库单分配库存（每项“库存编号:数量”）并出库（运费 20）
		/// </summary>
		void Ship(string bill, params string[] allot)
		{
			// A sell bill's pending out-bill is the one whose StockUpState is 20 and whose source
			// is that bill.
			string outBill = Sql("SELECT OutBillID FROM OutBill WHERE StockUpState=20 AND SourceBillID=" + bill);
			// The allocation XML names the bill's single line. Each "stockID:quantity" adds one
			// 库存信息 entry, and the quantities must add up to the ordered number.
			string xml = "<销售单详细信息><详细信息记录 编号=\"" + Sql("SELECT SellBillInventoryID FROM SellBillInventory WHERE SellBillID=" + bill) + "\">";
			foreach (string a in allot) xml += "<库存信息 库存编号=\"" + a.Split(':')[0] + "\" 选择数量=\"" + a.Split(':')[1] + "\"/>";
			Assert.Contains(Closed, site.Admin.Post("Aspx/Storeroom/Storeroom_BillOut_LookOutStoreroom.aspx?OutBillID=" + outBill, "Submits", "xmls", xml + "</详细信息记录></销售单详细信息>"));
			site.Admin.Post("Aspx/Storeroom/Storeroom_BillOut_OutList_Look.aspx?OutBillID=" + outBill, "SendStock", "FreightCompanyName", "货运" + u, "FreightLinkMan", "司机", "FreightCrmTel", "1",
				"FreightAddress", "", "Freightage", "20", "MoneyType", money, "Remark", "");
			// FlowStep 2 on the sell bill confirms that shipping moved its flow on.
			Assert.Equal("2", Sql("SELECT FlowStep FROM SellBill WHERE SellBillID=" + bill));
		}

		/// <summary>
		/// 申请并采购一个型号（10 个，采购价 2.5），返回采购单编号
		/// </summary>
		string Purchase(string model)
		{
			// Applies for 10 pieces and then buys them at 2.5, so each purchase is worth 25. The
			// apply line is found by model name, so each call needs a model name not used before.
			site.Admin.Post("Aspx/Buy/BuyApply_AddNew.aspx", "SubmitForm", "MoneyType", money, "BuyApplyRemark", "", "VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;数量;估计单价;含税;描述信息",
				"VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;数字;货币;选择;", "VALVIDEX_InputTable_0_0", model, "VALVIDEX_InputTable_0_1", "TI", "VALVIDEX_InputTable_0_4", "10",
				"VALVIDEX_InputTable_0_5", "1", "VALVIDEX_InputTable_0_6", "True", "VALVIDEX_InputTable_0_7", "");
			string apply = Sql("SELECT a.BuyApplyBillInventoryID FROM BuyApplyBillInventory a JOIN Model m ON m.ModelID=a.ModelID WHERE m.ModelName='" + model + "'");
			site.Admin.Post("Aspx/Buy/Buy_AddNew.aspx", "BuyButton", "CrmCompanyName", "供应商" + model, "CrmLinkmanName", "王", "BuyBillListID_" + apply, apply, "BuyPrice_" + apply, "2.5",
				"AdvicePrice_" + apply, "3", "IsTax_" + apply, "on", "Remark_" + apply, "", "Money_Freightage", "0", "Money_Other", "0", "Money_OtherRemark", "", "ConsignDay", "", "MoneyType", money,
				"TradeType", "2", "BillRemark", "", "Contract", "");
			return Sql("SELECT BuyBillID FROM BuyBillInventory WHERE BuyApplyBillInventoryID=" + apply);
		}

		string Chart(string type, params string[] fields)
		{
			// The default ModelName u matches every model that carries this instance's suffix.
			// Extra fields are appended after the defaults, and the tests that narrow by model,
			// maker or date depend on the later value taking effect.
			List<string> all = new List<string> { "ModelName", u, "Manufacturer", "", "BeginTime", today, "EndTime", today };
			all.AddRange(fields);
			return site.Admin.Post(S + "Statistics_Default.aspx?Type=" + type, null, all.ToArray());
		}

		/// <summary>
		/// 统计图中型号的顺序和数值，如 "CA|13,CB|4"
		/// </summary>
		static string Bars(string html)
		{
			List<string> bars = new List<string>();
			// The pattern captures the two-letter model prefix, the bar width percent and the
			// shown value, and the output orders them prefix|value|width. Example: CA 13 and CB 4
			// give widths 100 and 4/13 ≈ 31.
			foreach (Match m in Regex.Matches(html, "<td nowrap=\"nowrap\" align=\"right\" width=\"20%\">(\\w\\w)\\d+ \\(TI\\)</td><td width=\"70%\"><div style=\"[^\"]*width:(\\d+)%;\"></div></td><td nowrap=\"nowrap\">(\\d+)</td>"))
				bars.Add(m.Groups[1].Value + "|" + m.Groups[3].Value + "|" + m.Groups[2].Value);
			return string.Join(",", bars);
		}

		[Fact]
		public void TheChartSumsOrCountsEachModelSortedAndCutToTheTopN()
		{
			// The desktop menu links to the sales statistics page.
			Assert.Contains("'Statistics/Statistics_Default.aspx?Type=2')\">销售统计", site.Admin.Get("Aspx/Default_DesktopAmity.aspx"));
			Sale("CA" + u, "10");
			Sale("CB" + u, "4");
			Sale("CA" + u, "3");
			Assert.Contains("统计分析 >> 销售统计分析", Chart("2"));
			// Type 2 sums sold quantities by model: CA 10+3 = 13 and CB 4, each width taken
			// relative to the largest.
			Assert.Equal("CA|13|100,CB|4|31", Bars(Chart("2")));
			// StatisticsType 2 counts bills instead: CA has 2 and CB 1, so CB's width is 50.
			Assert.Equal("CA|2|100,CB|1|50", Bars(Chart("2", "StatisticsType", "2")));
			// OrderType 2 lists ascending, and the widths stay the same.
			Assert.Equal("CB|4|31,CA|13|100", Bars(Chart("2", "OrderType", "2")));
			// A lower-case model filter still finds CB, and its bar becomes the largest shown, so
			// its width is 100.
			Assert.Equal("CB|4|100", Bars(Chart("2", "ModelName", "cb" + u)));
			// A date window or maker with no matching bills shows the empty-data text instead of a
			// chart.
			Assert.Contains("没有任何数据", Chart("2", "BeginTime", "2000-01-01", "EndTime", "2000-12-31"));
			Assert.Contains("没有任何数据", Chart("2", "Manufacturer", "NOBODY"));
			Stock("SA" + u + ":60:1", "SB" + u + ":50:1", "SC" + u + ":40:1", "SD" + u + ":30:1", "SE" + u + ":20:1", "SF" + u + ":10:1");
			// Type 5 charts stock available. SizeType 1 cuts the list to the top five, so SF drops
			// out, and widths are taken against 60: 50/60 → 83, 20/60 → 33.
			Assert.Equal("SA|60|100,SB|50|83,SC|40|67,SD|30|50,SE|20|33", Bars(Chart("5", "SizeType", "1")));
			// Ascending with no cut shows all six rows, and SF gets 10/60 → 17.
			Assert.Equal("SF|10|17,SE|20|33,SD|30|50,SC|40|67,SB|50|83,SA|60|100", Bars(Chart("5", "OrderType", "2")));
			Purchase("CP" + u);
			// Type 4 shows only the purchased model with its 10 pieces, and none of the sold or
			// stocked ones.
			Assert.Equal("CP|10|100", Bars(Chart("4")));
			// Types 1 and 3 are only checked to render the chart container.
			foreach (string type in new string[] { "1", "3" }) Assert.Contains("<div id=\"Statistics\">", Chart(type));
		}

		[Fact]
		public void UnfinishedReceiptsAndPaymentsShowTheAmountsStillOpen()
		{
			// Shipping 10 against a stock row of 10 at 1.5 creates the sale's receipt voucher with
			// type 1 and bill type 20.
			string bill = Sale("GA" + u, "10");
			Ship(bill, Stock("GA" + u + ":10:1.5") + ":10");
			string voucher = Sql("SELECT VoucherID FROM Voucher WHERE VoucherType=1 AND BillTypeID=20 AND SourceBillID=" + bill);
			// The receipt is paid directly in the database: 8 of 38, so the row shows both the
			// total and the paid amount.
			site.Sql("INSERT INTO VoucherMoney (VoucherID, Money) VALUES (" + voucher + ", 8)");
			string code = Sql("SELECT VoucherCode FROM Voucher WHERE VoucherID=" + voucher);
			Assert.Matches("<td>" + code + "</td><td>销售出库</td><td>客户GA" + u + "</td><td>38.0000</td><td>8.0000</td><td>统计币" + u + "</td>", site.Admin.Get(S + "Statistics_AtelicGathering.aspx"));
			// A further 30 brings the paid total to 38, equal to the bill, and the voucher leaves
			// the unfinished list.
			site.Sql("INSERT INTO VoucherMoney (VoucherID, Money) VALUES (" + voucher + ", 30)");
			Assert.DoesNotContain("<td>" + code + "</td>", site.Admin.Get(S + "Statistics_AtelicGathering.aspx"));
			string buy = Purchase("GP" + u);
			string inBill = Sql("SELECT InBillID FROM InBill WHERE BillTypeID=10 AND SourceBillID=" + buy), line = Sql("SELECT BuyBillInventoryID FROM BuyBillInventory WHERE BuyBillID=" + buy);
			// Stocking the purchase in is what creates its payment voucher, type 2 with bill type
			// 10.
			Assert.Contains(Closed, site.Admin.Post("Aspx/Storeroom/Storeroom_BillIn_LookInStoreroom.aspx?InBillId=" + inBill + "&BillTypeID=10", "Submit", "Remark", "",
				"StoreroomPositionID_" + line, position, "Position_" + line, "", "Remark_" + line + "_-1", ""));
			code = Sql("SELECT VoucherCode FROM Voucher WHERE VoucherType=2 AND BillTypeID=10 AND SourceBillID=" + buy);
			string html = site.Admin.Get(S + "Statistics_AtelicPayment.aspx");
			// The purchase's 25 shows with nothing paid, and sale receipts never appear on the
			// payment page.
			Assert.Contains("<td>" + code + "</td><td>采购入库</td><td>供应商GP" + u + "</td><td>25.0000</td><td>0.0000</td><td>统计币" + u + "</td>", html);
			Assert.DoesNotContain("客户GA" + u, html);
			// Setting a StopTime removes the voucher from the list even though nothing was paid.
			site.Sql("UPDATE Voucher SET StopTime=datetime('now','localtime') WHERE VoucherCode='" + code + "'");
			Assert.DoesNotContain("<td>" + code + "</td>", site.Admin.Get(S + "Statistics_AtelicPayment.aspx"));
		}

		[Fact]
		public void UnfinishedContractsAreFilteredAndLeaveOnceTheirFlowEnds()
		{
			string bill = Sale("US" + u, "10"), sell = S + "Statistics_AtelicSell.aspx";
			string code = Sql("SELECT SellBillCode FROM SellBill WHERE SellBillID=" + bill);
			// Posts the given filter fields to the unfinished-sales page.
			Func<string[], string> find = fields => site.Admin.Post(sell, null, fields);
			Assert.Contains("Sell_HistoryBargain_Look.aspx?SellBillID=" + bill + "\">" + code + "</a></td><td>客户US" + u + "</td><td>李</td><td>系统管理员</td><td>38.0000</td><td>统计币" + u + "</td>",
				find(new string[] { "CompanyNameKey", "客户US" + u }));
			// The person filter matches part of the name: 管理员 finds bills of 系统管理员, while 别人 finds
			// none.
			Assert.Contains(code + "</a>", find(new string[] { "SellBillCodeKey", code, "PersonNameKey", "管理员" }));
			Assert.DoesNotContain(code + "</a>", find(new string[] { "SellBillCodeKey", code, "PersonNameKey", "别人" }));
			Assert.DoesNotContain(code + "</a>", find(new string[] { "SellBillCodeKey", code, "BeginTime", "2000-01-01", "EndTime", "2000-12-31" }));
			// Ending the flow in the database, with FlowStep 3 and a stop time, is enough to drop
			// the contract from the list.
			site.Sql("UPDATE SellBill SET FlowStep=3, FlowStopTime=datetime('now','localtime') WHERE SellBillID=" + bill);
			Assert.DoesNotContain(code + "</a>", find(new string[] { "SellBillCodeKey", code }));
			string buy = Purchase("UB" + u);
			code = Sql("SELECT BuyBillCode FROM BuyBill WHERE BuyBillID=" + buy);
			string html = site.Admin.Post(S + "Statistics_AtelicBuy.aspx", null, "BuyBillCodeKey", code, "CompanyNameKey", "供应商UB");
			Assert.Contains("Buy_ListInfo_Look.aspx?BuyBillId=" + buy + "\">" + code + "</a></td><td>供应商UB" + u + "</td><td>王</td><td>系统管理员</td><td>25.0000</td><td>统计币" + u + "</td>", html);
			// The purchase was never stocked in, so its state shows as 待入库.
			Assert.Contains("<td>待入库</td>", html);
			Assert.Contains("没有任何数据", site.Admin.Post(S + "Statistics_AtelicBuy.aspx", null, "BuyBillCodeKey", code, "BeginTime", "2099-01-01", "EndTime", "2099-12-31"));
		}

		[Fact]
		public void TheGrossProfitOfAShippedSaleIsItsMoneyLessCostFreightAndRefund()
		{
			string bill = Sale("GN" + u, "10"), gain = S + "Statistics_Gain.aspx";
			string code = Sql("SELECT SellBillCode FROM SellBill WHERE SellBillID=" + bill);
			// Before shipping, the bill has no gross-profit row, and the total is 0.
			Assert.Contains("<td colspan=\"5\" align=\"right\">合计：</td><td align=\"Right\" style=\"color:#225DDC;\">0.0000</td>", site.Admin.Post(gain, null, "SellBillCodeKey", code));
			// Cost is 6×1.5 + 4×2 = 17, split over two stock rows at different prices.
			string cheap = Stock("GN" + u + ":6:1.5"), dear = Stock("GN" + u + ":4:2");
			Ship(bill, cheap + ":6", dear + ":4");
			string html = site.Admin.Post(gain, null, "SellBillCodeKey", code, "CompanyNameKey", "客户GN", "OpEmployeeNameKey", "管理员");
			// In order: cost 17, shipping freight 20, refund 2, goods 25, freight charged 10,
			// other 5 and profit 1, where 25+10+5−17−20−2 = 1.
			string figures = "17.0000</td>.*20.0000</td>.*2.0000</td>.*25.0000</td>.*10.0000</td>.*5.0000</td>.*\">1.0000</td>";
			// The same figures appear again in the total row, because the filters leave this bill
			// as the only row.
			Assert.Matches("<td align=\"Center\">" + code + "</td>.*<td align=\"Center\">客户GN" + u + "</td><td align=\"Center\">系统管理员</td>.*" + figures + ".*LookInfo\\(" + bill + "\\).*合计：</td>.*" + figures, html);
			Assert.Contains("PublicPage_ToDayImage.aspx?Time=" + today, html);
			// A date window in 2000 excludes the bill, and the total falls back to 0.
			html = site.Admin.Post(gain, null, "SellBillCodeKey", code, "BeginTime", "2000-01-01", "EndTime", "2000-12-31");
			Assert.DoesNotContain("\">" + code + "<", html);
			Assert.Contains("合计：</td><td align=\"Right\" style=\"color:#225DDC;\">0.0000</td>", html);
			Assert.DoesNotContain("\">" + code + "<", site.Admin.Post(gain, null, "SellBillCodeKey", code, "CompanyNameKey", "别人"));
		}
	}
}
