/*
 * Exercises the basic-parameter settings pages. Most tests add an item through its dialog, check
 * the duplicate-name alert, and find the item in its list, reading its ID with IdOf. They then
 * edit the item and often delete it, asserting after each post that the dialog closed. Rows needed
 * for paging are inserted straight into the database with recursive CTEs. Names carry the suffix u
 * so other tests never collide. The switch test clears every switch at its end, and the backup
 * test writes into a temporary folder that it removes in finally.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 设置帮助：基本参数的框架和树、型号、批号、封装、货币、单据编号、库房和存放位置、合同模板、审批开关、数据备份
	/// </summary>
	[Collection("Site")]
	public class SetHelpTests
	{
		const string S = "Aspx/SetHelp/";
		const string Closed = "window.returnValue='true';window.close();";
		readonly SiteFixture site;
		readonly string u = DateTime.Now.Ticks.ToString().Substring(10);
		public SetHelpTests(SiteFixture site) { this.site = site; }

		/// <summary>
		/// 列表中名称为 name 的行里 idName 的值
		/// </summary>
		static string IdOf(string html, string name, string idName)
		{
			// Singleline lets .*? cross line breaks, and laziness stops it at the first idName=
			// after the name cell, so the ID comes from that row. The name is escaped; idName is
			// not. Example: for <td>库X</td> followed later by StoreroomHouseID=7, it returns 7.
			Match m = Regex.Match(html, "<td>" + Regex.Escape(name) + "</td>.*?" + idName + "=(\\d+)", RegexOptions.Singleline);
			Assert.True(m.Success, name + " not listed");
			return m.Groups[1].Value;
		}

		[Fact]
		public void MenuOpensTheFrameWhoseTreeLeadsToEverySettingList()
		{
			string html = site.Admin.Get("Aspx/Default_DesktopAmity.aspx");
			Assert.Contains("'Set_Help/BasicParameterSet_Default.aspx')\">基本参数</a>", html);
			Assert.Contains("'Set_Help/Switch_Set.aspx')\">软件开关</a>", html);
			Assert.Contains("'SetHelp/DataBackup.aspx')\">数据备份</a>", html);
			Assert.Contains("src=\"BasicParameterSet_Tree.aspx\"", site.Admin.Get("Aspx/Set_Help/BasicParameterSet_Default.aspx"));
			html = site.Admin.Get("Aspx/Set_Help/BasicParameterSet_Tree.aspx");
			Assert.Contains("'../SetHelp/BasicParameterSet__' + strValue + '.aspx'", html);
			// Each leaf passes its page key to PublicTree_Click. There must be exactly seven, and
			// each key is joined into BasicParameterSet__{key}.aspx the same way the tree script
			// does.
			MatchCollection leaves = Regex.Matches(html, "PublicTree_Click\\(this, '(\\w+)', true\\)\">([^<]+)</a>");
			Assert.Equal(7, leaves.Count);
			foreach (Match leaf in leaves)
				Assert.Contains("当前页: 总公司 >> 设置帮助", site.Admin.Get(S + "BasicParameterSet__" + leaf.Groups[1].Value + ".aspx"));
		}

		[Fact]
		public void ModelsAreAddedModifiedSearchedAndPagedAndANameIsTakenOnce()
		{
			string dlg = S + "BasicParameterSet__Model_ModifyAndAddNew.aspx?ModelID=";
			// A model is saved together with its manufacturer.
			Assert.Contains(Closed, site.Admin.Post(dlg + "-1", "AddInfo", "ModelName", "M" + u, "ModelRemark", "稳压", "ManuFacturerName", "TI" + u, "ManuFactureRemark", "德州"));
			// A second add with the same model name is refused even with another manufacturer.
			Assert.Contains("该型号已经存在！", site.Admin.Post(dlg + "-1", "AddInfo", "ModelName", "M" + u, "ModelRemark", "", "ManuFacturerName", "ST", "ManuFactureRemark", ""));
			string html = site.Admin.Post(S + "BasicParameterSet__Model.aspx", null, "ModelKey", "M" + u, "ManuFacturerKey", "TI" + u);
			Assert.Contains("<td>M" + u + "</td><td>稳压</td><td>TI" + u + "</td><td>德州</td>", html);
			string id = IdOf(html, "M" + u, "ModelID");
			html = site.Admin.Get(dlg + id);
			Assert.Contains("value=\"TI" + u + "\"", html);
			// An existing model's dialog offers modify but not add.
			Assert.DoesNotContain("id=\"AddInfo\"", html);
			Assert.Contains(Closed, site.Admin.Post(dlg + id, "ModifyInfo", "ModelName", "M" + u, "ModelRemark", "新", "ManuFacturerName", "NS" + u, "ManuFactureRemark", "国半"));
			html = site.Admin.Post(S + "BasicParameterSet__Model.aspx", null, "ModelKey", "", "ManuFacturerKey", "NS" + u);
			Assert.Contains("<td>M" + u + "</td><td>新</td><td>NS" + u + "</td><td>国半</td>", html);
			// Adds 45 models, P+u-01 to P+u-45; zero padding keeps every name the same width.
			site.Sql("WITH RECURSIVE c(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM c WHERE i<45) INSERT INTO Model (ModelName, ManufacturerName) SELECT 'P" + u + "-'||printf('%02d',i), '' FROM c;");
			html = site.Admin.Post(S + "BasicParameterSet__Model.aspx", null, "ModelKey", "P" + u, "ManuFacturerKey", "", "_RequestPage", "3");
			// 45 rows over 3 pages with 5 on the last means 20 per page, so page 3 holds -41 to
			// -45.
			Assert.Contains("共 3 页，当前第 3 页", html);
			Assert.Equal(5, Regex.Matches(html, "<td>P" + u + "-4[1-5]</td>").Count);
		}

		[Theory]
		[InlineData("Batch", "批号")]
		[InlineData("Envelop", "封装")]
		public void BatchesAndEnvelopsAreAddedModifiedAndDeleted(string key, string name)
		{
			// key builds the page, field and ID names alike. For example, Batch gives
			// BasicParameterSet__Batch_ModifyAndAddNew.aspx?BatchID= and the fields BatchName and
			// BatchRemark.
			string dlg = S + "BasicParameterSet__" + key + "_ModifyAndAddNew.aspx?" + key + "ID=";
			Assert.Contains(Closed, site.Admin.Post(dlg + "-1", "AddInfo", key + "Name", key + u, key + "Remark", "备注" + u));
			Assert.Contains("该" + name + "已经存在！", site.Admin.Post(dlg + "-1", "AddInfo", key + "Name", key + u, key + "Remark", ""));
			string html = site.Admin.Post(S + "BasicParameterSet__" + key + ".aspx", null, key + "Key", key + u);
			Assert.Contains("<td>" + key + u + "</td><td>备注" + u + "</td>", html);
			string id = IdOf(html, key + u, key + "ID");
			html = site.Admin.Get(dlg + id);
			Assert.Contains("value=\"" + key + u + "\"", html);
			Assert.Contains(">备注" + u + "</textarea>", html);
			Assert.Contains(Closed, site.Admin.Post(dlg + id, "ModifyInfo", key + "Name", key + u + "X", key + "Remark", "改"));
			// The renamed item still matches the old key, which is its prefix.
			Assert.Contains("<td>" + key + u + "X</td><td>改</td>", site.Admin.Post(S + "BasicParameterSet__" + key + ".aspx", null, key + "Key", key + u));
			Assert.Contains(Closed, site.Admin.Post(dlg + id, "DelInfo", key + "Name", key + u + "X", key + "Remark", "改"));
			Assert.DoesNotContain("<td>" + key + u, site.Admin.Post(S + "BasicParameterSet__" + key + ".aspx", null, key + "Key", key + u));
		}

		[Fact]
		public void MoneyTypesKeepTheirRateAndAreDeleted()
		{
			string dlg = S + "BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=";
			// The rate 0.14 is shown back exactly as entered.
			Assert.Contains(Closed, site.Admin.Post(dlg + "-1", "AddInfo", "MoneyTypeName", "币" + u, "ForDollar", "0.14", "MoneyTypeRemark", "人民币"));
			Assert.Contains("该货币已经存在！", site.Admin.Post(dlg + "-1", "AddInfo", "MoneyTypeName", "币" + u, "ForDollar", "1", "MoneyTypeRemark", ""));
			string html = site.Admin.Get(S + "BasicParameterSet__MoneyType.aspx");
			Assert.Contains("<td>币" + u + "</td><td>0.14</td><td>人民币</td>", html);
			string id = IdOf(html, "币" + u, "MoneyTypeID");
			Assert.Contains("value=\"0.14\"", site.Admin.Get(dlg + id));
			Assert.Contains(Closed, site.Admin.Post(dlg + id, "ModifyInfo", "MoneyTypeName", "币" + u, "ForDollar", "7.25", "MoneyTypeRemark", "美元"));
			Assert.Contains("<td>币" + u + "</td><td>7.25</td><td>美元</td>", site.Admin.Get(S + "BasicParameterSet__MoneyType.aspx"));
			Assert.Contains(Closed, site.Admin.Post(dlg + id, "DelInfo", "MoneyTypeName", "币" + u, "ForDollar", "7.25", "MoneyTypeRemark", ""));
			Assert.DoesNotContain("币" + u, site.Admin.Get(S + "BasicParameterSet__MoneyType.aspx"));
		}

		[Fact]
		public void BillCodeTypesListAndSaveTheirCode()
		{
			// Saving returns the list showing the new code alongside the other bill types, such as
			// 销售单.
			string html = site.Admin.Post(S + "BasicParameterSet__BillCodeType.aspx", "SaveInfo", "BillCodeTypeNameObj", "报价单", "CodeValueObj", "Q" + u);
			Assert.Contains("<td>报价单</td><td>Q" + u + "</td>", html);
			Assert.Contains("<td>销售单</td>", html);
		}

		[Fact]
		public void StoreroomsAndPositionsAreAddedModifiedAndDeletedOnlyWhenEmpty()
		{
			string list = S + "BasicParameterSet__Storeroom.aspx";
			Assert.Contains(Closed, site.Admin.Post(S + "BasicParameterSet__Storeroom_ModifyAndAddNew.aspx", "SaveInfo", "StoreroomName", "库" + u, "StoreroomAddress", "北京"));
			Assert.Contains("该库房已经存在！", site.Admin.Post(S + "BasicParameterSet__Storeroom_ModifyAndAddNew.aspx", "SaveInfo", "StoreroomName", "库" + u, "StoreroomAddress", ""));
			string house = IdOf(site.Admin.Get(list), "库" + u, "StoreroomHouseID");
			string add = S + "BasicParameterSet__Storeroom_PositionAdd.aspx";
			Assert.Contains("<option value=\"" + house + "\">库" + u + "</option>", site.Admin.Get(add));
			Assert.Contains(Closed, site.Admin.Post(add, "SaveInfo", "DDL_Storeroom", house, "PositionName", "A架", "Remark", "一层"));
			// A position name has to be unique only within its storeroom.
			Assert.Contains("该库房中已经有这个存放位置！", site.Admin.Post(add, "SaveInfo", "DDL_Storeroom", house, "PositionName", "A架", "Remark", ""));
			string html = site.Admin.Get(list);
			Assert.Contains("<td>库" + u + "</td><td>北京</td><td>A架</td><td>一层</td>", html);
			string position = IdOf(html, "库" + u, "StoreroomPositionID");
			string room = S + "BasicParameterSet__Storeroom_ModifyStoreroom.aspx?StoreroomHouseID=" + house;
			// A storeroom cannot be deleted while it holds a position, so the position is deleted
			// first below.
			Assert.Contains("该库房中还有存放位置，请先删除存放位置！", site.Admin.Post(room, "DelInfo"));
			Assert.Contains(Closed, site.Admin.Post(room, "SaveInfo", "StoreroomName", "库" + u + "X", "StoreroomAddress", "上海"));
			string pos = S + "BasicParameterSet__Storeroom_ModifyPosition.aspx?StoreroomPositionID=" + position;
			Assert.Contains("value=\"A架\"", site.Admin.Get(pos));
			Assert.Contains(Closed, site.Admin.Post(pos, "SaveInfo", "PositionName", "B架", "Remark", "二层"));
			Assert.Contains("<td>库" + u + "X</td><td>上海</td><td>B架</td><td>二层</td>", site.Admin.Get(list));
			Assert.Contains(Closed, site.Admin.Post(pos, "DelInfo"));
			Assert.Contains(Closed, site.Admin.Post(room, "DelInfo"));
			Assert.DoesNotContain("库" + u, site.Admin.Get(list));
		}

		[Fact]
		public void ContractsAreAddedModifiedAndDeleted()
		{
			string list = S + "BasicParameterSet__Contract.aspx";
			// The title is posted with spaces around it, yet IdOf finds it without them, so it is
			// stored trimmed.
			Assert.Contains(Closed, site.Admin.Post(S + "BasicParameterSet__ContractAddNew.aspx", "ADDNew", "ContractTitle", " 合同" + u + " ", "ContractMemo", "甲方乙方"));
			string id = IdOf(site.Admin.Get(list), "合同" + u, "ContractID");
			string set = S + "BasicParameterSet__ContractSet.aspx?ContractID=" + id;
			Assert.Contains(">甲方乙方</textarea>", site.Admin.Get(set));
			Assert.Contains(Closed, site.Admin.Post(set, "ADDNew", "ContractTitle", "合同" + u + "X", "ContractMemo", "新条款"));
			Assert.Contains(">新条款</textarea>", site.Admin.Get(set));
			Assert.Contains("<td>合同" + u + "X</td>", site.Admin.Get(list));
			// Button1 deletes the contract.
			Assert.Contains(Closed, site.Admin.Post(set, "Button1"));
			Assert.DoesNotContain("合同" + u, site.Admin.Get(list));
		}

		[Fact]
		public void ApprovalSwitchesAreSavedAndReadBack()
		{
			string page = "Aspx/Set_Help/Switch_Set.aspx";
			// Only the buy switch is sent, so on a fresh load sell reads unchecked while buy stays
			// checked.
			string html = site.Admin.Post(page, "SaveInfo", "Switch_IfExamineBuy", "on");
			Assert.Contains("id=\"Switch_IfExamineBuy\" type=\"checkbox\" checked=\"checked\"", html);
			Assert.Contains("id=\"Switch_IfExamineSell\" type=\"checkbox\" />", site.Admin.Get(page));
			Assert.Contains("id=\"Switch_IfExamineBuy\" type=\"checkbox\" checked=\"checked\"", site.Admin.Get(page));
			// A save with no checkbox field clears every switch.
			site.Admin.Post(page, "SaveInfo");
			Assert.DoesNotContain("checked", site.Admin.Get(page));
		}

		[Fact]
		public void DataBackupCopiesTheDatabaseAndListsTheBackup()
		{
			string folder = Path.Combine(Path.GetTempPath(), "valvidex-backup-" + u);
			Directory.CreateDirectory(folder);
			try
			{
				string file = Path.Combine(folder, "copy.db");
				string html = site.Admin.Post("Aspx/SetHelp/DataBackup.aspx", "BackUp", "FilePath", file);
				Assert.Contains("<td>" + file + "</td>", html);
				// A SQLite database file begins with the header text SQLite format 3.
				Assert.StartsWith("SQLite format 3", File.ReadAllText(file));
				// Given a folder, the site writes VALVIDEX_ plus 14 digits inside it, making two
				// files. The pattern joins the path with /, so it expects Unix paths.
				html = site.Admin.Post("Aspx/SetHelp/DataBackup.aspx", "BackUp", "FilePath", folder);
				Assert.Equal(2, Directory.GetFiles(folder).Length);
				Assert.Matches("<td>" + Regex.Escape(folder) + "/VALVIDEX_\\d{14}\\.db</td>", html);
				// 25 older rows push entries onto a second grid page.
				site.Sql("WITH RECURSIVE c(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM c WHERE i<25) INSERT INTO DataBackup (FilePath, OpEmployeeID, CreateTime) SELECT '/old/" + u + "-'||i, 1, '2024-01-01 00:00:00' FROM c;");
				// GridView_List with argument Page$2 is the postback the grid sends for its second
				// page.
				html = site.Admin.Post("Aspx/SetHelp/DataBackup.aspx", "GridView_List", "__EVENTARGUMENT", "Page$2");
				Assert.Contains("<td>/old/" + u + "-", html);
			}
			finally { Directory.Delete(folder, true); }
		}
	}
}
