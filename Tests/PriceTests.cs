/*
 * Exercises the pricing pages through logged-in browsers: inquiry plans and their replies,
 * customer price records, quotes, the combined price search and the inquiry limit that sends the
 * site to its registration page. Data is created through the same form posts a user would make,
 * and SQLite statements sent through the fixture add employees, shift creation times into the past
 * or pad the inquiry table. Most tests build on AddMoneyType and AddQuery or AddQuote, then check
 * the rendered tables and redirect URLs. Shifting times lets a test open a form while it is still
 * valid and submit it after it has expired.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 询价报价：询价计划和回复、客户价格记录、报价单、全部价格搜索，以及未注册版本的询价数
	/// </summary>
	[Collection("Site")]
	public class PriceTests
	{
		/// <summary>
		/// Base path of the pricing pages, prefixed to each page name.
		/// </summary>
		const string P = "Aspx/Price/";
		/// <summary>
		/// Script returned by a dialog after a successful save; refusals show up as alerts or
		/// messages instead.
		/// </summary>
		const string Closed = "window.returnValue='true';window.close();";
		readonly SiteFixture site;
		/// <summary>
		/// Per-instance suffix taken from the tick count minus its first ten digits, appended to
		/// names so each test finds only its own rows.
		/// </summary>
		readonly string u = DateTime.Now.Ticks.ToString().Substring(10);

		public PriceTests(SiteFixture site) { this.site = site; }

		/// <summary>
		/// 通过设置页面添加一种货币，返回它的编号
		/// </summary>
		string AddMoneyType(string name)
		{
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=-1", "AddInfo", "MoneyTypeName", name, "ForDollar", "1", "MoneyTypeRemark", "");
			// The name carries the suffix, so the lookup returns exactly the currency just added.
			return site.Sql("SELECT MoneyTypeID FROM MoneyType WHERE MoneyTypeName='" + name + "'").ToString();
		}

		/// <summary>
		/// 行项目输入表提交的字段：列名、列类型，然后每行 型号、厂商、批号、封装、单价、数量、含税、描述信息
		/// </summary>
		static string[] Rows(string quantityName, string[] fields, params string[][] rows)
		{
			// The caller's header fields come first; the two descriptors and the cells follow.
			List<string> list = new List<string>(fields);
			// Only the quantity column's name changes between pages: 最少数量 for price records and 数量
			// for quotes.
			list.AddRange(new string[] { "VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;报价单价;" + quantityName + ";含税;描述信息", "VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;货币;数字;选择;" });
			for (int r = 0; r < rows.Length; r++)
				for (int c = 0; c < rows[r].Length; c++) list.AddRange(new string[] { "VALVIDEX_InputTable_" + r + "_" + c, rows[r][c] });
			return list.ToArray();
		}

		/// <summary>
		/// 添加一个询价计划，返回它的编号
		/// </summary>
		string AddQuery(string model, string availability, string type)
		{
			// Manufacturer, batch, package and minimum quantity are fixed, so assertions can
			// rebuild a plan's row from the model name alone.
			site.Admin.Post(P + "Price_AskPrice_MyQuery_Add.aspx", "Submit", "ModelName", model, "Manufacturer", "TI" + u, "BatchName", "B" + u, "EnvelopName", "DIP8",
				"Availability", availability, "AvailabilityType", type, "MinNumber", "100", "Remark", "急" + u);
			// A successful save redirects to the plan list; checking the final URL is how the
			// tests detect that the plan was accepted.
			Assert.EndsWith("Price_AskPrice_MyQuery.aspx", site.Admin.LastUrl);
			// Takes the newest plan for the model, so a repeated model name returns the most
			// recent plan.
			return site.Sql("SELECT MAX(q.AskPriceQueryID) FROM AskPriceQuery q JOIN Model m ON m.ModelID=q.ModelID WHERE m.ModelName='" + model + "'").ToString();
		}

		/// <summary>
		/// 另一个拥有全部权限的员工
		/// </summary>
		Browser OtherEmployee(string name)
		{
			string alias = "p" + name + u;
			// last_insert_rowid() gives the employee just inserted only because it runs right
			// after that insert in the same batch; the role insert looks the employee up by alias
			// instead.
			site.Sql("INSERT INTO Employee (Alias, Password, EmployeeName, LastLogonFilialeID) VALUES ('" + alias + "', 'x', '" + name + u + "', 1); INSERT INTO EmployeeDepartment (EmployeeID, DepartmentID) VALUES (last_insert_rowid(), 1);"
				+ " INSERT INTO EmployeeRole (EmployeeID, RoleID) SELECT EmployeeID, 1 FROM Employee WHERE Alias='" + alias + "';");
			return site.Logon(alias, "x");
		}

		[Fact]
		public void MenuLeadsToPricePagesAndMyInquiryPlanIsListedInHours()
		{
			string html = site.Admin.Get("Aspx/Default_DesktopAmity.aspx");
			foreach (string link in new string[] { "'Price/Price_AskPrice_MyQuery_Add.aspx')\">添加询价", "'Price/Price_AskPrice_MyQuery.aspx')\">我的询价", "'Price/Price_AskPrice_ReplyList.aspx')\">回复询价",
				"'Price/Price_MyAskPrice_AddNew.aspx')\">添加价格", "'Price/Price_MyAskPrice_List.aspx')\">我的价格", "'Price/Price_QuotePrice_AddNew.aspx')\">添加报价", "'Price/Price_QuotePrice_List.aspx')\">报价单",
				"'Price/Price_SelectAllPrice.aspx')\">全部价格" })
				Assert.Contains(link, html);
			// Availability 3 with type 1 is listed below as 72, i.e. 3 × 24 hours; availability 5
			// with type 2 stays 5.
			string id = AddQuery("Q" + u, "3", "1");
			AddQuery("H" + u, "5", "2");
			// The filter is the model in lower case with today's date range, so only the Q plan
			// matches and the H plan is left out.
			html = site.Admin.Post(P + "Price_AskPrice_MyQuery.aspx", null, "ModelName", "q" + u, "BatchName", "", "BeginTime", DateTime.Now.ToString("yyyy-MM-dd"), "EndTime", DateTime.Now.ToString("yyyy-MM-dd"));
			// The cells after the package are availability in hours, minimum quantity 100 and
			// reply count 0.
			Assert.Contains("<td>Q" + u + "</td><td>TI" + u + "</td><td>B" + u + "</td><td>DIP8</td><td>72</td><td>100</td><td>0</td>", html);
			Assert.Contains("Price_AskPrice_MyQuery_ReplyLook.aspx?AskPriceQueryID=" + id, html);
			Assert.DoesNotContain("H" + u, html);
			Assert.Contains("<td>H" + u + "</td><td>TI" + u + "</td><td>B" + u + "</td><td>DIP8</td><td>5</td>", site.Admin.Get(P + "Price_AskPrice_MyQuery.aspx"));
			// With HaveOnlyQuery checked, plans without replies are hidden; after a reply, the
			// same filter lists the plan with count 1.
			Assert.Contains("没有任何数据", site.Admin.Post(P + "Price_AskPrice_MyQuery.aspx", null, "ModelName", "Q" + u, "HaveOnlyQuery", "on"));
			html = site.Admin.Get(P + "Price_AskPrice_MyQuery_ReplyLook.aspx?AskPriceQueryID=" + id);
			Assert.Contains("<td id=\"ModelName\">Q" + u + "</td>", html);
			Assert.Contains("<td id=\"Availability\">72 (小时)</td>", html);
			Assert.Contains("<td id=\"OpEmployeeName\">系统管理员</td>", html);
			Assert.Contains("<td id=\"Remark\" colspan=\"3\">急" + u + "&nbsp;</td>", html);
			// The reply view without a plan ID returns an error page.
			Assert.Contains("错误的请求", site.Admin.Get(P + "Price_AskPrice_MyQuery_ReplyLook.aspx"));
		}

		[Fact]
		public void OthersAnswerMyPlanAndTheirReplyIsShownToMe()
		{
			string money = AddMoneyType("回复币" + u);
			string id = AddQuery("R" + u, "2", "2");
			Browser other = OtherEmployee("回复员");
			string list = P + "Price_AskPrice_ReplyList.aspx";
			// Another employee sees the administrator's plan in the reply list, with its minimum
			// quantity and two zero counters.
			Assert.Contains("<td>系统管理员</td><td>R" + u + "</td><td>TI" + u + "</td><td>B" + u + "</td><td>DIP8</td><td>100</td><td>0</td><td>0</td>", other.Post(list, null, "ModelName", "r" + u));
			Assert.Contains("Price_AskPrice_ReplyQuery.aspx?AskPriceQueryID=" + id, other.Get(list));
			// The author does not see their own plan among the plans to answer.
			Assert.DoesNotContain("<td>R" + u, site.Admin.Post(list, null, "ModelName", "R" + u));
			string dlg = P + "Price_AskPrice_ReplyQuery.aspx?AskPriceQueryID=" + id;
			Assert.Contains("id=\"SubmitEventQuery\"", other.Get(dlg));
			// MinNumber is left empty and is shown as 0 in the reply row; IsTax on is shown as 是.
			Assert.Contains(Closed, other.Post(dlg, "SubmitEventQuery", "CrmCompanyName", "供货商" + u, "CrmLinkmanName", "钱七" + u, "SellPrice", "1.25", "MoneyType", money, "MinNumber", "", "IsTax", "on", "Remark", "现货充足"));
			string reply = "<td>回复员" + u + "</td><td>供货商" + u + "</td><td>钱七" + u + "</td><td>1.2500</td><td>回复币" + u + "</td><td>0</td><td>是</td><td>否</td><td>现货充足</td>";
			Assert.Contains(reply, site.Admin.Get(P + "Price_AskPrice_MyQuery_ReplyLook.aspx?AskPriceQueryID=" + id));
			Assert.Contains(reply, other.Get(dlg));
			// The plan now counts one reply and passes the HaveOnlyQuery filter.
			Assert.Contains("<td>R" + u + "</td><td>TI" + u + "</td><td>B" + u + "</td><td>DIP8</td><td>2</td><td>100</td><td>1</td>", site.Admin.Post(P + "Price_AskPrice_MyQuery.aspx", null, "ModelName", "R" + u, "HaveOnlyQuery", "on"));
			// The last counter is the viewer's own replies: 1 for the replying employee and 0 for
			// a bystander, with the reply total 1 for both.
			Assert.Contains("<td>DIP8</td><td>100</td><td>1</td><td>1</td>", other.Post(list, null, "ModelName", "R" + u, "ReadonlyMy", "on"));
			Assert.Contains("<td>DIP8</td><td>100</td><td>1</td><td>0</td>", OtherEmployee("旁观者").Post(list, null, "ModelName", "R" + u));
		}

		[Fact]
		public void AReplyToAnExpiredPlanIsRefused()
		{
			string money = AddMoneyType("过期币" + u);
			// Availability 1 with type 2 stays 1 hour, so moving creation back 2 hours expires it.
			string id = AddQuery("X" + u, "1", "2");
			Browser other = OtherEmployee("过期");
			string dlg = P + "Price_AskPrice_ReplyQuery.aspx?AskPriceQueryID=" + id;
			// Fetched while the plan is still open, so the submit button is present in the page
			// used for the late post.
			string open = other.Get(dlg);
			site.Sql("UPDATE AskPriceQuery SET CreateTime=datetime('now', 'localtime', '-2 hours') WHERE AskPriceQueryID=" + id);
			// Once the plan has expired, the dialog no longer renders the submit button.
			Assert.DoesNotContain("id=\"SubmitEventQuery\"", other.Get(dlg));
			// The late post from the saved page is refused with an alert, and no reply row is
			// stored.
			Assert.Contains("alert('该询价计划已经过期，不能再回复！')", other.PostPage(dlg, open, "SubmitEventQuery", "CrmCompanyName", "晚到" + u, "CrmLinkmanName", "孙八", "SellPrice", "2", "MoneyType", money, "MinNumber", "1", "Remark", ""));
			Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM AskPriceQueryReply WHERE AskPriceQueryID=" + id).ToString());
			string list = P + "Price_AskPrice_ReplyList.aspx";
			// SelectType 0 leaves the expired plan out, while 1 and 2 include it.
			Assert.DoesNotContain("<td>X" + u, other.Post(list, null, "ModelName", "X" + u, "SelectType", "0"));
			Assert.Contains("<td>X" + u + "</td>", other.Post(list, null, "ModelName", "X" + u, "SelectType", "1"));
			Assert.Contains("<td>X" + u + "</td>", other.Post(list, null, "ModelName", "X" + u, "SelectType", "2"));
		}

		[Fact]
		public void PriceRecordsAreEnteredListedAndEdited()
		{
			string money = AddMoneyType("记录币" + u), dollar = AddMoneyType("记录美元" + u);
			// Two rows are posted: A with the comma-grouped price 1,234.5, and C with empty
			// manufacturer, batch and package.
			site.Admin.Post(P + "Price_MyAskPrice_AddNew.aspx", "SubmitEvent", Rows("最少数量", new string[] { "CrmCompanyName", "记录公司" + u, "CrmLinkmanName", "周九", "MoneyType", money, "IsSpot", "1" },
				new string[] { "A" + u, "ST" + u, "0701", "SOP8", "1,234.5", "30", "True", "第一" }, new string[] { "C" + u, "", "", "", "0.8", "10", "False", "" }));
			Assert.EndsWith("Price_MyAskPrice_List.aspx", site.Admin.LastUrl);
			string html = site.Admin.Post(P + "Price_MyAskPrice_List.aspx", null, "CompanyName", "记录公司" + u);
			// The grouped price comes back as 1,234.5000, and IsSpot 1 and tax True are both shown
			// as 是.
			Assert.Contains(">A" + u + "</a></td><td>ST" + u + "</td><td>0701</td><td>SOP8</td><td>1,234.5000</td><td>记录币" + u + "</td><td>30</td><td>是</td><td>是</td><td>记录公司" + u + "</td><td>周九</td><td>第一</td>", html);
			// Empty text cells are shown as &nbsp;.
			Assert.Contains(">C" + u + "</a></td><td>&nbsp;</td><td>&nbsp;</td><td>&nbsp;</td><td>0.8000</td>", html);
			// A quantity of 1.5 in the second row makes the post throw, and the list check after
			// it finds neither row stored, not even the valid first one.
			Assert.ThrowsAny<Exception>(() => site.Admin.Post(P + "Price_MyAskPrice_AddNew.aspx", "SubmitEvent", Rows("最少数量", new string[] { "CrmCompanyName", "半记录" + u, "CrmLinkmanName", "周九",
				"MoneyType", money, "IsSpot", "1" }, new string[] { "G" + u, "", "", "", "1", "30", "True", "" }, new string[] { "H" + u, "", "", "", "0.8", "1.5", "False", "" })));
			Assert.Contains("没有任何数据", site.Admin.Post(P + "Price_MyAskPrice_List.aspx", null, "CompanyName", "半记录" + u));
			// The record ID is read from the link that opens the record's dialog.
			string id = Regex.Match(html, "AskPriceID=(\\d+)', 850, 500\\)\">A" + u).Groups[1].Value;
			string look = P + "Price_MyAskPrice_Look.aspx?AskPriceID=" + id;
			html = site.Admin.Get(look);
			// The edit page refills the input table, currency and company through script.
			Assert.Contains("_InputTable_SetValue([['A" + u + "','ST" + u + "','0701','SOP8','1,234.5000','30','True','第一']]);", html);
			Assert.Contains("document.all.MoneyType.value=" + money + ";", html);
			Assert.Contains("document.all.CrmCompanyName.value  = '记录公司" + u + "';", html);
			Assert.Contains("<td id=\"TypeName\"><nobr>A" + u + "</nobr></td>", html);
			// Saving one row over the record replaces its values and switches the currency to the
			// second one added.
			Assert.Contains(Closed, site.Admin.Post(look, "SubmitEvent", Rows("最少数量", new string[] { "CrmCompanyName", "记录公司" + u, "CrmLinkmanName", "吴十", "MoneyType", dollar, "IsSpot", "0" },
				new string[] { "A" + u, "ST" + u, "0702", "TO92", "2.5", "40", "False", "改过" })));
			Assert.Contains(">A" + u + "</a></td><td>ST" + u + "</td><td>0702</td><td>TO92</td><td>2.5000</td><td>记录美元" + u + "</td><td>40</td><td>否</td><td>否</td><td>记录公司" + u + "</td><td>吴十</td><td>改过</td>",
				site.Admin.Post(P + "Price_MyAskPrice_List.aspx", null, "ModelName", "a" + u));
			// A post without any model rows is refused with a message.
			Assert.Contains("接收的型号数据不正确。", site.Admin.Post(look, "SubmitEvent", Rows("最少数量", new string[] { "CrmCompanyName", "记录公司" + u, "MoneyType", dollar })));
			// The edit page without an ID returns an error page.
			Assert.Contains("错误的请求!", site.Admin.Get(P + "Price_MyAskPrice_Look.aspx"));
		}

		/// <summary>
		/// 添加一张报价单（两个型号），返回它的编号和单据编号
		/// </summary>
		string[] AddQuote(string money)
		{
			// Two rows: 3 × 100 + 0.5 × 1000 = 800, the total matched in the list below.
			string html = site.Admin.Post(P + "Price_QuotePrice_AddNew.aspx", "Submit", Rows("数量", new string[] { "CrmCompanyName", "报价客户" + u, "CrmLinkmanName", "郑一", "MoneyType", money, "Remark", "报价" + u },
				new string[] { "E" + u, "NXP" + u, "0801", "", "3", "100", "True", "q1" }, new string[] { "F" + u, "", "", "QFN", "0.5", "1000", "False", "" }));
			Assert.EndsWith("Price_QuotePrice_List.aspx", site.Admin.LastUrl);
			// Quote codes are BJ, today's date and a three-digit number; the link also carries the
			// quote ID.
			Match m = Regex.Match(html, "QuotedPriceID=(\\d+)', 900, 600\\)\">(BJ" + DateTime.Now.ToString("yyyyMMdd") + "-\\d{3})</a></td><td>报价客户" + u + "</td><td>郑一</td><td>800.0000</td>");
			Assert.True(m.Success, "quote not listed");
			// Index 0 is the quote ID and index 1 is the quote code.
			return new string[] { m.Groups[1].Value, m.Groups[2].Value };
		}

		[Fact]
		public void AQuoteIsMadeListedAndEditedWithinItsWeek()
		{
			string money = AddMoneyType("报价币" + u);
			string[] quote = AddQuote(money);
			// A 1.5 quantity makes the post throw, and the count below shows no quote was stored
			// under that remark.
			Assert.ThrowsAny<Exception>(() => site.Admin.Post(P + "Price_QuotePrice_AddNew.aspx", "Submit", Rows("数量", new string[] { "CrmCompanyName", "报价客户" + u, "CrmLinkmanName", "郑一", "MoneyType", money,
				"Remark", "半个" + u }, new string[] { "E" + u, "", "", "", "3", "100", "True", "" }, new string[] { "F" + u, "", "", "", "1", "1.5", "False", "" })));
			Assert.Equal(0L, site.Sql("SELECT COUNT(*) FROM QuotedPrice WHERE Remark='半个" + u + "'"));
			string list = P + "Price_QuotePrice_List.aspx";
			// The list matches a lower-case model of the second row and a partial company name.
			Assert.Contains(quote[1] + "</a>", site.Admin.Post(list, null, "ModelName", "f" + u, "CompanyName", "报价客户"));
			// Each listed quote links to the sales page with its quote ID.
			Assert.Contains("Sell_AddNew.aspx?QuotedPriceID=" + quote[0], site.Admin.Post(list, null, "BillCode", quote[1]));
			Assert.Contains("没有任何数据", site.Admin.Post(list, null, "ModelName", "NONE" + u));
			string dlg = P + "Price_QuotePrice_Examine.aspx?QuotedPriceID=" + quote[0];
			string html = site.Admin.Get(dlg);
			Assert.Contains("_InputTable_SetValue([['E" + u + "','NXP" + u + "','0801','','3','100','True','q1'],['F" + u + "','','','QFN','0.5','1000','False','']]);", html);
			Assert.Contains(">报价" + u + "</textarea>", html);
			Assert.Contains("id=\"Submit\"", html);
			// Editing with one row replaces both rows and changes the contact and remark.
			Assert.Contains(Closed, site.Admin.Post(dlg, "Submit", Rows("数量", new string[] { "CrmCompanyName", "报价客户" + u, "CrmLinkmanName", "王二", "MoneyType", money, "Remark", "改价" + u },
				new string[] { "E" + u, "NXP" + u, "0801", "", "4", "50", "True", "q1" })));
			// A failing edit leaves the previous edit intact, as the reload below shows: one row
			// E, 4 × 50, remark 改价, contact 王二.
			Assert.ThrowsAny<Exception>(() => site.Admin.Post(dlg, "Submit", Rows("数量", new string[] { "CrmCompanyName", "报价客户" + u, "CrmLinkmanName", "王二", "MoneyType", money, "Remark", "半改" + u },
				new string[] { "E" + u, "", "", "", "5", "60", "True", "" }, new string[] { "F" + u, "", "", "", "1", "1.5", "False", "" })));
			html = site.Admin.Get(dlg);
			Assert.Contains("_InputTable_SetValue([['E" + u + "','NXP" + u + "','0801','','4','50','True','q1']]);", html);
			Assert.Contains(">改价" + u + "</textarea>", html);
			Assert.Contains("document.all.CrmLinkmanName.value  = '王二';", html);
			// An unknown quote ID returns an error page.
			Assert.Contains("错误的请求！", site.Admin.Get(P + "Price_QuotePrice_Examine.aspx?QuotedPriceID=999999"));
		}

		[Fact]
		public void AQuoteIsReadOnlyAfterAWeek()
		{
			string money = AddMoneyType("旧报价币" + u);
			string[] quote = AddQuote(money);
			string dlg = P + "Price_QuotePrice_Examine.aspx?QuotedPriceID=" + quote[0];
			// Opened while the quote is still editable; used below for the late post.
			string open = site.Admin.Get(dlg);
			// Moving the creation time back 8 days puts the quote past its one-week edit limit.
			site.Sql("UPDATE QuotedPrice SET CreateTime=datetime('now', 'localtime', '-8 days') WHERE QuotedPriceID=" + quote[0]);
			string html = site.Admin.Get(dlg);
			Assert.Contains("<div id=\"FunctionDiv\">该报价单已经过了一个星期，不能再修改。</div>", html);
			// The rows are shown as plain cells, with the price formatted as 3.0000 and tax shown
			// as 是.
			Assert.Contains("<td>E" + u + "</td><td>NXP" + u + "</td><td>0801</td><td>&nbsp;</td><td>3.0000</td><td>100</td><td>是</td><td>q1</td>", html);
			Assert.Contains("<td id=\"ReadOnlyRemark\">报价" + u + "</td>", html);
			Assert.DoesNotContain("_InputTable_SetValue", html);
			Assert.DoesNotContain("<textarea", html);
			Assert.Contains("<td id=\"Control_CRMInput_CrmCompanyNameHtml\" width=\"38%\">报价客户" + u + "</td>", html);
			// Posting from the editable page fetched earlier is refused with an alert.
			Assert.Contains("alert('该报价单已经过了一个星期，不能再修改。')", site.Admin.PostPage(dlg, open, "Submit", Rows("数量", new string[] { "CrmCompanyName", "报价客户" + u, "MoneyType", money, "Remark", "晚改" },
				new string[] { "E" + u, "", "", "", "9", "1", "True", "" })));
			// Both original rows remain after the refused edit.
			Assert.Equal("2", site.Sql("SELECT COUNT(*) FROM QuotePriceInventory WHERE QuotedPriceID=" + quote[0]).ToString());
		}

		[Fact]
		public void AllPricesAreSearchedBySourceAlsoFromTheDesktop()
		{
			string money = AddMoneyType("搜索币" + u);
			AddQuote(money);
			// A price record for the same model E+u, so the search can return all three sources.
			site.Admin.Post(P + "Price_MyAskPrice_AddNew.aspx", "SubmitEvent", Rows("最少数量", new string[] { "CrmCompanyName", "搜索公司" + u, "CrmLinkmanName", "冯三", "MoneyType", money, "IsSpot", "1" },
				new string[] { "E" + u, "", "", "", "2.75", "5", "False", "" }));
			// A plan for E+u, answered below by a newly added employee with price 3.5 and minimum
			// 7.
			string id = AddQuery("E" + u, "1", "1");
			OtherEmployee("搜索").Post(P + "Price_AskPrice_ReplyQuery.aspx?AskPriceQueryID=" + id, "SubmitEventQuery", "CrmCompanyName", "回复公司" + u, "CrmLinkmanName", "陈四", "SellPrice", "3.5",
				"MoneyType", money, "MinNumber", "7", "Remark", "");
			string search = P + "Price_SelectAllPrice.aspx";
			// Expected rows of the search result, one per source: quote, price record and inquiry
			// reply.
			string quote = "</td><td>E" + u + "</td><td>NXP" + u + "</td><td>0801</td><td>&nbsp;</td><td>3.0000</td><td>搜索币" + u + "</td><td>100</td><td>是</td><td>报价客户" + u + "</td><td>系统管理员</td>";
			string record = "<td>价格记录</td><td>E" + u + "</td><td>NXP" + u + "</td><td>&nbsp;</td><td>&nbsp;</td><td>2.7500</td><td>搜索币" + u + "</td><td>5</td><td>否</td><td>搜索公司" + u + "</td><td>系统管理员</td>";
			string reply = "<td>询价回复</td><td>E" + u + "</td><td>NXP" + u + "</td><td>B" + u + "</td><td>DIP8</td><td>3.5000</td><td>搜索币" + u + "</td><td>7</td><td>否</td><td>回复公司" + u + "</td><td>搜索" + u + "</td>";
			string html = site.Admin.Get(search);
			// The quote source is checked by default.
			Assert.Contains("id=\"QuotePrice\" type=\"checkbox\" checked=\"checked\"", html);
			html = site.Admin.Post(search, null, "ModelName", "e" + u, "BatchName", "", "QuotePrice", "on", "AskPrice", "on");
			foreach (string row in new string[] { quote, record, reply }) Assert.Contains(row, html);
			// With only AskPrice checked, the quote row is absent while the price record still
			// appears.
			html = site.Admin.Post(search, null, "ModelName", "E" + u, "BatchName", "", "AskPrice", "on");
			Assert.DoesNotContain(quote, html);
			Assert.Contains(record, html);
			// Batch 0801 keeps the quote row and drops the price record, which has no batch.
			html = site.Admin.Post(search, null, "ModelName", "E" + u, "BatchName", "0801", "QuotePrice", "on", "AskPrice", "on");
			Assert.Contains(quote, html);
			Assert.DoesNotContain(record, html);
			// The desktop form posts its own _Desktop fields with an empty page and no submit
			// button; the result copies the model into the normal search box.
			html = site.Admin.PostPage(search + "?DisktopSelect=true", "", null, "ModelName_Desktop", "E" + u, "BatchName_Desktop", "", "BeginTime_Desktop", DateTime.Now.ToString("yyyy-MM-dd"), "EndTime_Desktop", DateTime.Now.ToString("yyyy-MM-dd"));
			Assert.Contains("id=\"ModelName\" type=\"text\" value=\"E" + u + "\"", html);
			foreach (string row in new string[] { quote, record, reply }) Assert.Contains(row, html);
			// A date range long before the test data returns nothing.
			Assert.Contains("没有任何数据", site.Admin.PostPage(search, "", null, "ModelName_Desktop", "E" + u, "BeginTime_Desktop", "2000-01-01", "EndTime_Desktop", "2000-01-02"));
		}

		[Fact]
		public void InquiriesCountAgainstTheUnregisteredLimit()
		{
			AddQuery("L" + u, "1", "1");
			// Existing plans count toward the limit, so the padding below is sized from this
			// count.
			int count = Convert.ToInt32(site.Sql("SELECT COUNT(*) FROM AskPriceQuery"));
			try
			{
				// The recursive CTE produces i = 1 up to N, inserting N rows when N is at least 1
				// and one row otherwise; with 12 existing plans, N = 39 brings the total to 51.
				site.Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM n WHERE i<" + (51 - count) + ") INSERT INTO AskPriceQuery (ModelID, Availability, MinNumber, Remark, EmployeeID, CreateTime) SELECT 0, 1, 0, 'limit" + u + "', 1, datetime('now', 'localtime') FROM n");
				site.Admin.Get(P + "Price_AskPrice_MyQuery.aspx");
				// At 51 plans, both the price pages and a CRM page redirect to the registration
				// page.
				Assert.EndsWith("Aspx/SetHelp/Default_Register.aspx", site.Admin.LastUrl);
				site.Admin.Get("Aspx/Crm/Crm_SelectMyClient.aspx");
				Assert.EndsWith("Aspx/SetHelp/Default_Register.aspx", site.Admin.LastUrl);
			}
			finally
			{
				// Removes the padding rows by their tagged remark, even when an assertion fails,
				// so other tests are not redirected.
				site.Sql("DELETE FROM AskPriceQuery WHERE Remark='limit" + u + "'");
			}
			// The total is padded to exactly 50 plans this time.
			site.Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM n WHERE i<" + (50 - count) + ") INSERT INTO AskPriceQuery (ModelID, Availability, MinNumber, Remark, EmployeeID, CreateTime) SELECT 0, 1, 0, 'limit" + u + "', 1, datetime('now', 'localtime') FROM n");
			try
			{
				site.Admin.Get(P + "Price_AskPrice_MyQuery.aspx");
				// At 50 plans, the page opens normally, so the redirect starts only above 50.
				Assert.EndsWith("Price_AskPrice_MyQuery.aspx", site.Admin.LastUrl);
			}
			finally
			{
				site.Sql("DELETE FROM AskPriceQuery WHERE Remark='limit" + u + "'");
			}
		}
	}
}
