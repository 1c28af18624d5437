/*
 * Drives the branch transfer workflow and the in-house position move through form posts made by
 * logged-in browsers. It then checks the rendered HTML and queries the shared site database
 * directly. Each test instance first creates its own currency, storeroom and two positions, all
 * tagged with the suffix u, so the tests only match their own rows. The helpers chain together:
 * HandIn puts stock on the first position, Branch creates a second company and logs in its
 * employee, and Apply files a request for that stock. Examine then submits one side's decision,
 * and Stock reads back the quantity and location of each matching stock row.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 分公司调货（另一个分公司的员工向总公司申请调货，双方审批）和库房移位
	/// </summary>
	[Collection("Site")]
	public class MoveWareTests
	{
		/// <summary>
		/// Base path of the transfer pages; every page URL in the tests is built by appending a
		/// page name to it.
		/// </summary>
		const string M = "Aspx/MoveWare/";
		/// <summary>
		/// Script a dialog page returns after a successful save; asserting it means the submission
		/// was accepted, while refusals come back as alert or message text instead.
		/// </summary>
		const string Closed = "window.returnValue='true';window.close();";
		readonly SiteFixture site;
		/// <summary>
		/// The tick count with its first ten digits dropped, used as a per-instance suffix on every
		/// created name so lookups by name find only this test's rows; with an 18-digit tick count
		/// that leaves the last 8 digits.
		/// </summary>
		readonly string u = DateTime.Now.Ticks.ToString().Substring(10);
		/// <summary>
		/// Database IDs, as strings, of the currency, the storeroom and its two positions 甲架
		/// (position) and 乙架 (other), filled in by the constructor.
		/// </summary>
		readonly string money, house, position, other;

		/// <summary>
		/// xUnit builds a new instance for each test, so this setup runs before every test and
		/// gives each one its own currency, storeroom and positions.
		/// </summary>
		public MoveWareTests(SiteFixture site)
		{
			this.site = site;
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=-1", "AddInfo", "MoneyTypeName", "调币" + u, "ForDollar", "1", "MoneyTypeRemark", "");
			money = Sql("SELECT MoneyTypeID FROM MoneyType WHERE MoneyTypeName='调币" + u + "'");
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__Storeroom_ModifyAndAddNew.aspx", "SaveInfo", "StoreroomName", "调库" + u, "StoreroomAddress", "");
			house = Sql("SELECT StoreroomHouseID FROM StoreroomHouse WHERE HouseRoomName='调库" + u + "'");
			// Both positions go into the new storeroom, so a move from 甲架 has exactly one other
			// target in this storeroom besides any a test adds itself.
			foreach (string name in new string[] { "甲架", "乙架" })
				site.Admin.Post("Aspx/SetHelp/BasicParameterSet__Storeroom_PositionAdd.aspx", "SaveInfo", "DDL_Storeroom", house, "PositionName", name, "Remark", "");
			// Positions are looked up by storeroom and name together, because the names 甲架 and 乙架
			// repeat across test instances while the storeroom is unique.
			position = Sql("SELECT StoreroomPositionID FROM StoreroomPosition WHERE StoreroomHouseID=" + house + " AND PositionName='甲架'");
			other = Sql("SELECT StoreroomPositionID FROM StoreroomPosition WHERE StoreroomHouseID=" + house + " AND PositionName='乙架'");
		}

		/// <summary>
		/// The fixture returns a raw object; converting it to a string lets IDs be concatenated
		/// straight into URLs, form fields and further SQL.
		/// </summary>
		string Sql(string sql) { return Convert.ToString(site.Sql(sql)); }

		/// <summary>
		/// 总公司在甲架上手工入库该型号 number 个，返回库存编号
		/// </summary>
		string HandIn(string model, string number)
		{
			// Posts one row through the input table, where column 4 is the quantity, column 5 the
			// purchase price 1.5 and column 6 the suggested price 2; the list page later shows
			// that 2 as 2.0000.
			Assert.Contains("上传成功！", site.Admin.Post("Aspx/Storeroom/Storeroom_LittleInInfo_Default.aspx", "SaveInfo", "PositionAddress", position, "Depositary", "", "BatchInInfoRemark", "",
				"VALVIDEX_InputTableSaveXMLName", "型号;厂商;批号;封装;数量;进货价;建议价;货币类型;含税;描述信息", "VALVIDEX_InputTableSaveXMLType", "型号;厂商;批号;封装;数字;货币;货币;货币类型;选择;",
				"VALVIDEX_InputTable_0_0", model, "VALVIDEX_InputTable_0_1", "ST", "VALVIDEX_InputTable_0_2", "B" + u, "VALVIDEX_InputTable_0_3", "SOP8", "VALVIDEX_InputTable_0_4", number,
				"VALVIDEX_InputTable_0_5", "1.5", "VALVIDEX_InputTable_0_6", "2", "VALVIDEX_InputTable_0_7", money, "VALVIDEX_InputTable_0_8", "False", "VALVIDEX_InputTable_0_9", ""));
			// The model name carries the suffix, so this query finds only the row just entered,
			// provided HandIn is called once per model.
			return Sql("SELECT s.StoreroomID FROM Storeroom s JOIN Model m ON m.ModelID=s.ModelID WHERE m.ModelName='" + model + "'");
		}

		/// <summary>
		/// 新的分公司（库房 分库+u、存放位置 分位+u）和它的一个员工（拥有全部权限），返回该员工登录的浏览器
		/// </summary>
		Browser Branch()
		{
			// Creating the company also creates its default storeroom 分库+u and position 分位+u,
			// which is where approved transfers land in the later assertions.
			Assert.Contains("window.close()", site.Admin.Post("Aspx/Human/Human_FilialeManage_Add.aspx", "SaveFilialeInfo", "FilialeName", "调货分公司" + u, "FilialeAlias", "d" + u,
				"FilialeAddress", "", "DefaultStoreroomAddress", "", "StoreroomHouse", "分库" + u, "PositionName", "分位" + u));
			// The department, employee, membership and role are inserted directly; the membership
			// insert joins on the company name so the employee belongs to the new company, not to
			// the head office.
			site.Sql("INSERT INTO Department (DepartmentName, FilialeID) SELECT '调货部', FilialeID FROM Filiale WHERE FilialeName='调货分公司" + u + "';"
				+ " INSERT INTO Employee (Alias, Password, EmployeeName, LastLogonFilialeID) VALUES ('d" + u + "', 'p', '调货员" + u + "', 0);"
				+ " INSERT INTO EmployeeDepartment (EmployeeID, DepartmentID) SELECT e.EmployeeID, d.DepartmentID FROM Employee e, Department d JOIN Filiale f ON f.FilialeID=d.FilialeID WHERE e.Alias='d" + u + "' AND f.FilialeName='调货分公司" + u + "';"
				+ " INSERT INTO EmployeeRole (EmployeeID, RoleID) SELECT EmployeeID, 1 FROM Employee WHERE Alias='d" + u + "';");
			// Logs on with the alias and password just inserted; the returned browser acts as the
			// requesting branch in every later call.
			return site.Logon("d" + u, "p");
		}

		/// <summary>
		/// 分公司申请调货该库存 number 个，返回申请的编号
		/// </summary>
		string Apply(Browser branch, string stock, string number)
		{
			// The quantity goes in a field named after the stock ID, matching the input the Look
			// page renders for each selected stock row.
			Assert.Contains("window.returnValue='mytrue'", branch.Post(M + "MoveWare_Filiale_Look.aspx?SelectStoreroomIDs=" + stock, "SubmitInfo", "Remark", "要货" + u, "StoreroomID_" + stock, number));
			// Takes the highest application ID that includes this stock, i.e. the one just filed;
			// this matters when several applications are filed for the same stock, as in the
			// refusal test.
			return Sql("SELECT MAX(a.MoveWareApplyFilialeID) FROM MoveWareApplyFiliale a JOIN MoveWareApplyInventory i ON i.MoveWareApplyFilialeID=a.MoveWareApplyFilialeID WHERE i.StoreroomID=" + stock);
		}

		/// <summary>
		/// 审批一个调货申请（examine 1 同意、0 拒绝），从 html（为 null 时现在取得的页面）提交
		/// </summary>
		string Examine(Browser browser, string apply, string html, string examine, params string[] fields)
		{
			string url = M + "MoveWare_Filiale_ExamineLook.aspx?MoveWareApplyFilialeID=" + apply;
			// The first four slots hold the decision and the remark; any extra fields follow, e.g.
			// fields of length 6 give an array of 10 with the fee fields at index 4 onward.
			string[] all = new string[fields.Length + 4];
			new string[] { "Examine", examine, "ExamineRemark", "意见" + examine + u }.CopyTo(all, 0);
			fields.CopyTo(all, 4);
			// Passing a page fetched earlier lets a test submit the form as it looked before the
			// other side acted, which is how the tests check that a finished or stopped
			// application refuses a late decision.
			return browser.PostPage(url, html ?? browser.Get(url), "Submit", all);
		}

		/// <summary>
		/// 库存查询中该型号各行的“现有|库房|存放位置”
		/// </summary>
		string Stock(Browser browser, string model)
		{
			// The date range is wide so that stock entered at any time in the test run is
			// included.
			string html = browser.Post("Aspx/Storeroom/Storeroom_ListInfo_List.aspx", null, "ModelName", model, "BeginTime", "2000-01-01", "EndTime", "2099-12-31");
			string result = "";
			// Only rows whose package cell is SOP8 are read; the first number after it is the
			// current quantity and the second is skipped. A single row on 甲架 with 10 pieces yields
			// "10|调库u|甲架;", and rows are appended in page order.
			foreach (Match m in Regex.Matches(html, "<td>SOP8</td><td>(\\d+)</td><td>\\d+</td><td>([^<]*)</td><td>([^<]*)</td>")) result += m.Groups[1].Value + "|" + m.Groups[2].Value + "|" + m.Groups[3].Value + ";";
			return result;
		}

		[Fact]
		public void AnotherBranchFindsTheStockInItsTreeAndListAndAppliesWithinTheAvailableQuantity()
		{
			// Ten pieces are entered, which sets the upper bound for the quantity checks below.
			string stock = HandIn("MA" + u, "10");
			// A position name containing & checks that the tree HTML-encodes node text, asserted
			// below as R&amp;D架.
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__Storeroom_PositionAdd.aspx", "SaveInfo", "DDL_Storeroom", house, "PositionName", "R&D架", "Remark", "");
			Browser branch = Branch();
			// The default page only frames the tree; the tree itself is fetched separately below.
			Assert.Contains("src=\"MoveWare_Filiale_Tree.aspx\"", branch.Get(M + "MoveWare_Filiale_Default.aspx"));
			string tree = branch.Get(M + "MoveWare_Filiale_Tree.aspx");
			Assert.Contains("PublicTree_Click(this, '100000', true)\">总公司</a>", tree);
			// Storeroom nodes carry a negative ID, e.g. storeroom 7 becomes '-7', while position
			// nodes carry the position ID unchanged, so the two kinds never share a node ID.
			Assert.Contains("PublicTree_Click(this, '-" + house + "', true)\">调库" + u + " [库房]</a>", tree);
			Assert.Contains("PublicTree_Click(this, '" + other + "', true)\">乙架</a>", tree);
			Assert.Contains("', true)\">R&amp;D架</a>", tree);
			// The requesting branch does not see its own company in the tree of companies it can
			// ask for stock.
			Assert.DoesNotContain("调货分公司" + u, tree);
			string list = M + "MoveWare_Filiale_List.aspx";
			// The model filter is given in lower case and the package filter as the prefix SOP,
			// and both still match MA+u and SOP8.
			Assert.Contains("value=\"" + stock + "\" /></td><td>总公司</td><td>MA" + u + "</td><td>ST</td><td>B" + u + "</td><td>SOP8</td><td>10</td><td>调库" + u + "</td><td>甲架</td><td>2.0000</td>",
				branch.Post(list, null, "NodeID", "-" + house, "ModelName", "ma" + u, "ManufacturerName", "", "EnvelopName", "SOP", "BatchName", ""));
			// Selecting the 乙架 node hides stock lying on 甲架.
			Assert.DoesNotContain("MA" + u, branch.Post(list, null, "NodeID", other, "ModelName", "ma" + u));
			// The head office's own account does not find its own stock in this list.
			Assert.DoesNotContain("MA" + u, site.Admin.Post(list, null, "NodeID", "0", "ModelName", "ma" + u));
			string look = M + "MoveWare_Filiale_Look.aspx?SelectStoreroomIDs=" + stock;
			// The request field starts at 0 next to the available quantity 10.
			Assert.Contains("<td>10</td><td>调库" + u + "</td><td>甲架</td><td><input name=\"StoreroomID_" + stock + "\" value=\"0\"", branch.Get(look));
			// Both 0 and an empty value are reported as empty, while -1 gets the separate
			// must-be-positive message.
			Assert.Contains("请求的调货数不能为空！", branch.Post(look, "SubmitInfo", "Remark", "", "StoreroomID_" + stock, "0"));
			Assert.Contains("请求的调货数不能为空！", branch.Post(look, "SubmitInfo", "Remark", "", "StoreroomID_" + stock, ""));
			Assert.Contains("alert('请求的调货数必须大于0！')", branch.Post(look, "SubmitInfo", "Remark", "", "StoreroomID_" + stock, "-1"));
			// 11 exceeds the 10 available and is refused.
			Assert.Contains("alert('请求的调货数超过了库存的可用数量！')", branch.Post(look, "SubmitInfo", "Remark", "", "StoreroomID_" + stock, "11"));
			// None of the refused submissions stored an application line.
			Assert.Equal("0", Sql("SELECT COUNT(*) FROM MoveWareApplyInventory WHERE StoreroomID=" + stock));
			string apply = Apply(branch, stock, "10");
			// Shared prefix of the application row; the cell after it differs by viewer and state.
			string row = "MoveWareApplyFilialeID=" + apply + "', 900, 600\\)\">DH\\d+</a></td><td>调货分公司" + u + "</td><td>总公司</td><td>调货员" + u + "</td><td>[0-9: -]+</td><td>要货" + u + "</td><td>";
			// The branch sees itself as the requesting side and the head office sees itself as the
			// supplying side of the same application.
			Assert.Matches(row + "主调方</td>", branch.Get(M + "MoveWare_Filiale_Examine.aspx"));
			Assert.Matches(row + "被调方</td>", site.Admin.Get(M + "MoveWare_Filiale_Examine.aspx"));
			// A new application is unapproved by both sides and still in progress.
			Assert.Matches(row + "未审批</td><td>未审批</td><td>审批中</td>", branch.Get(M + "MoveWare_Filiale_HistoryList.aspx"));
		}

		[Fact]
		public void WhenBothSidesApproveTheStockMovesToTheAskingBranch()
		{
			string stock = HandIn("MB" + u, "10");
			Browser branch = Branch();
			string apply = Apply(branch, stock, "4");
			// Opened by the head office before anyone approves; it is reused later to try a second
			// approval.
			string look = site.Admin.Get(M + "MoveWare_Filiale_ExamineLook.aspx?MoveWareApplyFilialeID=" + apply);
			Assert.Contains("主调方公司还未审批当前申请", look);
			Assert.Contains("<td>MB" + u + "</td><td>ST</td><td>B" + u + "</td><td>SOP8</td><td>4</td><td>10</td>", look);
			// The supplying side approves first and adds a fee of 12.5 in the test currency.
			Assert.Contains(Closed, Examine(site.Admin, apply, null, "1", "Money", "12.5", "MoneyType", money, "MoneyRemark", "运费" + u));
			// One approval moves nothing: the head office still has 10 on 甲架.
			Assert.Equal("10|调库" + u + "|甲架;", Stock(site.Admin, "MB" + u));
			string html = branch.Get(M + "MoveWare_Filiale_ExamineLook.aspx?MoveWareApplyFilialeID=" + apply);
			Assert.Contains("<font color=red>同意</font> 该调货申请.<br>该调货共需要其他费用为: 12.5000 调币" + u + " 描述:运费" + u + "<br>描述:意见1" + u, html);
			// After the supplying side has decided, the branch's page no longer offers the fee
			// field.
			Assert.DoesNotContain("name=\"Money\"", html);
			Assert.Contains(Closed, Examine(branch, apply, null, "1"));
			// The second approval completes the move: 10 - 4 leaves 6 at the head office and 4
			// arrive at the branch's default position.
			Assert.Equal("6|调库" + u + "|甲架;", Stock(site.Admin, "MB" + u));
			Assert.Equal("4|分库" + u + "|分位" + u + ";", Stock(branch, "MB" + u));
			// The outgoing stock's history records -4 under the transfer's DH number.
			Assert.Matches("<td>调货出库</td><td>DH\\d+</td><td>-4</td><td>要货" + u + "</td>", site.Admin.Get("Aspx/Storeroom/Storeroom_ListInfo_Look.aspx?StoreroomID=" + stock));
			// Head office rows have FilialeID 1, so the newest row of any other company is the one
			// the branch received.
			string received = Sql("SELECT MAX(StoreroomID) FROM Storeroom WHERE FilialeID<>1");
			html = branch.Get("Aspx/Storeroom/Storeroom_ListInfo_Look.aspx?StoreroomID=" + received);
			Assert.Contains("<td id=\"InStoreroomType\">调货入库</td>", html);
			Assert.Matches("<td>调货入库</td><td>DH\\d+</td><td>4</td>", html);
			// Both sides approved and the application is marked as moved.
			Assert.Matches("MoveWareApplyFilialeID=" + apply + "'.*?<td>同意</td><td>同意</td><td>已调货</td>", site.Admin.Get(M + "MoveWare_Filiale_HistoryList.aspx"));
			Assert.DoesNotContain("MoveWareApplyFilialeID=" + apply + "'", branch.Get(M + "MoveWare_Filiale_Examine.aspx"));
			// A repeat approval from the page opened before the first approval is refused, and the
			// stock stays at 6.
			Assert.Contains("该调货申请已经审批过或者已经中止！", Examine(site.Admin, apply, look, "1", "Money", "0", "MoneyType", money, "MoneyRemark", ""));
			Assert.Equal("6|调库" + u + "|甲架;", Stock(site.Admin, "MB" + u));
		}

		[Fact]
		public void ARefusalByEitherSideOrAShortStockMovesNothing()
		{
			string stock = HandIn("MC" + u, "10");
			Browser branch = Branch();
			// Four applications for 3, 3, 8 and 5 pieces: each fits the 10 available on its own,
			// though together they ask for 19.
			string first = Apply(branch, stock, "3"), second = Apply(branch, stock, "3"), third = Apply(branch, stock, "8"), fourth = Apply(branch, stock, "5");
			string look = M + "MoveWare_Filiale_ExamineLook.aspx?MoveWareApplyFilialeID=";
			// Pages opened before any decision, used to submit late decisions after the other side
			// has refused.
			string firstLook = branch.Get(look + first), secondLook = site.Admin.Get(look + second);
			// A refusal by the supplying side stops the application at once, without the branch
			// deciding.
			Assert.Contains(Closed, Examine(site.Admin, first, null, "0", "Money", "0", "MoneyType", money, "MoneyRemark", ""));
			Assert.Contains("因为被调公司拒绝，该调货已经被中止", branch.Get(look + first));
			Assert.DoesNotContain("MoveWareApplyFilialeID=" + first + "'", branch.Get(M + "MoveWare_Filiale_Examine.aspx"));
			// The branch's later approval of the stopped application is refused.
			Assert.Contains("该调货申请已经审批过或者已经中止！", Examine(branch, first, firstLook, "1"));
			// A refusal by the requesting side also stops it, and the head office can no longer
			// approve it.
			Assert.Contains(Closed, Examine(branch, second, null, "0"));
			Assert.Contains("该调货申请已经审批过或者已经中止！", Examine(site.Admin, second, secondLook, "1", "Money", "0", "MoneyType", money, "MoneyRemark", ""));
			// No refusal moved any stock: 10 stay at the head office and the branch has none.
			Assert.Equal("10|调库" + u + "|甲架;", Stock(site.Admin, "MC" + u));
			Assert.Equal("", Stock(branch, "MC" + u));
			Assert.Matches("MoveWareApplyFilialeID=" + first + "'.*?<td>未审批</td><td>拒绝</td><td>已中止</td>", branch.Get(M + "MoveWare_Filiale_HistoryList.aspx"));
			Assert.Matches("MoveWareApplyFilialeID=" + second + "'.*?<td>拒绝</td><td>未审批</td><td>已中止</td>", site.Admin.Get(M + "MoveWare_Filiale_HistoryList.aspx"));
			Assert.Contains(Closed, Examine(branch, third, null, "1"));
			Assert.Contains(Closed, Examine(branch, fourth, null, "1"));
			// An empty fee is accepted, and the fourth application moves 5, leaving 10 - 5 = 5.
			Assert.Contains(Closed, Examine(site.Admin, fourth, null, "1", "Money", "", "MoneyType", money, "MoneyRemark", ""));
			// A non-numeric fee is refused before the quantity is checked.
			Assert.Contains("alert('其他费用必须是数字！')", Examine(site.Admin, third, null, "1", "Money", "十元", "MoneyType", money, "MoneyRemark", ""));
			// The quantity is checked again at the final approval: the third application's 8 now
			// exceeds the 5 left.
			Assert.Contains("alert('调货的数量超过了库存的可用数量！')", Examine(site.Admin, third, null, "1", "Money", "0", "MoneyType", money, "MoneyRemark", ""));
			Assert.Equal("5|调库" + u + "|甲架;", Stock(site.Admin, "MC" + u));
			Assert.Equal("5|分库" + u + "|分位" + u + ";", Stock(branch, "MC" + u));
			// The refused approval leaves the third application approved by the branch only and
			// still in progress.
			Assert.Matches("MoveWareApplyFilialeID=" + third + "'.*?<td>同意</td><td>未审批</td><td>审批中</td>", branch.Get(M + "MoveWare_Filiale_HistoryList.aspx"));
		}

		[Fact]
		public void APartialMoveSplitsTheStockRowAndAWholeMoveChangesItsPosition()
		{
			string stock = HandIn("MD" + u, "10");
			// The storeroom search links each stock row to its move dialog.
			Assert.Contains("OpenDialog('MoveWare_Storeroom_Move.aspx?StoreroomID=" + stock + "', 600, 400)\">MD" + u + "</a>",
				site.Admin.Post(M + "MoveWare_Storeroom_Default.aspx", null, "DropDownList_Storeroom", house, "ModelName", "md" + u, "BatchName", "", "BeginTime", "2000-01-01", "EndTime", "2099-12-31"));
			string move = M + "MoveWare_Storeroom_Move.aspx?StoreroomID=" + stock;
			string html = site.Admin.Get(move);
			Assert.Contains("<td id=\"OldPosition\">调库" + u + " - 甲架</td>", html);
			Assert.Contains("<td id=\"NowNumber\">10</td>", html);
			// The target list offers the other position of the same storeroom but not the current
			// one.
			Assert.Contains("<option value=\"" + other + "\">调库" + u + " - 乙架</option>", html);
			Assert.DoesNotContain("<option value=\"" + position + "\"", html);
			// Moving 11 of 10 is refused.
			Assert.Contains("alert('移动的数量必须大于0，并且不能超过库存的可用数量！')", site.Admin.Post(move, "SubmitSave", "DropDownList_Room", other, "NewNumber", "11"));
			Assert.Contains(Closed, site.Admin.Post(move, "SubmitSave", "DropDownList_Room", other, "NewNumber", "3"));
			// Moving 3 of 10 splits the row: a new row of 3 on 乙架 and 7 left on 甲架.
			Assert.Equal("3|调库" + u + "|乙架;7|调库" + u + "|甲架;", Stock(site.Admin, "MD" + u));
			// The new row is the head office's highest stock ID.
			string split = Sql("SELECT MAX(StoreroomID) FROM Storeroom WHERE FilialeID=1");
			// The source row logs -3 with both locations, and the new row logs +3.
			Assert.Contains("<td>库房移位</td><td>&nbsp;</td><td>-3</td><td>调库" + u + " - 甲架 → 调库" + u + " - 乙架</td>", site.Admin.Get("Aspx/Storeroom/Storeroom_ListInfo_Look.aspx?StoreroomID=" + stock));
			Assert.Contains("<td>库房移位</td><td>&nbsp;</td><td>3</td>", site.Admin.Get("Aspx/Storeroom/Storeroom_ListInfo_Look.aspx?StoreroomID=" + split));
			// Moving the whole split row back to 甲架 changes its position instead of merging it,
			// leaving two rows of 3 and 7 on 甲架.
			Assert.Contains(Closed, site.Admin.Post(M + "MoveWare_Storeroom_Move.aspx?StoreroomID=" + split, "SubmitSave", "DropDownList_Room", position, "NewNumber", "3"));
			Assert.Equal("3|调库" + u + "|甲架;7|调库" + u + "|甲架;", Stock(site.Admin, "MD" + u));
			html = site.Admin.Get(M + "MoveWare_Storeroom_History.aspx");
			// The move history lists both moves, each with its source, target, quantity and
			// operator.
			Assert.Contains("<td>MD" + u + "</td><td>ST</td><td>B" + u + "</td><td>SOP8</td><td>调库" + u + " - 乙架</td><td>调库" + u + " - 甲架</td><td>3</td><td>系统管理员</td>", html);
			Assert.Contains("<td>MD" + u + "</td><td>ST</td><td>B" + u + "</td><td>SOP8</td><td>调库" + u + " - 甲架</td><td>调库" + u + " - 乙架</td><td>3</td><td>系统管理员</td>", html);
		}
	}
}
