/*
 * Keeps the branch's stock as one Storeroom row per received lot and location, and changes it
 * along four paths. Pending inbound bills become new rows or return quantity to an existing row.
 * Pending outbound bills first lock quantity on chosen rows (OutBillStoreroom, LockNumber), then
 * ship it by lowering NowNumber and LockNumber together. Manual and Excel intake add rows
 * directly, and approved profit-and-loss requests adjust NowNumber. Every NowNumber change made
 * here is written through _Log, and the multi-step writes run inside _DataAccess._Begin with
 * _Commit last. Bill lines are read through the UNION ALL views built from strInBillSource and
 * strOutBillSource, keyed by type or stock-up state plus source bill id.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using ExcelDataReader;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 库房管理：库存（Storeroom，每个存放位置上的一批货一行）、库存的变动（StoreroomLog）、待入库单的入库、待出库单的分配库存（OutBillStoreroom）和出库、
	/// 手工和 Excel 批量入库、库存损益申请（ProfitAndLossBill）和审批。可用数量为 NowNumber-LockNumber，分配给出库单的数量在出库前锁定（LockNumber）。
	/// 库存只在入库、出库、损益审批同意、分公司调货（_MoveWare）和库房移位时变动，每次变动记入 StoreroomLog。
	/// </summary>
	public class _Storeroom
	{
		#region 结构
		/// <summary>
		/// 入库的一行：来源单据的行 nInventoryID（销售退货时连同放回的库存 nStoreroomID），存放位置（-1 为放回 nStoreroomID）、存放人和说明
		/// </summary>
		public struct Struct_BillIn_Inventory
		{
			/// <summary>
			/// Source bill line id; with nStoreroomID it decides which line this entry belongs to
			/// in _BillInEvent.
			/// </summary>
			public int nInventoryID;
			/// <summary>
			/// Must equal the line's StoreroomID column, which is -1 for purchase lines, or the
			/// entry does not match.
			/// </summary>
			public int nStoreroomID;
			/// <summary>
			/// Stored as the new row's InStoreroomInfo, separate from the remark written to the
			/// log.
			/// </summary>
			public string strRemark;
			/// <summary>
			/// -1 together with a positive nStoreroomID returns the quantity to that row; any other
			/// value must be a position of the current branch.
			/// </summary>
			public int nStoreroomPositionID;
			public string strDepositary;
		}

		/// <summary>
		/// 损益申请的一行：库存、申请数量、损益类型和说明
		/// </summary>
		public struct Struct_ProfitAndLoss_Inventory
		{
			/// <summary>
			/// Must be above 0; the direction of the change comes from the type's Sign, not from
			/// this number.
			/// </summary>
			public int nApplyNumber;
			public int nProfitAndLossTypeID;
			public int nStoreroomID;
			public string strApplyRemark;
		}
		#endregion

		#region 单据的来源
		/// <summary>
		/// 待入库单（InBill）的行：每种来源单据一条 SELECT，列同第一条。InventoryID 是来源单据的行，StoreroomID 是货物放回的库存（不选择存放位置时），否则为 -1；
		/// TradeTypeID 是来源单据的交易方式，BuyEmployeeID、ExamineEmployeeID 记入库存。类型 10 采购单；销售退货单（类型 11）由销售管理加在这里
		/// </summary>
		static readonly string[] strInBillSource = new string[]
		{
			"SELECT 10 AS BillTypeID, i.BuyBillID AS SourceBillID, i.BuyBillInventoryID AS InventoryID, -1 AS StoreroomID, a.ModelID, a.BatchID, a.EnvelopID, a.Number, i.BuyPrice, i.AdvicePrice,"
				+ " b.MoneyTypeID, i.IsTax, i.Remark, b.TradeTypeID, b.OpEmployeeID AS BuyEmployeeID, p.ExamineEmployeeID FROM BuyBillInventory i JOIN BuyBill b ON b.BuyBillID=i.BuyBillID"
				+ " JOIN BuyApplyBillInventory a ON a.BuyApplyBillInventoryID=i.BuyApplyBillInventoryID JOIN BuyApplyBill p ON p.BuyApplyBillID=a.BuyApplyBillID",
			"SELECT 11, r.SellBackBillID, r.SellBackBillInventoryID, r.StoreroomID, i.ModelID, i.BatchID, i.EnvelopID, r.ReturnNumber, IFNULL(s.BuyPrice, 0), IFNULL(s.AdvicePrice, 0),"
				+ " IFNULL(s.MoneyTypeID, b.MoneyTypeID), i.IsTax, i.Remark, b.TradeTypeID, IFNULL(s.BuyEmployeeID, 0), k.ExamineEmployeeID FROM SellBackBillInventory r JOIN SellBackBill k ON k.SellBackBillID=r.SellBackBillID"
				+ " JOIN SellBillInventory i ON i.SellBillInventoryID=r.SellBillInventoryID JOIN SellBill b ON b.SellBillID=k.SellBillID LEFT JOIN Storeroom s ON s.StoreroomID=r.StoreroomID"
		};

		/// <summary>
		/// 待出库单（OutBill）的行：每种来源单据一条 SELECT，列同第一条。InventoryID 是来源单据的行；后面的列是来源单据的资料（每行相同）：
		/// 业务员、时间、发货周期、送货地址、运费和它的货币、交易方式、收款方式、备注。备货状态 21 采购退货单；销售单（20）由销售管理加在这里
		/// </summary>
		static readonly string[] strOutBillSource = new string[]
		{
			"SELECT 21 AS StockUpState, k.BuyBackBillID AS SourceBillID, r.BuyBackBillInventoryID AS InventoryID, a.ModelID, a.BatchID, a.EnvelopID, i.BuyPrice AS Price, b.MoneyTypeID,"
				+ " r.ReturnNumber AS Number, i.IsTax, i.Remark, k.OpEmployeeID AS SellEmployeeID, k.CreateTime AS SellTime, b.ConsignDay, IFNULL(c.Address, '') AS DeliverAddress,"
				+ " 0.0 AS Freight, b.MoneyTypeID AS FreightMoneyTypeID, b.TradeTypeID, '' AS GatheringType, k.ReturnInfo AS BillRemark FROM BuyBackBillInventory r"
				+ " JOIN BuyBackBill k ON k.BuyBackBillID=r.BuyBackBillID JOIN BuyBill b ON b.BuyBillID=k.BuyBillID JOIN BuyBillInventory i ON i.BuyBillInventoryID=r.BuyBillInventoryID"
				+ " JOIN BuyApplyBillInventory a ON a.BuyApplyBillInventoryID=i.BuyApplyBillInventoryID LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID",
			"SELECT 20, i.SellBillID, i.SellBillInventoryID, i.ModelID, i.BatchID, i.EnvelopID, i.Price, b.MoneyTypeID, i.Number, i.IsTax, i.Remark, b.OpEmployeeID, b.CreateTime,"
				+ " IFNULL(strftime('%Y-%m-%d', b.ConsignDay), ''), IFNULL(b.DeliverAddress, ''), b.Money_Freightage, b.MoneyTypeID, b.TradeTypeID, '', b.Remark FROM SellBillInventory i JOIN SellBill b ON b.SellBillID=i.SellBillID"
		};

		/// <summary>
		/// UNION ALL takes column names from the first SELECT, so each later SELECT in the array
		/// must give the same columns in the same order; the result is derived table x.
		/// </summary>
		static string strInBillLines { get { return " (" + string.Join(" UNION ALL ", strInBillSource) + ") x"; } }
		static string strOutBillLines { get { return " (" + string.Join(" UNION ALL ", strOutBillSource) + ") x"; } }
		#endregion

		#region 公共
		/// <summary>
		/// 型号、厂商、批号、封装的名称（strTable 是带 ModelID、BatchID、EnvelopID 的表）
		/// </summary>
		internal const string strModelColumns = " m.ModelName, IFNULL(m.ManufacturerName, '') AS ManufacturerName, IFNULL(t.BatchName, '') AS BatchName, IFNULL(v.EnvelopName, '') AS EnvelopName";
		/// <summary>
		/// Uses aliases m, t and v, the names strModelColumns reads, so both must be applied to the
		/// same table alias.
		/// </summary>
		internal static string _ModelJoin(string strTable)
		{
			return " LEFT JOIN Model m ON m.ModelID=" + strTable + ".ModelID LEFT JOIN Batch t ON t.BatchID=" + strTable + ".BatchID LEFT JOIN Envelop v ON v.EnvelopID=" + strTable + ".EnvelopID";
		}

		/// <summary>
		/// 库存 s 的库房和存放位置
		/// </summary>
		internal const string strPositionJoin = " LEFT JOIN StoreroomPosition p ON p.StoreroomPositionID=s.StoreroomPositionID LEFT JOIN StoreroomHouse h ON h.StoreroomHouseID=p.StoreroomHouseID";

		/// <summary>
		/// 库存的列（s 是 Storeroom）
		/// </summary>
		internal static readonly string strStoreroomColumns = "SELECT s.StoreroomID," + strModelColumns + ", s.Number, s.NowNumber, s.LockNumber, s.BuyPrice, s.AdvicePrice, IFNULL(mt.MoneyTypeName, '') AS MoneyTypeName,"
			+ " CASE WHEN s.IsTax THEN '是' ELSE '否' END AS Tax, IFNULL(h.HouseRoomName, '') AS HouseRoomName, IFNULL(p.PositionName, '') AS PositionName, IFNULL(s.Depositary, '') AS Depositary,"
			+ " s.InStoreroomType, IFNULL(s.InStoreroomInfo, '') AS InStoreroomInfo, s.CreateTime FROM Storeroom s LEFT JOIN MoneyType mt ON mt.MoneyTypeID=s.MoneyTypeID" + strPositionJoin + _ModelJoin("s");

		/// <summary>
		/// 存放位置是否属于当前分公司
		/// </summary>
		internal static bool _IsMyPosition(int nStoreroomPositionID)
		{
			// Counts positions whose house belongs to the current branch; nonexistent ids such as
			// 0 from an unfilled struct or -1 give false.
			return Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM StoreroomPosition p JOIN StoreroomHouse h ON h.StoreroomHouseID=p.StoreroomHouseID WHERE p.StoreroomPositionID=@p0 AND h.FilialeID=@p1",
				nStoreroomPositionID, _DataAccess._FilialeID)) > 0;
		}

		/// <summary>
		/// 记下库存的一次变动（当前员工、当前时间），nNumber 入为正、出为负
		/// </summary>
		internal static void _Log(int nStoreroomID, string strLogType, string strBillCode, int nNumber, string strRemark)
		{
			// Also stamps the current employee and time; callers pass a negative number for
			// outflows.
			_DataAccess._Execute("INSERT INTO StoreroomLog (StoreroomID, LogType, BillCode, Number, Remark, OpEmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
				nStoreroomID, strLogType, strBillCode, nNumber, strRemark, _DataAccess._EmployeeID, DateTime.Now);
		}

		/// <summary>
		/// 在当前分公司的存放位置上入库一批货（一行新的库存），记下变动
		/// </summary>
		static void _AddStoreroom(int nModelID, int nBatchID, int nEnvelopID, int nNumber, double dBuyPrice, double dAdvicePrice, int nMoneyTypeID, bool bIsTax, int nStoreroomPositionID,
			string strDepositary, string strInStoreroomType, object oBuyEmployeeID, object oExamineEmployeeID, string strInStoreroomInfo, string strBillCode, string strRemark)
		{
			// @p4 is used twice so Number (the original intake) and NowNumber start equal; the id
			// _Insert returns is then used for the log entry.
			int nStoreroomID = _DataAccess._Insert("INSERT INTO Storeroom (FilialeID, ModelID, BatchID, EnvelopID, Number, NowNumber, BuyPrice, AdvicePrice, MoneyTypeID, IsTax, StoreroomPositionID, Depositary,"
				+ " InStoreroomType, BuyEmployeeID, ExamineEmployeeID, InStoreroomEmployeeID, InStoreroomInfo, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16)",
				_DataAccess._FilialeID, nModelID, nBatchID, nEnvelopID, nNumber, dBuyPrice, dAdvicePrice, nMoneyTypeID, bIsTax, nStoreroomPositionID, strDepositary,
				strInStoreroomType, oBuyEmployeeID, oExamineEmployeeID, _DataAccess._EmployeeID, strInStoreroomInfo, DateTime.Now);
			_Log(nStoreroomID, strInStoreroomType, strBillCode, nNumber, strRemark);
		}
		#endregion

		#region 手工和批量入库
		/// <summary>
		/// .xls 文件中的表：列 TABLE_NAME；读不出时 strMessage 为原因，否则为 ""
		/// </summary>
		public DataTable _BatchInInfo_GetExcelTable(ref string strMessage, string strPath)
		{
			DataTable dtTable = new DataTable();
			dtTable.Columns.Add("TABLE_NAME");
			strMessage = "";
			try
			{
				using (FileStream thisStream = File.OpenRead(strPath))
				using (IExcelDataReader thisReader = ExcelReaderFactory.CreateBinaryReader(thisStream))
				{
					// The reader starts on the first sheet, so do-while records its name before
					// NextResult advances; on a read error the names gathered so far are returned
					// with the message.
					do dtTable.Rows.Add(thisReader.Name); while (thisReader.NextResult());
				}
			}
			catch (Exception ex)
			{
				strMessage = "不能读取该Excel文件：" + ex.Message;
			}
			return dtTable;
		}

		/// <summary>
		/// .xls 文件中表 strTableName 的数据：第一行是列名（空的或重复的列名为 F 加列号），其后每行一行（全空的行不算），
		/// 返回前 nRows 行（-1 为全部），nMaxRecordCount 是全部的行数；读不出时 strMessage 为原因，否则为 ""
		/// </summary>
		public DataTable _BatchInInfo_GetUpFile(ref string strMessage, string strPath, int nRows, string strTableName, out int nMaxRecordCount)
		{
			DataTable dtData = new DataTable();
			nMaxRecordCount = 0;
			strMessage = "";
			try
			{
				using (FileStream thisStream = File.OpenRead(strPath))
				using (IExcelDataReader thisReader = ExcelReaderFactory.CreateBinaryReader(thisStream))
				{
					// Skips sheets in order until the name matches exactly; running out ends with
					// a message and an empty table.
					while (thisReader.Name != strTableName)
					{
						if (!thisReader.NextResult())
						{
							strMessage = "Excel文件中没有表“" + strTableName + "”！";
							return dtData;
						}
					}
					while (thisReader.Read())
					{
						string[] strValues = new string[thisReader.FieldCount];
						// Each cell becomes trimmed text; null cells become "".
						for (int i = 0; i < strValues.Length; i++) strValues[i] = Convert.ToString(thisReader.GetValue(i)).Trim();
						if (dtData.Columns.Count == 0)
						{
							// The first row read is the header: blank or repeated names become F
							// plus the 1-based column, e.g. Model, '', Model → Model, F2, F3.
							for (int i = 0; i < strValues.Length; i++) dtData.Columns.Add(strValues[i] == "" || dtData.Columns.Contains(strValues[i]) ? "F" + (i + 1) : strValues[i]);
							continue;
						}
						// All-blank rows are neither stored nor counted.
						if (string.Join("", strValues) == "") continue;
						// With nRows 10 only ten data rows are stored but nMaxRecordCount still
						// counts all of them; -1 stores all, 0 stores none.
						if (nRows < 0 || nMaxRecordCount < nRows) dtData.Rows.Add(strValues);
						nMaxRecordCount++;
					}
				}
			}
			catch (Exception ex)
			{
				strMessage = "不能读取该Excel文件：" + ex.Message;
			}
			return dtData;
		}

		/// <summary>
		/// Excel 文件中的行入库（型号、厂商、批号、封装、货币类型是名称，没有的型号、批号、封装随即添加），见 _InInfo_AddNew
		/// </summary>
		public void _BatchInInfo_AddNew(ref string strMessage, int nPositionID, string strDepositary, string strInfoRemark, string strXml)
		{
			// Names mode: cells carry names to be resolved to ids; the last argument becomes the
			// log type.
			strMessage = _InInfo_AddNew(true, nPositionID, strDepositary, strInfoRemark, strXml, "批量入库");
		}

		/// <summary>
		/// 行项目输入表中的行入库（型号、批号、封装、货币类型是编号，含税为 "True"/"False"），见 _InInfo_AddNew
		/// </summary>
		public void _LittleInInfo_AddNew(out string strMessage, int nPositionID, string strDepositary, string strInfoRemark, string strXml)
		{
			// Id mode for the hand-entered grid.
			strMessage = _InInfo_AddNew(false, nPositionID, strDepositary, strInfoRemark, strXml, "手工入库");
		}

		/// <summary>
		/// &lt;批量上传得数据&gt; 中的每个 &lt;数据&gt; 在当前分公司的存放位置 nPositionID 上入库一行库存（描述记入库存的说明，strInfoRemark 记入变动）。
		/// 数量必须是正整数，价格是数（空为 0）；有一行不合格时都不入库，返回按编号（行号）列出的原因，否则返回 ""
		/// </summary>
		static string _InInfo_AddNew(bool bNames, int nPositionID, string strDepositary, string strInfoRemark, string strXml, string strInStoreroomType)
		{
			// The position is checked once for the whole batch before any parsing.
			if (!_IsMyPosition(nPositionID)) return "请选择存放位置！";
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver the parser fetches no external DTDs or entities.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(strXml);
			StringBuilder strError = new StringBuilder();
			_Public_RequestPage objRequest = new _Public_RequestPage();
			// Valid rows are written as they are reached, but _Commit runs only when no row
			// failed, keeping the all-or-nothing contract.
			using (_DataAccess._Begin())
			{
				foreach (XmlElement xmlRow in xmlDoc.DocumentElement.ChildNodes)
				{
					// The row label comes from the row's own number attribute, not its position in
					// the XML.
					string strRow = "第" + xmlRow.GetAttribute("编号") + "行";
					string strModel = xmlRow.GetAttribute("型号"), strMoneyType = xmlRow.GetAttribute("货币类型"), strTax = xmlRow.GetAttribute("是否含税");
					int nNumber;
					double dBuyPrice, dAdvicePrice;
					// In names mode the currency name is looked up and null means unknown; in id
					// mode the raw text passes through and only Convert.ToInt32 checks it later.
					object oMoneyTypeID = bNames ? _DataAccess._Scalar("SELECT MoneyTypeID FROM MoneyType WHERE MoneyTypeName=@p0", strMoneyType) : strMoneyType;
					// Only the first failing check is reported per row, and the loop continues so
					// the message lists every bad row. A quantity of '1,200' reads as 1200; 0, -3
					// or 2.5 are rejected.
					if (strModel == "") strError.Append(strRow + "：没有型号；");
					else if (!int.TryParse(xmlRow.GetAttribute("数量").Replace(",", ""), out nNumber) || nNumber <= 0) strError.Append(strRow + "：数量必须是大于0的整数；");
					else if (!_ToPrice(xmlRow.GetAttribute("进价"), out dBuyPrice) || !_ToPrice(xmlRow.GetAttribute("建议价"), out dAdvicePrice)) strError.Append(strRow + "：价格必须是数字；");
					else if (oMoneyTypeID == null) strError.Append(strRow + "：没有货币类型“" + strMoneyType + "”；");
					else
					{
						// In names mode _GetInputID turns the model (with manufacturer), batch and
						// envelop names into ids. Tax is true when the upper-cased text is one of
						// the listed words, e.g. 'yes' → 'YES' matches. Buyer and examiner are 0
						// and the bill code is empty, which keeps these intakes out of
						// _SelectHistoryInAndOutBill.
						_AddStoreroom(bNames ? objRequest._GetInputID("型号", strModel, xmlRow.GetAttribute("厂商")) : Convert.ToInt32(strModel),
							bNames ? objRequest._GetInputID("批号", xmlRow.GetAttribute("批号")) : Convert.ToInt32(xmlRow.GetAttribute("批号")),
							bNames ? objRequest._GetInputID("封装", xmlRow.GetAttribute("封装")) : Convert.ToInt32(xmlRow.GetAttribute("封装")),
							nNumber, dBuyPrice, dAdvicePrice, Convert.ToInt32(oMoneyTypeID), Array.IndexOf(new string[] { "TRUE", "是", "含税", "1", "Y", "YES" }, strTax.ToUpper()) >= 0,
							nPositionID, strDepositary, strInStoreroomType, 0, 0, xmlRow.GetAttribute("描述"), "", strInfoRemark);
					}
				}
				if (strError.Length == 0) _DataAccess._Commit();
			}
			return strError.ToString();
		}

		/// <summary>
		/// 价格：去掉千位分隔符的数，空为 0
		/// </summary>
		static bool _ToPrice(string strPrice, out double dPrice)
		{
			// Separators are stripped first because NumberStyles.Float rejects them; with the
			// invariant culture '1,234.5' → 1234.5, and blank returns true with 0.
			strPrice = strPrice.Replace(",", "");
			dPrice = 0;
			return strPrice == "" || double.TryParse(strPrice, NumberStyles.Float, CultureInfo.InvariantCulture, out dPrice);
		}
		#endregion

		#region 入库
		/// <summary>
		/// 当前分公司还没有入库的待入库单：InBillID、BillTypeID、InBillCode、BillTypeName、CompanyName、LinkmanName、OpEmployeeName、CreateTime
		/// </summary>
		public DataTable _BillIn_List()
		{
			// HaveIn=0 keeps bills not yet received, oldest first.
			return _DataAccess._Table("SELECT b.InBillID, b.BillTypeID, b.InBillCode, bt.BillTypeName, IFNULL(c.CompanyName, '') AS CompanyName, IFNULL(l.LinkmanName, '') AS LinkmanName,"
				+ " e.EmployeeName AS OpEmployeeName, b.CreateTime FROM InBill b LEFT JOIN BillType bt ON bt.BillTypeID=b.BillTypeID LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID"
				+ " LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID WHERE b.FilialeID=@p0 AND b.HaveIn=0 ORDER BY b.InBillID", _DataAccess._FilialeID);
		}

		/// <summary>
		/// 当前分公司的一个待入库单（没有时结束页面）
		/// </summary>
		static DataRow _BillIn_Get(int nInBillID, int nBillTypeID)
		{
			// Filtering on FilialeID as well as id and type makes another branch's bill count as
			// missing.
			return _DataAccess._TestRow(_DataAccess._Table("SELECT b.*, bt.BillTypeName, IFNULL(c.CompanyName, '') AS CompanyName, e.EmployeeName AS OpEmployeeName FROM InBill b LEFT JOIN BillType bt ON bt.BillTypeID=b.BillTypeID"
				+ " LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID"
				+ " WHERE b.InBillID=@p0 AND b.BillTypeID=@p1 AND b.FilialeID=@p2", nInBillID, nBillTypeID, _DataAccess._FilialeID));
		}

		/// <summary>
		/// 一个待入库单：返回它的行（InventoryID、StoreroomID、型号、厂商、批号、封装、Number、Remark，PositionAddress 是放回的库存所在的位置，没有时为 ""）
		/// </summary>
		public DataTable _BillIn_Inventory_List(int nInBillID, int nBillTypeID, ref string strInBillCode, ref string strBillTypeName, ref string strCompanyName, ref string strTradeTypeName,
			ref string strOpEmployeeName, ref DateTime dtCreateTime)
		{
			DataRow drBill = _BillIn_Get(nInBillID, nBillTypeID);
			strInBillCode = drBill["InBillCode"].ToString();
			strBillTypeName = drBill["BillTypeName"].ToString();
			strCompanyName = drBill["CompanyName"].ToString();
			strOpEmployeeName = drBill["OpEmployeeName"].ToString();
			dtCreateTime = Convert.ToDateTime(drBill["CreateTime"]);
			// Lines are matched through the bill's type and SourceBillID. When a line has no
			// return row (StoreroomID -1), the || concatenation is null and IFNULL turns it into
			// ''.
			DataTable dtLines = _DataAccess._Table("SELECT x.InventoryID, x.StoreroomID," + strModelColumns + ", x.Number, x.Remark, IFNULL(tt.TradeTypeName, '') AS TradeTypeName,"
				+ " IFNULL(h.HouseRoomName || ' - ' || p.PositionName, '') AS PositionAddress FROM" + strInBillLines + _ModelJoin("x") + " LEFT JOIN TradeType tt ON tt.TradeTypeID=x.TradeTypeID"
				+ " LEFT JOIN Storeroom s ON s.StoreroomID=x.StoreroomID" + strPositionJoin + " WHERE x.BillTypeID=@p0 AND x.SourceBillID=@p1 ORDER BY x.InventoryID, x.StoreroomID", nBillTypeID, drBill["SourceBillID"]);
			// Read from the first line because every line of a source bill carries that bill's
			// TradeTypeID.
			strTradeTypeName = dtLines.Rows.Count == 0 ? "" : dtLines.Rows[0]["TradeTypeName"].ToString();
			return dtLines;
		}

		/// <summary>
		/// 待入库单入库：每行在选择的存放位置上成为一行新的库存（存放位置为 -1 时数量放回它的库存 nStoreroomID），记下变动（strRemark），
		/// 待入库单 HaveIn 为 1；返回引发它的单据的编号（交给该单据的流程）。已经入库的单据、不属于当前分公司的存放位置不能入库
		/// </summary>
		public int _BillInEvent(int nInBillID, int nBillTypeID, string strRemark, ArrayList arrInventory)
		{
			using (_DataAccess._Begin())
			{
				DataRow drBill = _BillIn_Get(nInBillID, nBillTypeID);
				// Re-read inside the transaction so a bill received in the meantime is refused.
				if (Convert.ToBoolean(drBill["HaveIn"])) _DataAccess._Refuse("该入库单已经入库！");
				// Quantities and prices come from these lines, not from the caller, whose list
				// only says where each line goes.
				DataTable dtLines = _DataAccess._Table("SELECT x.* FROM" + strInBillLines + " WHERE x.BillTypeID=@p0 AND x.SourceBillID=@p1", nBillTypeID, drBill["SourceBillID"]);
				string strType = drBill["BillTypeName"].ToString(), strBillCode = drBill["InBillCode"].ToString();
				foreach (DataRow drLine in dtLines.Rows)
				{
					int nNumber = Convert.ToInt32(drLine["Number"]);
					Struct_BillIn_Inventory thisInventory = new Struct_BillIn_Inventory();
					// Matches on both line id and StoreroomID; the last match wins. A line with no
					// entry keeps the default struct (position 0, storeroom 0), which fails the
					// position check below.
					foreach (Struct_BillIn_Inventory objInventory in arrInventory)
					{
						if (objInventory.nInventoryID == Convert.ToInt32(drLine["InventoryID"]) && objInventory.nStoreroomID == Convert.ToInt32(drLine["StoreroomID"])) thisInventory = objInventory;
					}
					// The return path adds to the named row's NowNumber and leaves Number and
					// LockNumber as they were.
					if (thisInventory.nStoreroomPositionID == -1 && thisInventory.nStoreroomID > 0)
					{
						// The FilialeID condition makes another branch's row update nothing and be
						// refused.
						if (_DataAccess._Execute("UPDATE Storeroom SET NowNumber=NowNumber+@p1 WHERE StoreroomID=@p0 AND FilialeID=@p2", thisInventory.nStoreroomID, nNumber, _DataAccess._FilialeID) == 0) _DataAccess._Refuse("错误的库存！");
						_Log(thisInventory.nStoreroomID, strType, strBillCode, nNumber, strRemark);
					}
					else
					{
						if (!_IsMyPosition(thisInventory.nStoreroomPositionID)) _DataAccess._Refuse("请为每一行选择存放位置！");
						// A new row takes prices, currency, tax and staff from the source line;
						// the entry's remark goes to the row and strRemark to the log.
						_AddStoreroom(Convert.ToInt32(drLine["ModelID"]), Convert.ToInt32(drLine["BatchID"]), Convert.ToInt32(drLine["EnvelopID"]), nNumber, Convert.ToDouble(drLine["BuyPrice"]),
							Convert.ToDouble(drLine["AdvicePrice"]), Convert.ToInt32(drLine["MoneyTypeID"]), Convert.ToBoolean(drLine["IsTax"]), thisInventory.nStoreroomPositionID, thisInventory.strDepositary,
							strType, drLine["BuyEmployeeID"], drLine["ExamineEmployeeID"], thisInventory.strRemark, strBillCode, strRemark);
					}
				}
				// Marked received only after every line is stored, within the same transaction.
				_DataAccess._Execute("UPDATE InBill SET HaveIn=1, InTime=@p1 WHERE InBillID=@p0", nInBillID, DateTime.Now);
				_DataAccess._Commit();
				// The source bill id lets the caller advance that bill's flow.
				return Convert.ToInt32(drBill["SourceBillID"]);
			}
		}
		#endregion

		#region 出库
		/// <summary>
		/// 当前分公司还没有出库的待出库单（bAllot 为 true 时是已经分配库存的，否则是还没有分配的）
		/// </summary>
		static DataTable _BillOut_Bills(bool bAllot)
		{
			// EXISTS yields 0 or 1 and is compared with bAllot, so one query serves both the
			// awaiting-allocation and the ready-to-ship lists. StockUpState is joined as a
			// BillTypeID to name the type.
			return _DataAccess._Table("SELECT b.OutBillID, b.OutBillCode, bt.BillTypeName, IFNULL(c.CompanyName, '') AS CompanyName, IFNULL(l.LinkmanName, '') AS LinkmanName, e.EmployeeName AS OpEmployeeName, b.CreateTime"
				+ " FROM OutBill b LEFT JOIN BillType bt ON bt.BillTypeID=b.StockUpState LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID"
				+ " LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID WHERE b.FilialeID=@p0 AND b.HaveOut=0 AND EXISTS (SELECT 1 FROM OutBillStoreroom WHERE OutBillID=b.OutBillID)=@p1 ORDER BY b.OutBillID",
				_DataAccess._FilialeID, bAllot);
		}

		/// <summary>
		/// 等待分配库存的待出库单：OutBillID、OutBillCode、BillTypeName、CompanyName、LinkmanName、OpEmployeeName、CreateTime
		/// </summary>
		public DataTable _BillOut_List()
		{
			return _BillOut_Bills(false);
		}

		/// <summary>
		/// 已经分配库存、等待出库的待出库单，列同 _BillOut_List
		/// </summary>
		public DataTable _BillOut_OutList()
		{
			return _BillOut_Bills(true);
		}

		/// <summary>
		/// 当前分公司的一个待出库单和它的来源单据的资料（没有时结束页面）
		/// </summary>
		static DataRow _BillOut_Get(int nOutBillID)
		{
			// The lines view repeats the source bill's data on every line, so LIMIT 1 keeps one
			// joined row; without matching lines those columns are null.
			return _DataAccess._TestRow(_DataAccess._Table("SELECT b.*, bt.BillTypeName, x.*, e.EmployeeName AS SellPersonName, IFNULL(mt.MoneyTypeName, '') AS FreightType, IFNULL(tt.TradeTypeName, '') AS TradeTypeName"
				+ " FROM OutBill b LEFT JOIN BillType bt ON bt.BillTypeID=b.StockUpState LEFT JOIN" + strOutBillLines + " ON x.StockUpState=b.StockUpState AND x.SourceBillID=b.SourceBillID"
				+ " LEFT JOIN Employee e ON e.EmployeeID=x.SellEmployeeID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=x.FreightMoneyTypeID LEFT JOIN TradeType tt ON tt.TradeTypeID=x.TradeTypeID"
				+ " WHERE b.OutBillID=@p0 AND b.FilialeID=@p1 LIMIT 1", nOutBillID, _DataAccess._FilialeID));
		}

		/// <summary>
		/// 一个待出库单：返回它的行（SellBillInventoryID、型号、厂商、批号、封装、Price、MoneyTypeName、Number、Tax、Remark、ModelID、BatchID）和来源单据的运费、发货周期等
		/// </summary>
		public DataTable _BillOut_Inventory(int nOutBillID, ref double dFreight, ref string strFreightType, ref string strConsignDay, ref string strTradeTypeName, ref string strDeliverAddress,
			ref string strRemark, ref string strGatheringType)
		{
			DataRow drBill = _BillOut_Get(nOutBillID);
			// Null freight, e.g. with no matching source line, becomes 0.
			dFreight = drBill["Freight"] == DBNull.Value ? 0 : Convert.ToDouble(drBill["Freight"]);
			strFreightType = drBill["FreightType"].ToString();
			strConsignDay = drBill["ConsignDay"].ToString();
			strTradeTypeName = drBill["TradeTypeName"].ToString();
			strDeliverAddress = drBill["DeliverAddress"].ToString();
			strRemark = drBill["BillRemark"].ToString();
			strGatheringType = drBill["GatheringType"].ToString();
			return _DataAccess._Table("SELECT x.InventoryID AS SellBillInventoryID," + strModelColumns + ", x.Price, IFNULL(mt.MoneyTypeName, '') AS MoneyTypeName, x.Number,"
				+ " CASE WHEN x.IsTax THEN '是' ELSE '否' END AS Tax, IFNULL(x.Remark, '') AS Remark, x.ModelID, x.BatchID FROM" + strOutBillLines + _ModelJoin("x")
				+ " LEFT JOIN MoneyType mt ON mt.MoneyTypeID=x.MoneyTypeID WHERE x.StockUpState=@p0 AND x.SourceBillID=@p1 ORDER BY x.InventoryID", drBill["StockUpState"], drBill["SourceBillID"]);
		}

		/// <summary>
		/// 当前分公司可以分配的该型号、批号（0 为任何批号）的库存，NowNumber 是可用数量（现有减去锁定），先入库的在前
		/// </summary>
		public DataTable _SelectStoreroom(int nModelID, int nBatchID)
		{
			// The text replace turns NowNumber into available quantity (NowNumber 10, LockNumber 3
			// → 7) and relies on strStoreroomColumns containing exactly 's.NowNumber,'. Batch 0
			// means any batch.
			return _DataAccess._Table(strStoreroomColumns.Replace("s.NowNumber,", "s.NowNumber-s.LockNumber AS NowNumber,")
				+ " WHERE s.FilialeID=@p0 AND s.ModelID=@p1 AND (@p2=0 OR s.BatchID=@p2) AND s.NowNumber>s.LockNumber ORDER BY s.StoreroomID", _DataAccess._FilialeID, nModelID, nBatchID);
		}

		/// <summary>
		/// 为一个还没有分配库存的待出库单分配库存：每项是 {来源单据的行, 库存编号（-1 为需要采购）, 数量}；分配的数量锁定在库存中，
		/// 数量不是正数或超过库存的可用数量时都不保存
		/// </summary>
		public void _BillOut_Save(int nOutBillID, ArrayList arrInfo)
		{
			using (_DataAccess._Begin())
			{
				// Only an open bill of this branch with no allocation rows passes, so a bill is
				// allocated once.
				if (Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM OutBill b WHERE b.OutBillID=@p0 AND b.FilialeID=@p1 AND b.HaveOut=0 AND NOT EXISTS (SELECT 1 FROM OutBillStoreroom WHERE OutBillID=b.OutBillID)",
					nOutBillID, _DataAccess._FilialeID)) == 0) _DataAccess._Refuse("该出库单已经分配了库存！");
				foreach (int[] nInfo in arrInfo)
				{
					// Each entry is {line id, storeroom id, quantity}. The UPDATE checks and locks
					// in one statement: NowNumber 10, LockNumber 3 and a request of 8 leaves 7 <
					// 8, so no row is updated and the request is refused. A -1 entry (to be
					// purchased) locks nothing but must still be positive, and a second entry on
					// one row sees the first entry's lock.
					if (nInfo[2] <= 0 || (nInfo[1] != -1 && _DataAccess._Execute("UPDATE Storeroom SET LockNumber=LockNumber+@p1 WHERE StoreroomID=@p0 AND FilialeID=@p2 AND NowNumber-LockNumber>=@p1",
						nInfo[1], nInfo[2], _DataAccess._FilialeID) == 0)) _DataAccess._Refuse("分配的数量超过了库存的可用数量！");
					// -1 entries are written too, so the pick list shows them and the bill counts
					// as allocated.
					_DataAccess._Execute("INSERT INTO OutBillStoreroom (OutBillID, InventoryID, StoreroomID, Number) VALUES (@p0, @p1, @p2, @p3)", nOutBillID, nInfo[0], nInfo[1], nInfo[2]);
				}
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 备货清单：当前分公司已经分配、还没有出库的库存（nOutBillID 为 0 时是全部待出库单的）：OutBillCode、BillTypeName、型号、厂商、批号、封装、Number、HouseRoomName、PositionName、Depositary
		/// </summary>
		static DataTable _BillOut_StockUp(int nOutBillID)
		{
			// Allocations join back to their source line through InventoryID for model names; -1
			// allocations show the to-be-purchased label instead of a house. nOutBillID 0 covers
			// every open bill.
			return _DataAccess._Table("SELECT b.OutBillCode, bt.BillTypeName," + strModelColumns + ", a.Number, CASE WHEN a.StoreroomID=-1 THEN '需要采购' ELSE IFNULL(h.HouseRoomName, '') END AS HouseRoomName,"
				+ " IFNULL(p.PositionName, '') AS PositionName, IFNULL(s.Depositary, '') AS Depositary FROM OutBillStoreroom a JOIN OutBill b ON b.OutBillID=a.OutBillID LEFT JOIN BillType bt ON bt.BillTypeID=b.StockUpState"
				+ " LEFT JOIN" + strOutBillLines + " ON x.StockUpState=b.StockUpState AND x.SourceBillID=b.SourceBillID AND x.InventoryID=a.InventoryID" + _ModelJoin("x")
				+ " LEFT JOIN Storeroom s ON s.StoreroomID=a.StoreroomID" + strPositionJoin + " WHERE b.FilialeID=@p0 AND b.HaveOut=0 AND (@p1=0 OR b.OutBillID=@p1) ORDER BY b.OutBillID, a.OutBillStoreroomID",
				_DataAccess._FilialeID, nOutBillID);
		}

		/// <summary>
		/// 备货清单，见 _BillOut_StockUp
		/// </summary>
		public DataTable _BillOut_StockUpList()
		{
			return _BillOut_StockUp(0);
		}

		/// <summary>
		/// 出库时的一个待出库单：返回它的备货清单（见 _BillOut_StockUp）和单据的资料；nCrmLinkmanID 为 -1 时没有客户
		/// </summary>
		public DataTable _BillOut_StockUpListAInfo(int nOutBillID, out string strOutBillCode, out int nCrmLinkmanID, out DateTime dtConsignDate, out string strSellPersonName, out string strConsignDay,
			out DateTime dtSellTime, out string strDeliverAddress, out string strBillTypeName)
		{
			DataRow drBill = _BillOut_Get(nOutBillID);
			strOutBillCode = drBill["OutBillCode"].ToString();
			nCrmLinkmanID = Convert.ToInt32(drBill["CrmLinkmanID"]);
			// Without a sell time from the source, the outbound bill's own creation time is used;
			// the consign date takes the same value.
			dtSellTime = drBill["SellTime"] == DBNull.Value ? Convert.ToDateTime(drBill["CreateTime"]) : Convert.ToDateTime(drBill["SellTime"]);
			dtConsignDate = dtSellTime;
			strSellPersonName = drBill["SellPersonName"].ToString();
			strConsignDay = drBill["ConsignDay"].ToString();
			strDeliverAddress = drBill["DeliverAddress"].ToString();
			strBillTypeName = drBill["BillTypeName"].ToString();
			return _BillOut_StockUp(nOutBillID);
		}

		/// <summary>
		/// 已经分配库存的待出库单出库：分配的库存减去（现有和锁定的数量），记下变动，记下货运公司联系人、运费和它的货币、备注，待出库单 HaveOut 为 1；
		/// nSerialID 是引发它的单据的编号，nStockUpState 是它的备货状态（交给该单据的流程）
		/// </summary>
		public void _BillOut_StockUpSave(int nOutBillID, string strRemark, int nCrmLinkmanID, double dFreightage, int nMoneyTypeID, out int nSerialID, out int nStockUpState)
		{
			using (_DataAccess._Begin())
			{
				DataRow drBill = _BillOut_Get(nOutBillID);
				// Refuses a bill already shipped or never allocated.
				if (Convert.ToBoolean(drBill["HaveOut"]) || Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM OutBillStoreroom WHERE OutBillID=@p0", nOutBillID)) == 0) _DataAccess._Refuse("该出库单已经出库或者还没有分配库存！");
				// -1 allocations touch no stock.
				foreach (DataRow drAllot in _DataAccess._Table("SELECT StoreroomID, Number FROM OutBillStoreroom WHERE OutBillID=@p0 AND StoreroomID<>-1", nOutBillID).Rows)
				{
					int nNumber = Convert.ToInt32(drAllot["Number"]);
					// Removes stock and releases its lock together: NowNumber 10 and LockNumber 3,
					// with 3 allocated here, become 7 and 0.
					_DataAccess._Execute("UPDATE Storeroom SET NowNumber=NowNumber-@p1, LockNumber=LockNumber-@p1 WHERE StoreroomID=@p0", drAllot["StoreroomID"], nNumber);
					// Logged as a negative number under the bill type name and the outbound code.
					_Log(Convert.ToInt32(drAllot["StoreroomID"]), drBill["BillTypeName"].ToString(), drBill["OutBillCode"].ToString(), -nNumber, strRemark);
				}
				// Carrier linkman, freight and its currency are stored with the shipping employee
				// and time.
				_DataAccess._Execute("UPDATE OutBill SET HaveOut=1, OutTime=@p1, FreightCrmLinkmanID=@p2, Freightage=@p3, FreightMoneyTypeID=@p4, OutRemark=@p5, OutEmployeeID=@p6 WHERE OutBillID=@p0",
					nOutBillID, DateTime.Now, nCrmLinkmanID, dFreightage, nMoneyTypeID, strRemark, _DataAccess._EmployeeID);
				_DataAccess._Commit();
				// Set after commit for the caller to advance the source bill's flow.
				nSerialID = Convert.ToInt32(drBill["SourceBillID"]);
				nStockUpState = Convert.ToInt32(drBill["StockUpState"]);
			}
		}
		#endregion

		#region 库存
		/// <summary>
		/// 当前分公司入库、出库单据引起的库存变动：按单据编号、型号关键字和日期查询，最近的在前
		/// </summary>
		public DataTable _SelectHistoryInAndOutBill(string strInOutBillKey, string strModelName, string strBeginTime, string strEndTime)
		{
			// BillCode<>'' keeps only bill-driven changes; manual, batch and profit-and-loss
			// entries log an empty code and are left out. Dates are @p3/@p4.
			return _DataAccess._Table("SELECT g.BillCode, g.LogType," + strModelColumns + ", g.Number, IFNULL(g.Remark, '') AS Remark, e.EmployeeName AS OpEmployeeName, g.CreateTime FROM StoreroomLog g"
				+ " JOIN Storeroom s ON s.StoreroomID=g.StoreroomID" + _ModelJoin("s") + " LEFT JOIN Employee e ON e.EmployeeID=g.OpEmployeeID"
				+ " WHERE s.FilialeID=@p0 AND g.BillCode<>'' AND g.BillCode LIKE '%' || @p1 || '%' AND m.ModelName LIKE '%' || @p2 || '%'" + _DataAccess._DateWhere("g.CreateTime", 3) + " ORDER BY g.StoreroomLogID DESC",
				_DataAccess._FilialeID, strInOutBillKey.Trim(), strModelName.Trim(), strBeginTime.Trim(), strEndTime.Trim());
		}

		/// <summary>
		/// 查询库存的存放位置：第一行是全部（-1），然后是当前分公司的存放位置，HouseRoomName 为“库房 - 存放位置”
		/// </summary>
		public DataTable _ListInfo_Tree()
		{
			// The all-houses row sorts first because StoreroomPositionID<>-1 is 0 for it and 1 for
			// every real position.
			return _DataAccess._Table("SELECT * FROM (SELECT -1 AS StoreroomPositionID, '全部库房' AS HouseRoomName UNION ALL SELECT StoreroomPositionID, RoomPosition FROM (" + _Public_RequestPage.strStoreroomInfo + ")) ORDER BY StoreroomPositionID<>-1, HouseRoomName",
				_DataAccess._FilialeID);
		}

		/// <summary>
		/// 当前分公司的库存：按存放位置（-1 为全部）、型号关键字和入库日期查询，bShowZero 为 false 时不含现有数量为 0 的，最近入库的在前
		/// </summary>
		public DataTable _ListInfo_List(int nStoreroomPositionID, string strModelName, string strBeginTime, string strEndTime, bool bShowZero)
		{
			// When bShowZero is true, @p5 makes the last condition true for every row; otherwise
			// only rows with stock on hand remain.
			return _DataAccess._Table(strStoreroomColumns + " WHERE s.FilialeID=@p0 AND (@p1=-1 OR s.StoreroomPositionID=@p1) AND m.ModelName LIKE '%' || @p2 || '%'" + _DataAccess._DateWhere("s.CreateTime", 3)
				+ " AND (@p5 OR s.NowNumber>0) ORDER BY s.StoreroomID DESC", _DataAccess._FilialeID, nStoreroomPositionID, strModelName.Trim(), strBeginTime.Trim(), strEndTime.Trim(), bShowZero);
		}

		/// <summary>
		/// 当前分公司的一行库存和入库的、采购的、审批的员工（没有时结束页面）
		/// </summary>
		internal static DataRow _Storeroom_Get(int nStoreroomID)
		{
			// The replace adds the position id and the three employee names before FROM, and the
			// extra joins supply them.
			return _DataAccess._TestRow(_DataAccess._Table(strStoreroomColumns.Replace(" FROM Storeroom s", ", s.StoreroomPositionID, IFNULL(ei.EmployeeName, '') AS InStoreroomEmployeeName, IFNULL(eb.EmployeeName, '') AS BuyEmployeeName,"
				+ " IFNULL(ex.EmployeeName, '') AS ExamineOpEmployeeName FROM Storeroom s") + " LEFT JOIN Employee ei ON ei.EmployeeID=s.InStoreroomEmployeeID"
				+ " LEFT JOIN Employee eb ON eb.EmployeeID=s.BuyEmployeeID LEFT JOIN Employee ex ON ex.EmployeeID=s.ExamineEmployeeID WHERE s.StoreroomID=@p0 AND s.FilialeID=@p1", nStoreroomID, _DataAccess._FilialeID));
		}

		/// <summary>
		/// 一行库存的资料：返回它的变动（LogType、BillCode、Number、Remark、OpEmployeeName、CreateTime）
		/// </summary>
		public DataTable _ListInfo_Look(int nStoreroomID, ref string strModelName, ref string strBatchName, ref string strManufacturerName, ref string strEnvelopName, ref string strInStoreroomEmployeeName,
			ref string strInStoreroomType, ref string strBuyEmployeeName, ref string strExamineOpEmployeeName, ref string strHouseRoomName, ref string strPositionName, ref string strDepositary,
			ref string strMoneyTypeName, ref string strInStoreroomInfo, ref DateTime dtInStoreroomTime, ref int nNumber, ref int nNowNumber, ref int nLockNumber, ref double dBuyPrice, ref double dAdvicePrice)
		{
			DataRow drRow = _Storeroom_Get(nStoreroomID);
			strModelName = drRow["ModelName"].ToString();
			strBatchName = drRow["BatchName"].ToString();
			strManufacturerName = drRow["ManufacturerName"].ToString();
			strEnvelopName = drRow["EnvelopName"].ToString();
			strInStoreroomEmployeeName = drRow["InStoreroomEmployeeName"].ToString();
			strInStoreroomType = drRow["InStoreroomType"].ToString();
			strBuyEmployeeName = drRow["BuyEmployeeName"].ToString();
			strExamineOpEmployeeName = drRow["ExamineOpEmployeeName"].ToString();
			strHouseRoomName = drRow["HouseRoomName"].ToString();
			strPositionName = drRow["PositionName"].ToString();
			strDepositary = drRow["Depositary"].ToString();
			strMoneyTypeName = drRow["MoneyTypeName"].ToString();
			strInStoreroomInfo = drRow["InStoreroomInfo"].ToString();
			dtInStoreroomTime = Convert.ToDateTime(drRow["CreateTime"]);
			nNumber = Convert.ToInt32(drRow["Number"]);
			nNowNumber = Convert.ToInt32(drRow["NowNumber"]);
			nLockNumber = Convert.ToInt32(drRow["LockNumber"]);
			dBuyPrice = Convert.ToDouble(drRow["BuyPrice"]);
			dAdvicePrice = Convert.ToDouble(drRow["AdvicePrice"]);
			// The log has no branch filter; the row was already checked against the branch by
			// _Storeroom_Get.
			return _DataAccess._Table("SELECT g.LogType, g.BillCode, g.Number, IFNULL(g.Remark, '') AS Remark, e.EmployeeName AS OpEmployeeName, g.CreateTime FROM StoreroomLog g"
				+ " LEFT JOIN Employee e ON e.EmployeeID=g.OpEmployeeID WHERE g.StoreroomID=@p0 ORDER BY g.StoreroomLogID", nStoreroomID);
		}

		/// <summary>
		/// 修改一行库存时它的资料：返回当前分公司的存放位置（PositionName、StoreroomPositionID），它现在的位置在最前面
		/// </summary>
		public DataTable _ListInfo_ModifyLook(int nStoreroomID, out string strModelName, out string strBatchName, out string strManufacturerName, out string strEnvelopName,
			out string strInStoreroomEmployeeName, out string strDepositary, out string strMoneyTypeName, out string strInStoreroomInfo, out DateTime dtInStoreroomTime, out double dBuyPrice, out double dAdvicePrice)
		{
			DataRow drRow = _Storeroom_Get(nStoreroomID);
			strModelName = drRow["ModelName"].ToString();
			strBatchName = drRow["BatchName"].ToString();
			strManufacturerName = drRow["ManufacturerName"].ToString();
			strEnvelopName = drRow["EnvelopName"].ToString();
			strInStoreroomEmployeeName = drRow["InStoreroomEmployeeName"].ToString();
			strDepositary = drRow["Depositary"].ToString();
			strMoneyTypeName = drRow["MoneyTypeName"].ToString();
			strInStoreroomInfo = drRow["InStoreroomInfo"].ToString();
			dtInStoreroomTime = Convert.ToDateTime(drRow["CreateTime"]);
			dBuyPrice = Convert.ToDouble(drRow["BuyPrice"]);
			dAdvicePrice = Convert.ToDouble(drRow["AdvicePrice"]);
			// Sorting on StoreroomPositionID<>@p1 puts the row's current position first (0 sorts
			// before 1), then the rest by name.
			return _DataAccess._Table("SELECT RoomPosition AS PositionName, StoreroomPositionID FROM (" + _Public_RequestPage.strStoreroomInfo + ") ORDER BY StoreroomPositionID<>@p1, RoomPosition",
				_DataAccess._FilialeID, drRow["StoreroomPositionID"]);
		}

		/// <summary>
		/// 修改一行库存的存放位置、存放人和建议价；bSelectSame 为 true 时同时修改当前分公司相同型号、批号、封装的全部库存
		/// </summary>
		public void _ListInfo_ModifySave(int nStoreroomID, int nPositionID, string strDepositary, double dAdvicePrice, bool bSelectSame)
		{
			if (!_IsMyPosition(nPositionID)) _DataAccess._Refuse("请选择存放位置！");
			// With bSelectSame the row-value comparison also updates this branch's rows sharing
			// model, batch and envelop with the given row. Only location, depositary and advice
			// price change; quantities and the log stay untouched.
			_DataAccess._Execute("UPDATE Storeroom SET StoreroomPositionID=@p1, Depositary=@p2, AdvicePrice=@p3 WHERE FilialeID=@p5 AND (StoreroomID=@p0"
				+ " OR @p4 AND (ModelID, BatchID, EnvelopID)=(SELECT ModelID, BatchID, EnvelopID FROM Storeroom WHERE StoreroomID=@p0))",
				nStoreroomID, nPositionID, strDepositary, dAdvicePrice, bSelectSame, _DataAccess._FilialeID);
		}
		#endregion

		#region 损益
		/// <summary>
		/// 申请损益时选中的库存（strStoreroomIDS 是以 "," 分隔的库存编号），列同 _ListInfo_List
		/// </summary>
		public DataTable _ProfitAndLoss_List(string strStoreroomIDS)
		{
			// List and ids are wrapped in commas before LIKE, so '3,12' becomes ',3,12,' and
			// matches ids 3 and 12 but not 1 or 2; spaces are removed first.
			return _DataAccess._Table(strStoreroomColumns + " WHERE s.FilialeID=@p0 AND ',' || @p1 || ',' LIKE '%,' || s.StoreroomID || ',%' ORDER BY s.StoreroomID",
				_DataAccess._FilialeID, strStoreroomIDS.Replace(" ", ""));
		}

		/// <summary>
		/// 损益类型：ProfitAndLossTypeID、ProfitAndLossTypeName
		/// </summary>
		public DataTable _ProfitAndLoss_GetTypeList()
		{
			return _DataAccess._Table("SELECT ProfitAndLossTypeID, ProfitAndLossTypeName FROM ProfitAndLossType ORDER BY ProfitAndLossTypeID");
		}

		/// <summary>
		/// 当前员工提出库存损益申请（等待审批）；申请数量必须大于 0，库存必须属于当前分公司
		/// </summary>
		public void _ProfitAndLoss_AddNew(string strRemark, Struct_ProfitAndLoss_Inventory[] arrInventory)
		{
			using (_DataAccess._Begin())
			{
				// The header goes first so its id can tie the lines to it.
				int nProfitAndLossBillID = _DataAccess._Insert("INSERT INTO ProfitAndLossBill (FilialeID, OpEmployeeID, Remark, CreateTime) VALUES (@p0, @p1, @p2, @p3)",
					_DataAccess._FilialeID, _DataAccess._EmployeeID, strRemark, DateTime.Now);
				foreach (Struct_ProfitAndLoss_Inventory thisInventory in arrInventory)
				{
					// A quantity of 0 or less is refused before any insert. Otherwise INSERT ...
					// SELECT over the cross join inserts nothing when the storeroom is another
					// branch's or the type does not exist, and that ends in the same refusal.
					if (thisInventory.nApplyNumber <= 0 || _DataAccess._Execute("INSERT INTO ProfitAndLossBillInventory (ProfitAndLossBillID, StoreroomID, ApplyNumber, ProfitAndLossTypeID, ApplyRemark)"
						+ " SELECT @p0, s.StoreroomID, @p2, t.ProfitAndLossTypeID, @p4 FROM Storeroom s, ProfitAndLossType t WHERE s.StoreroomID=@p1 AND s.FilialeID=@p5 AND t.ProfitAndLossTypeID=@p3",
						nProfitAndLossBillID, thisInventory.nStoreroomID, thisInventory.nApplyNumber, thisInventory.nProfitAndLossTypeID, thisInventory.strApplyRemark, _DataAccess._FilialeID) == 0)
					{
						_DataAccess._Refuse("申请的数量必须大于0！");
					}
				}
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 损益申请的列（b 是 ProfitAndLossBill）
		/// </summary>
		const string strProfitAndLossColumns = "SELECT b.ProfitAndLossBillID, e.EmployeeName AS ApplyOpEmployeeName, b.Remark, b.CreateTime, (SELECT COUNT(*) FROM ProfitAndLossBillInventory WHERE ProfitAndLossBillID=b.ProfitAndLossBillID) AS LineCount,"
			+ " CASE b.ExamineResult WHEN -1 THEN '未审批' WHEN 1 THEN '同意' ELSE '拒绝' END AS ExamineResultName, IFNULL(x.EmployeeName, '') AS ExamineEmployeeName, b.ExamineTime, b.ExamineResult, b.ExamineRemark"
			+ " FROM ProfitAndLossBill b LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID LEFT JOIN Employee x ON x.EmployeeID=b.ExamineEmployeeID";

		/// <summary>
		/// 审批人看到的当前分公司的损益申请：按日期、申请人关键字和审批状态（-1 未审批，0 拒绝，1 同意，其他为全部）查询，最近的在前
		/// </summary>
		public DataTable _ProfitAndLoss_ExamineList(string strBeginTime, string strEndTime, string strOpEmployeeName, int nExamineResult)
		{
			// Dates are @p1/@p2. Status -1, 0 or 1 filters on ExamineResult; any other value, e.g.
			// 2, lists all.
			return _DataAccess._Table(strProfitAndLossColumns + " WHERE b.FilialeID=@p0" + _DataAccess._DateWhere("b.CreateTime", 1) + " AND e.EmployeeName LIKE '%' || @p3 || '%'"
				+ " AND (@p4 NOT IN (-1, 0, 1) OR b.ExamineResult=@p4) ORDER BY b.ProfitAndLossBillID DESC", _DataAccess._FilialeID, strBeginTime.Trim(), strEndTime.Trim(), strOpEmployeeName.Trim(), nExamineResult);
		}

		/// <summary>
		/// 当前员工的损益申请，最近的在前
		/// </summary>
		public DataTable _ProfitAndLoss_ListMyApply()
		{
			return _DataAccess._Table(strProfitAndLossColumns + " WHERE b.FilialeID=@p0 AND b.OpEmployeeID=@p1 ORDER BY b.ProfitAndLossBillID DESC", _DataAccess._FilialeID, _DataAccess._EmployeeID);
		}

		/// <summary>
		/// 一个损益申请：返回它的行（型号、厂商、批号、封装、NowNumber、ApplyNumber、ProfitAndLossTypeName、ApplyRemark、HouseRoomName、PositionName）；nExamineResult 为 -1 时还没有审批
		/// </summary>
		public DataTable _ProfitAndLoss_ExamineLook(int nProfitAndLossBillID, ref string strApplyOpEmployeeName, ref string strRemark, ref int nExamineResult, ref string strExamineEmployeeName,
			ref string strExamineRemark, ref DateTime dtExamineTime)
		{
			DataRow drBill = _DataAccess._TestRow(_DataAccess._Table(strProfitAndLossColumns + " WHERE b.ProfitAndLossBillID=@p0 AND b.FilialeID=@p1", nProfitAndLossBillID, _DataAccess._FilialeID));
			strApplyOpEmployeeName = drBill["ApplyOpEmployeeName"].ToString();
			strRemark = drBill["Remark"].ToString();
			nExamineResult = Convert.ToInt32(drBill["ExamineResult"]);
			strExamineEmployeeName = drBill["ExamineEmployeeName"].ToString();
			strExamineRemark = drBill["ExamineRemark"].ToString();
			// MinValue stands for not yet approved.
			dtExamineTime = drBill["ExamineTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(drBill["ExamineTime"]);
			// NowNumber is today's on-hand quantity, read at viewing time.
			return _DataAccess._Table("SELECT" + strModelColumns + ", s.NowNumber, i.ApplyNumber, pt.ProfitAndLossTypeName, i.ApplyRemark, IFNULL(h.HouseRoomName, '') AS HouseRoomName, IFNULL(p.PositionName, '') AS PositionName"
				+ " FROM ProfitAndLossBillInventory i JOIN Storeroom s ON s.StoreroomID=i.StoreroomID LEFT JOIN ProfitAndLossType pt ON pt.ProfitAndLossTypeID=i.ProfitAndLossTypeID" + _ModelJoin("s") + strPositionJoin
				+ " WHERE i.ProfitAndLossBillID=@p0 ORDER BY i.ProfitAndLossBillInventoryID", nProfitAndLossBillID);
		}

		/// <summary>
		/// 审批一个还没有审批的损益申请；同意时按各行的损益类型增加或减少库存的现有数量并记下变动，减少的数量超过库存的可用数量时不保存
		/// </summary>
		public void _ProfitAndLoss_ExamineSave(int nProfitAndLossBillID, bool bExamine, string strExamineRemark)
		{
			using (_DataAccess._Begin())
			{
				// Matching only ExamineResult=-1 lets each request be decided once; a second
				// attempt updates no row and is refused.
				if (_DataAccess._Execute("UPDATE ProfitAndLossBill SET ExamineResult=@p1, ExamineRemark=@p2, ExamineEmployeeID=@p3, ExamineTime=@p4 WHERE ProfitAndLossBillID=@p0 AND FilialeID=@p5 AND ExamineResult=-1",
					nProfitAndLossBillID, bExamine ? 1 : 0, strExamineRemark, _DataAccess._EmployeeID, DateTime.Now, _DataAccess._FilialeID) == 0) _DataAccess._Refuse("该申请已经审批过了！");
				if (bExamine)
				{
					// Quantity times the type's Sign gives the change, e.g. 5 with Sign -1 → -5.
					foreach (DataRow drLine in _DataAccess._Table("SELECT i.StoreroomID, i.ApplyNumber*t.Sign AS Number, t.ProfitAndLossTypeName, i.ApplyRemark FROM ProfitAndLossBillInventory i"
						+ " JOIN ProfitAndLossType t ON t.ProfitAndLossTypeID=i.ProfitAndLossTypeID WHERE i.ProfitAndLossBillID=@p0", nProfitAndLossBillID).Rows)
					{
						int nNumber = Convert.ToInt32(drLine["Number"]);
						// Applied only if available stock stays at or above 0: NowNumber 10,
						// LockNumber 4 and a change of -7 gives -1 and is refused, while -6 leaves
						// NowNumber 4. Locked quantity cannot be written off.
						if (_DataAccess._Execute("UPDATE Storeroom SET NowNumber=NowNumber+@p1 WHERE StoreroomID=@p0 AND NowNumber-LockNumber+@p1>=0", drLine["StoreroomID"], nNumber) == 0)
						{
							_DataAccess._Refuse("损益的数量超过了库存的可用数量！");
						}
						// Logged under the type name with an empty bill code.
						_Log(Convert.ToInt32(drLine["StoreroomID"]), drLine["ProfitAndLossTypeName"].ToString(), "", nNumber, drLine["ApplyRemark"].ToString());
					}
				}
				_DataAccess._Commit();
			}
		}
		#endregion
	}
}
