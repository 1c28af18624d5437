/*
 * Tests the virtual stock module against the workbook described above. Import maps every column to
 * the Stock sheet's English headers, uploads the file, checks the paged preview and saves it. A
 * static flag means the 23 rows are imported only once, by whichever test needs them first. The
 * remaining tests query the list, view and edit one record, find a row in the all-price search,
 * and check that bad uploads are refused without leaving a preview behind.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 虚拟库存：按设置的列名导入 Excel 文件，分页列表、查看、修改，全部价格搜索中的虚拟库存。
	/// Data/DummyStoreroom.xls 的第一个工作表 Sheet1 用默认的中文列名，第二个工作表 Stock 用英文列名，有 VSA001 到 VSA023 共 23 行
	/// </summary>
	[Collection("Site")]
	public class DummyStoreroomTests
	{
		const string P = "Aspx/DummyStoreroom/";
		/// <summary>
		/// Static because xUnit builds a new instance for each test. It is set before the import
		/// runs, so later tests do not retry a failed import.
		/// </summary>
		static bool bImported;
		readonly SiteFixture site;

		public DummyStoreroomTests(SiteFixture site) { this.site = site; }

		static byte[] Xls()
		{
			// The workbook is read from a Data folder one level above the test binaries.
			return File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Data", "DummyStoreroom.xls"));
		}

		/// <summary>
		/// 设置列名对应到 Stock 工作表的英文列名，上传、预览并导入（每次运行一次）
		/// </summary>
		void Import()
		{
			if (bImported) return;
			bImported = true;
			// Adds the currency VSD, which the imported rows are later shown with.
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=-1", "AddInfo", "MoneyTypeName", "VSD", "ForDollar", "1", "MoneyTypeRemark", "");
			// The sheet name is sent padded as " Stock "; the settings page must then show
			// "Stock", so the spaces are stripped. The page answers by closing its dialog with
			// returnValue 'true'.
			string html = site.Admin.Post(P + "DummyStoreroom_BatcnInput_TableSet.aspx", "SaveInfo", "ModelName", "Part No", "ManufacturerName", "Mfr", "EnvelopName", "Pkg", "BatchName", "D/C", "Number", "Qty",
				"Price", "Unit Price", "Tax", "Tax", "MoneyTypeName", "Currency", "Time", "Date", "Company", "Supplier", "Tel", "Phone", "Fax", "Fax", "Remark", "Note", "TableName", " Stock ");
			Assert.Contains("window.returnValue='true';window.close();", html);
			html = site.Admin.Get(P + "DummyStoreroom_BatcnInput.aspx");
			Assert.Contains("<td id=\"ModelName\">Part No</td>", html);
			Assert.Contains("<td id=\"TableName\">Stock</td>", html);
			// A good upload redirects to the preview page.
			html = site.Admin.PostFile(P + "DummyStoreroom_BatcnInput.aspx", "UpXls", "XLSFile", "DummyStoreroom.xls", Xls());
			Assert.EndsWith("DummyStoreroom_BatcnInput_Two.aspx", site.Admin.LastUrl);
			// The preview counts all 23 rows but shows only the first page: VSA010 is there and
			// VSA011 is not, so the page holds 10 rows. WRONGSHEET, from the other sheet, must not
			// appear.
			Assert.Contains("共有23条记录", html);
			Assert.Contains("<td>VSA001</td><td>TI</td><td>SOP8</td><td>02+</td><td>100</td><td>1.2500</td><td>不含税</td><td>VSD</td><td>2024-05-01</td><td>远东电子1</td><td>0755-8001</td><td>0755-9001</td><td>备注1</td>", html);
			Assert.Contains("VSA010", html);
			Assert.DoesNotContain("VSA011", html);
			Assert.DoesNotContain("WRONGSHEET", html);
			// Saving posts the preview page back, and success is a script redirect to the list
			// page.
			html = site.Admin.PostPage(P + "DummyStoreroom_BatcnInput_Two.aspx", html, "SaveInfo");
			Assert.Contains("location.href='DummyStoreroom_Default.aspx'", html);
		}

		[Fact]
		public void MenuLeadsToPagesAndBatchInputImportsTheMappedColumns()
		{
			string html = site.Admin.Get("Aspx/Default_DesktopAmity.aspx");
			Assert.Contains("'DummyStoreroom/DummyStoreroom_Default.aspx')\">虚拟库存", html);
			Assert.Contains("'DummyStoreroom/DummyStoreroom_BatcnInput.aspx')\">批量上传", html);
			Import();
			// A null button posts the search form. The lowercase "vsa012" still finds VSA012. The
			// row appears even though its sheet date is 2024-05-12, so today's date bounds do not
			// filter on that date.
			html = site.Admin.Post(P + "DummyStoreroom_Default.aspx", null, "ModelName", "vsa012", "BatchName", "", "BeginTime", DateTime.Now.ToString("yyyy-MM-dd"), "EndTime", DateTime.Now.ToString("yyyy-MM-dd"));
			// The list orders columns differently from the preview (batch before package, currency
			// before tax) and ends with the importer's name.
			Assert.Contains("<td>VSA012</td><td>TI</td><td>04+</td><td>SOP8</td><td>1200</td><td>15.0000</td><td>VSD</td><td>含税</td><td>远东电子12</td><td>2024-05-12</td><td>系统管理员</td>", html);
		}

		[Fact]
		public void ListPagesOnTheServerAndARecordIsLookedAtAndEdited()
		{
			Import();
			// "VSA0" matches all 23 rows, and _RequestPage picks page 2. Page 2 holds VSA001 but
			// not VSA004, and its first detail link is VSA003. So the list runs newest first at 20
			// rows a page, leaving VSA003 to VSA001 on page 2.
			string html = site.Admin.Post(P + "DummyStoreroom_Default.aspx", null, "ModelName", "VSA0", "_RequestPage", "2");
			Assert.Contains("<span style=\"color:red\">23</span>", html);
			Assert.Contains("共 2 页，当前第 2 页", html);
			Assert.Contains("<td>VSA001</td>", html);
			Assert.DoesNotContain("<td>VSA004</td>", html);
			// Takes the first detail link's ID, which the assertions below expect to be VSA003.
			string id = Regex.Match(html, "DummyStoreroom_LookInfo.aspx\\?DummyStoreroomID=(\\d+)\">").Groups[1].Value;
			html = site.Admin.Get(P + "DummyStoreroom_LookInfo.aspx?DummyStoreroomID=" + id);
			Assert.Contains("<td id=\"Model\">VSA003</td>", html);
			Assert.Contains("<td id=\"Price\">3.7500</td>", html);
			Assert.Contains("<td id=\"Company\">远东电子3</td>", html);
			Assert.Contains("<td id=\"MoneyTypeName\">VSD</td>", html);
			// The price carries a thousands separator, and the edit form must echo it back
			// unchanged. The currency is chosen by ID, looked up by name.
			html = site.Admin.Post(P + "DummyStoreroom_SetInfo.aspx?DummyStoreroomID=" + id, "SaveInfo", "Model", "VSE003", "ManufacturerName", "ADI", "BatchName", "09+", "EnvelopName", "DIP8", "Number", "77",
				"Price", "1,234.5000", "MoneyType", site.Sql("SELECT MoneyTypeID FROM MoneyType WHERE MoneyTypeName='VSD'").ToString(), "Tax", "含税", "RemarkTime", "2024-06-01", "Company", "新公司", "Tel", "1", "Fax", "2", "Remark", "改过");
			Assert.Contains("window.returnValue='true';window.close();", html);
			html = site.Admin.Get(P + "DummyStoreroom_SetInfo.aspx?DummyStoreroomID=" + id);
			Assert.Contains("value=\"1,234.5000\"", html);
			html = site.Admin.Get(P + "DummyStoreroom_LookInfo.aspx?DummyStoreroomID=" + id);
			Assert.Contains("<td id=\"Model\">VSE003</td>", html);
			Assert.Contains("<td id=\"Number\">77</td>", html);
			Assert.Contains("<td id=\"Company\">新公司</td>", html);
		}

		[Fact]
		public void RecordsAppearInTheAllPriceSearchAsVirtualStock()
		{
			Import();
			// With the DummyStoreroom box ticked, matching rows come back labelled 虚拟库存.
			string html = site.Admin.Post("Aspx/Price/Price_SelectAllPrice.aspx", null, "ModelName", "vsa007", "BatchName", "", "DummyStoreroom", "on");
			Assert.Contains("<td>虚拟库存</td><td>VSA007</td><td>TI</td><td>08+</td><td>SOP8</td><td>8.7500</td><td>VSD</td><td>700</td><td>不含税</td><td>远东电子7</td><td>系统管理员</td>", html);
			// With only QuotePrice ticked, the same model is absent, so virtual stock rows appear
			// only under their own option.
			Assert.DoesNotContain("VSA007", site.Admin.Post("Aspx/Price/Price_SelectAllPrice.aspx", null, "ModelName", "vsa007", "BatchName", "", "QuotePrice", "on"));
		}

		[Fact]
		public void AFileThatIsNotXlsOrIsEmptyIsRefused()
		{
			// A .txt name carrying valid workbook bytes and a zero-byte .xls are both refused.
			// Each stays on the upload page, and the preview page then answers 错误的请求！, so no
			// pending upload is kept.
			foreach (string name in new string[] { "stock.txt", "empty.xls" })
			{
				string html = site.Admin.PostFile(P + "DummyStoreroom_BatcnInput.aspx", "UpXls", "XLSFile", name, name == "empty.xls" ? new byte[0] : Xls());
				Assert.Contains("alert('上传的文件不合法！')", html);
				Assert.EndsWith("DummyStoreroom_BatcnInput.aspx", site.Admin.LastUrl);
				Assert.Contains("错误的请求！", site.Admin.Get(P + "DummyStoreroom_BatcnInput_Two.aspx"));
			}
		}
	}
}
