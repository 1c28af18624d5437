/*
 * Creates, edits, approves, lists and prints sales bills and sales-return bills, and moves both
 * through their workflows. The money, shipped-line and returned-quantity rules are written once as
 * SQL text constants and pasted into the queries, so each one relies on the outer alias b, k or s
 * being present. Approvals and edits carry their guards in the WHERE clause (ExamineResult=-1,
 * branch, operator), so a second approval or an edit after approval touches no row. The workflow
 * step itself is done by _Buy._FlowNext, which is handed the bill row with its AllMoney and
 * MoneyTypeName columns and a type number: 20 for sales, 11 for returns.
 */
using System;
using System.Collections;
using System.Data;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 销售管理：销售单（SellBill，审批后即是销售合同）、销售退货单（SellBackBill）和它们的流程。
	/// 审批状态 ExamineResult：-1 未审批，0 拒绝，1 同意；查询条件中的 2 为全部。分公司的软件开关不要求审批销售单时，添加时即为同意。
	/// 销售单的应收金额 AllMoney：各行单价乘数量（ModelAllPrice），加运费、其他费用，减退款（Money_Back）；
	/// 销售退货单的应退金额：退货的单价乘数量，加补偿金额（CompensateMoney）。
	/// 流程：每次调用 _Sell_AddNew_Flow（销售单）或 _Sell_Return_Flow（销售退货单）在条件满足时使该单据的流程前进一步，记入 FlowLog，
	/// 流程的位置保存在单据的 FlowStep：0 未开始，1 待出库（退货为待入库），2 待收款（退货为待付款），3 流程结束。
	/// 同意的、流程还没有结束的销售单是运行中的合同，流程结束的是历史合同。库房出库、入库和财务收付款之后以同一单据编号再次调用这两个方法。
	/// </summary>
	public class _Sell
	{
		#region 结构
		/// <summary>
		/// 销售单的一个型号
		/// </summary>
		public struct Struct_SellInventory
		{
			public int nModelID;
			public int nBatchID;
			public int nEnvelopID;
			/// <summary>
			/// Unit price per piece. Line amounts are not inserted by _Sell_SaveInventory; the
			/// queries compute them as Price*Number.
			/// </summary>
			public double dPrice;
			public int nNumber;
			public bool bIsTax;
			public string strRemark;
		}

		/// <summary>
		/// 销售退货的一行：已经出库的销售单行（出自库存 nStoreroomID）和退货数量
		/// </summary>
		public struct Struct_ReturnSellBillInventory
		{
			public int nSellBillInventoryID;
			/// <summary>
			/// The same sales line can be shipped from several storerooms, so a return row names
			/// both the line and the storeroom the goods came out of.
			/// </summary>
			public int nStoreroomID;
			public int nReturnNumber;
		}
		#endregion

		#region 公共
		/// <summary>
		/// 销售单 b 的货款和应收金额
		/// </summary>
		internal const string strModelAllPrice = "(SELECT IFNULL(SUM(Price*Number), 0) FROM SellBillInventory WHERE SellBillID=b.SellBillID)";
		internal const string strSellBillAllMoney = "(" + strModelAllPrice + "+b.Money_Freightage+b.Money_Other-b.Money_Back)";

		/// <summary>
		/// 已经出库的销售单行：销售单的出库单（备货状态 20）已经出库时，每一行出自库存的分配（StoreroomID，不含需要采购）和数量（OutNumber）
		/// </summary>
		const string strShippedLines = "SELECT a.InventoryID AS SellBillInventoryID, a.StoreroomID, a.Number AS OutNumber FROM OutBillStoreroom a JOIN OutBill o ON o.OutBillID=a.OutBillID WHERE o.StockUpState=20 AND o.HaveOut=1 AND a.StoreroomID>0";

		/// <summary>
		/// 出库行 s 已经申请退货（未审批或同意）的数量
		/// </summary>
		const string strReturnedNumber = "(SELECT IFNULL(SUM(r.ReturnNumber), 0) FROM SellBackBillInventory r JOIN SellBackBill k ON k.SellBackBillID=r.SellBackBillID"
			+ " WHERE r.SellBillInventoryID=s.SellBillInventoryID AND r.StoreroomID=s.StoreroomID AND k.ExamineResult<>0)";

		/// <summary>
		/// 销售退货单 k 的应退金额
		/// </summary>
		const string strSellBackMoney = "((SELECT IFNULL(SUM(i.Price*r.ReturnNumber), 0) FROM SellBackBillInventory r JOIN SellBillInventory i ON i.SellBillInventoryID=r.SellBillInventoryID"
			+ " WHERE r.SellBackBillID=k.SellBackBillID)+k.CompensateMoney)";

		/// <summary>
		/// 销售单的列（b 是 SellBill）
		/// </summary>
		const string strSellBillColumns = "SELECT b.SellBillID, b.SellBillCode, c.CompanyName, l.LinkmanName, tt.TradeTypeName, mt.MoneyTypeName, " + strModelAllPrice + " AS ModelAllPrice,"
			+ " b.Money_Freightage, b.Money_Back, b.Money_Other, " + strSellBillAllMoney + " AS AllMoney, b.ConsignDay, b.CreateTime, e.EmployeeName AS OpEmployeeName, b.FlowStopTime," + _Buy.strExamineResultName + ","
			+ " CASE b.FlowStep WHEN 0 THEN '--' WHEN 1 THEN '待出库' WHEN 2 THEN '待收款' ELSE '流程结束' END AS FlowStepName";
		/// <summary>
		/// The LEFT JOINs keep a bill whose linkman, company, trade type, currency or operator row
		/// is missing, with those columns left empty.
		/// </summary>
		const string strSellBillJoin = " FROM SellBill b LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID"
			+ " LEFT JOIN TradeType tt ON tt.TradeTypeID=b.TradeTypeID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID";

		/// <summary>
		/// 当前分公司的一个销售单（bLookAll 为 false 时只能是当前员工的）；没有时结束页面
		/// </summary>
		static DataRow _Sell_GetBill(int nSellBillID, bool bLookAll)
		{
			// @p2 carries bLookAll: true lets any operator's bill in the current branch through,
			// while false keeps only the current employee's.
			return _DataAccess._TestRow(_DataAccess._Table(strSellBillColumns + ", b.CrmLinkmanID, b.TradeTypeID, b.MoneyTypeID, b.Money_OtherRemark, b.DeliverAddress, b.Remark, b.Contract, b.ExamineResult, b.ExamineRemark,"
				+ " x.EmployeeName AS ExamineEmployeeName, b.ExamineTime, b.FlowStep, b.FilialeID" + strSellBillJoin + " LEFT JOIN Employee x ON x.EmployeeID=b.ExamineEmployeeID"
				+ " WHERE b.SellBillID=@p0 AND b.FilialeID=@p1 AND (@p2 OR b.OpEmployeeID=@p3)", nSellBillID, _DataAccess._FilialeID, bLookAll, _DataAccess._EmployeeID));
		}

		/// <summary>
		/// 预计出货日期：没有时为 ""，否则为 yyyy-MM-dd
		/// </summary>
		static string _ConsignDay(object oConsignDay)
		{
			// DBNull gives "", and a stored date is cut to its day.
			return oConsignDay == DBNull.Value ? "" : Convert.ToDateTime(oConsignDay).ToString("yyyy-MM-dd");
		}

		/// <summary>
		/// 销售单的型号，用于显示（型号、厂商、批号、封装、单价、数量、金额、含税、备注）
		/// </summary>
		static DataTable _Sell_Inventory(int nSellBillID)
		{
			// printf returns Price and Money as text with 4 decimals.
			return _DataAccess._Table("SELECT" + _Buy.strModelColumns + ", printf('%.4f', a.Price) AS Price, a.Number, printf('%.4f', a.Price*a.Number) AS Money, CASE WHEN a.IsTax THEN '是' ELSE '否' END AS IsTax, a.Remark"
				+ " FROM SellBillInventory a" + _Buy.strModelJoin + " WHERE a.SellBillID=@p0 ORDER BY a.SellBillInventoryID", nSellBillID);
		}
		#endregion

		#region 销售单
		/// <summary>
		/// 保存销售单的型号
		/// </summary>
		static void _Sell_SaveInventory(int nSellBillID, Struct_SellInventory[] arrInventory)
		{
			foreach (Struct_SellInventory thisInventory in arrInventory)
			{
				// Runs one insert per element; an empty array leaves the bill with no lines and a
				// goods total of 0.
				_DataAccess._Execute("INSERT INTO SellBillInventory (SellBillID, ModelID, BatchID, EnvelopID, Price, Number, IsTax, Remark) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
					nSellBillID, thisInventory.nModelID, thisInventory.nBatchID, thisInventory.nEnvelopID, thisInventory.dPrice, thisInventory.nNumber, thisInventory.bIsTax, thisInventory.strRemark);
			}
		}

		/// <summary>
		/// 当前员工添加销售单（客户联系人 nCrmLinkmanID），返回销售单编号；
		/// 分公司的软件开关不要求审批销售单时销售单立即为同意，bIsAudit 为 true（随后由 _Sell_AddNew_Flow 开始流程），否则等待审批
		/// </summary>
		public int _Sell_AddNew(int nCrmLinkmanID, string strConsignDay, int nTradeTypeID, double dMoney_Back, double dMoney_Freightage, double dMoney_Other, string strMoney_OtherRemark,
			int nMoneyTypeID, string strDeliverAddress, string strBillRemark, string strContract, Struct_SellInventory[] arrInventory, out bool bIsAudit)
		{
			bool bIfExamineSell, bIfExamineBuy;
			new _SetHelp()._GetSwitch(out bIfExamineSell, out bIfExamineBuy);
			bIsAudit = !bIfExamineSell;
			using (_DataAccess._Begin())
			{
				// The bill code comes from _SetHelp._NewBillCode(1, ...), and an empty consign day
				// is stored as null. An auto-agreed bill records result 1, remark "不需要审批", the
				// creator as examiner and the current time; otherwise it gets -1, "", 0 and null.
				// This method does not start the flow; the caller does that with _Sell_AddNew_Flow
				// when bIsAudit is true.
				int nSellBillID = _DataAccess._Insert("INSERT INTO SellBill (SellBillCode, FilialeID, OpEmployeeID, CrmLinkmanID, ConsignDay, TradeTypeID, Money_Back, Money_Freightage, Money_Other, Money_OtherRemark,"
					+ " MoneyTypeID, DeliverAddress, Remark, Contract, CreateTime, ExamineResult, ExamineRemark, ExamineEmployeeID, ExamineTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18)",
					_SetHelp._NewBillCode(1, "SellBill", "SellBillCode"), _DataAccess._FilialeID, _DataAccess._EmployeeID, nCrmLinkmanID, strConsignDay.Trim() == "" ? null : (object)Convert.ToDateTime(strConsignDay),
					nTradeTypeID, dMoney_Back, dMoney_Freightage, dMoney_Other, strMoney_OtherRemark, nMoneyTypeID, strDeliverAddress, strBillRemark, strContract, DateTime.Now,
					bIsAudit ? 1 : -1, bIsAudit ? "不需要审批" : "", bIsAudit ? _DataAccess._EmployeeID : 0, bIsAudit ? (object)DateTime.Now : null);
				_Sell_SaveInventory(nSellBillID, arrInventory);
				// _Commit comes after the bill and all its lines have been written.
				_DataAccess._Commit();
				return nSellBillID;
			}
		}

		/// <summary>
		/// 修改自己的还没有审批的销售单（型号全部换成新的）；已经审批的不能再修改
		/// </summary>
		public void _Sell_Modify(int nSellBillID, int nCrmLinkmanID, string strConsignDay, int nTradeTypeID, double dMoney_Back, double dMoney_Freightage, double dMoney_Other, string strMoney_OtherRemark,
			int nMoneyTypeID, string strDeliverAddress, string strBillRemark, string strContract, Struct_SellInventory[] arrInventory)
		{
			using (_DataAccess._Begin())
			{
				// The operator and ExamineResult=-1 are in the WHERE clause, so a bill that is
				// missing, belongs to someone else or is already examined updates no row and gets
				// the same refusal.
				if (_DataAccess._Execute("UPDATE SellBill SET CrmLinkmanID=@p1, ConsignDay=@p2, TradeTypeID=@p3, Money_Back=@p4, Money_Freightage=@p5, Money_Other=@p6, Money_OtherRemark=@p7, MoneyTypeID=@p8,"
					+ " DeliverAddress=@p9, Remark=@p10, Contract=@p11 WHERE SellBillID=@p0 AND OpEmployeeID=@p12 AND ExamineResult=-1", nSellBillID, nCrmLinkmanID,
					strConsignDay.Trim() == "" ? null : (object)Convert.ToDateTime(strConsignDay), nTradeTypeID, dMoney_Back, dMoney_Freightage, dMoney_Other, strMoney_OtherRemark, nMoneyTypeID,
					strDeliverAddress, strBillRemark, strContract, _DataAccess._EmployeeID) == 0)
				{
					_DataAccess._Refuse("该单据已经被审批不能再修改！");
				}
				// The lines are deleted and inserted again, so every SellBillInventoryID of the
				// bill changes on each edit.
				_DataAccess._Execute("DELETE FROM SellBillInventory WHERE SellBillID=@p0", nSellBillID);
				_Sell_SaveInventory(nSellBillID, arrInventory);
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 当前员工在当前分公司的销售单：按单号、客户关键字、日期和审批状态（2 为全部）查询，最近的在前
		/// </summary>
		public DataTable _Sell_ListData(string strSellBillCode, string strBeginTime, string strEndTime, string strCompanyName, int nExamineResult)
		{
			// The number given to _DateWhere is the argument index of strBeginTime (4), with
			// strEndTime next at 5, so the status placeholder is @p6; adding a parameter means
			// shifting all three. IFNULL lets bills without a company still match an empty
			// keyword.
			return _DataAccess._Table(strSellBillColumns + strSellBillJoin + " WHERE b.FilialeID=@p0 AND b.OpEmployeeID=@p1 AND b.SellBillCode LIKE '%' || @p2 || '%' AND IFNULL(c.CompanyName, '') LIKE '%' || @p3 || '%'"
				+ _DataAccess._DateWhere("b.CreateTime", 4) + " AND (@p6=2 OR b.ExamineResult=@p6) ORDER BY b.SellBillID DESC",
				_DataAccess._FilialeID, _DataAccess._EmployeeID, strSellBillCode.Trim(), strCompanyName.Trim(), strBeginTime.Trim(), strEndTime.Trim(), nExamineResult);
		}

		/// <summary>
		/// 审批人看到的当前分公司的销售单：按单号、客户关键字、日期和审批状态（2 为全部）查询，最近的在前
		/// </summary>
		public DataTable _Sell_BeAboutToExamine(string strSellBillCode, string strBeginTime, string strEndTime, string strCompanyName, int nExamineResult)
		{
			// Same layout with the begin date at index 3, so the status is @p5. There is no
			// operator filter, so every bill of the branch is listed.
			return _DataAccess._Table(strSellBillColumns + strSellBillJoin + " WHERE b.FilialeID=@p0 AND b.SellBillCode LIKE '%' || @p1 || '%' AND IFNULL(c.CompanyName, '') LIKE '%' || @p2 || '%'"
				+ _DataAccess._DateWhere("b.CreateTime", 3) + " AND (@p5=2 OR b.ExamineResult=@p5) ORDER BY b.SellBillID DESC",
				_DataAccess._FilialeID, strSellBillCode.Trim(), strCompanyName.Trim(), strBeginTime.Trim(), strEndTime.Trim(), nExamineResult);
		}

		/// <summary>
		/// 审批一个还没有审批的销售单（bExamine 同意或拒绝）；同意时返回 true（此后由 _Sell_AddNew_Flow 开始流程）
		/// </summary>
		public bool _Sell_BeAboutToExamine_Save(int nSellBillID, bool bExamine, string strExamineRemark)
		{
			// True only when a pending bill was updated and the answer is agree. False covers a
			// refusal as well as a bill that is missing, already examined or in another branch.
			return _DataAccess._Execute("UPDATE SellBill SET ExamineResult=@p1, ExamineRemark=@p2, ExamineEmployeeID=@p3, ExamineTime=@p4 WHERE SellBillID=@p0 AND FilialeID=@p5 AND ExamineResult=-1",
				nSellBillID, bExamine ? 1 : 0, strExamineRemark, _DataAccess._EmployeeID, DateTime.Now, _DataAccess._FilialeID) > 0 && bExamine;
		}

		/// <summary>
		/// 历史合同：当前分公司流程已经结束的销售单（bLookAll 为 false 时只有当前员工的），按单号、客户关键字和日期查询，最近的在前
		/// </summary>
		public DataTable _Sell_HistoryBargainList(string strSellBillCode, string strCompanyName, string strBeginTime, string strEndTime, bool bLookAll)
		{
			// Date index 5 follows the five fixed parameters; FlowStep 3 marks a finished flow.
			return _DataAccess._Table(strSellBillColumns + strSellBillJoin + " WHERE b.FilialeID=@p0 AND (@p1 OR b.OpEmployeeID=@p2) AND b.FlowStep=3 AND b.SellBillCode LIKE '%' || @p3 || '%'"
				+ " AND IFNULL(c.CompanyName, '') LIKE '%' || @p4 || '%'" + _DataAccess._DateWhere("b.CreateTime", 5) + " ORDER BY b.SellBillID DESC",
				_DataAccess._FilialeID, bLookAll, _DataAccess._EmployeeID, strSellBillCode.Trim(), strCompanyName.Trim(), strBeginTime.Trim(), strEndTime.Trim());
		}

		/// <summary>
		/// 运行中的合同：当前分公司同意的、流程还没有结束的销售单（bLookAll 为 false 时只有当前员工的），最近的在前
		/// </summary>
		public DataTable _Sell_NowBargainList(bool bLookAll)
		{
			// FlowStep<3 includes 0, so agreed bills whose flow has not started yet are listed as
			// running.
			return _DataAccess._Table(strSellBillColumns + strSellBillJoin + " WHERE b.FilialeID=@p0 AND (@p1 OR b.OpEmployeeID=@p2) AND b.ExamineResult=1 AND b.FlowStep<3 ORDER BY b.SellBillID DESC",
				_DataAccess._FilialeID, bLookAll, _DataAccess._EmployeeID);
		}

		/// <summary>
		/// 修改或查看一个销售单：返回它的型号，列为 SellBillInventoryID，然后按行项目输入表的顺序：型号、厂商、批号、封装、单价、数量、含税（"True"/"False"）、描述信息；
		/// strConsignDay 为 "" 或 yyyy-MM-dd，strExamineEmployeeName 是审批人
		/// </summary>
		public DataTable _Sell_ListData_Look(int nSellBillID, out int nCrmLinkmanID, out double dMoney_Freightage, out double dMoney_Back, out double dMoney_Other, out string strMoney_OtherRemark,
			out string strConsignDay, out int nTradeTypeID, out string strTradeTypeName, out int nMoneyTypeID, out string strMoneyTypeName, out string strDeliverAddress, out string strBillRemark,
			out string strContract, out int nExamineResult, out string strExamineEmployeeName, out DateTime dtExamineTime)
		{
			// Passing true lets this load any bill of the branch, not only the employee's own.
			DataRow drBill = _Sell_GetBill(nSellBillID, true);
			nCrmLinkmanID = Convert.ToInt32(drBill["CrmLinkmanID"]);
			dMoney_Freightage = Convert.ToDouble(drBill["Money_Freightage"]);
			dMoney_Back = Convert.ToDouble(drBill["Money_Back"]);
			dMoney_Other = Convert.ToDouble(drBill["Money_Other"]);
			strMoney_OtherRemark = drBill["Money_OtherRemark"].ToString();
			strConsignDay = _ConsignDay(drBill["ConsignDay"]);
			nTradeTypeID = Convert.ToInt32(drBill["TradeTypeID"]);
			strTradeTypeName = drBill["TradeTypeName"].ToString();
			nMoneyTypeID = Convert.ToInt32(drBill["MoneyTypeID"]);
			strMoneyTypeName = drBill["MoneyTypeName"].ToString();
			strDeliverAddress = drBill["DeliverAddress"].ToString();
			strBillRemark = drBill["Remark"].ToString();
			strContract = drBill["Contract"].ToString();
			nExamineResult = Convert.ToInt32(drBill["ExamineResult"]);
			strExamineEmployeeName = drBill["ExamineEmployeeName"].ToString();
			dtExamineTime = _Buy._Time(drBill["ExamineTime"]);
			// SellBillInventoryID comes first, so every grid column sits one place to the right.
			// IsTax is "True"/"False" to match the grid's "选择" type.
			return _DataAccess._Table("SELECT a.SellBillInventoryID," + _Buy.strModelColumns + ", printf('%.4f', a.Price) AS Price, a.Number, CASE WHEN a.IsTax THEN 'True' ELSE 'False' END AS IsTax, a.Remark"
				+ " FROM SellBillInventory a" + _Buy.strModelJoin + " WHERE a.SellBillID=@p0 ORDER BY a.SellBillInventoryID", nSellBillID);
		}

		/// <summary>
		/// 一个销售单的资料和它的型号（bLookAll 为 false 时只能是当前员工的）：bIsAudit 是否已经同意，nExamineResult、strExamineRemark、strExamineEmployeeName、dtExamineTime 是审批结果
		/// </summary>
		public DataTable _Sell_Get_BascInfoAndInventory(int nSellBillID, bool bLookAll, out string strSellBillCode, out DateTime dtCreateTime, out int nCrmLinkmanID, out double dAllMoney,
			out double dMoney_Freightage, out double dMoney_Back, out double dMoney_Other, out string strMoney_OtherRemark, out string strConsignDay, out string strTradeTypeName, out string strMoneyTypeName,
			out string strRemark, out string strContract, out bool bIsAudit, out int nTradeTypeID, out int nExamineResult, out string strExamineRemark, out string strExamineEmployeeName, out DateTime dtExamineTime)
		{
			DataRow drBill = _Sell_GetBill(nSellBillID, bLookAll);
			strSellBillCode = drBill["SellBillCode"].ToString();
			dtCreateTime = Convert.ToDateTime(drBill["CreateTime"]);
			nCrmLinkmanID = Convert.ToInt32(drBill["CrmLinkmanID"]);
			dAllMoney = Convert.ToDouble(drBill["AllMoney"]);
			dMoney_Freightage = Convert.ToDouble(drBill["Money_Freightage"]);
			dMoney_Back = Convert.ToDouble(drBill["Money_Back"]);
			dMoney_Other = Convert.ToDouble(drBill["Money_Other"]);
			strMoney_OtherRemark = drBill["Money_OtherRemark"].ToString();
			strConsignDay = _ConsignDay(drBill["ConsignDay"]);
			strTradeTypeName = drBill["TradeTypeName"].ToString();
			strMoneyTypeName = drBill["MoneyTypeName"].ToString();
			strRemark = drBill["Remark"].ToString();
			strContract = drBill["Contract"].ToString();
			nExamineResult = Convert.ToInt32(drBill["ExamineResult"]);
			// Only result 1 counts as agreed; -1 and 0 both give false.
			bIsAudit = nExamineResult == 1;
			nTradeTypeID = Convert.ToInt32(drBill["TradeTypeID"]);
			strExamineRemark = drBill["ExamineRemark"].ToString();
			strExamineEmployeeName = drBill["ExamineEmployeeName"].ToString();
			dtExamineTime = _Buy._Time(drBill["ExamineTime"]);
			return _Sell_Inventory(nSellBillID);
		}

		/// <summary>
		/// 一个销售单（bLookAll 为 false 时只能是当前员工的）的流程记录：InfoTitle、CreateTime、OpEmployeeName、Remark
		/// </summary>
		public DataTable _Sell_Stakeout(int nSellBillID, bool bLookAll)
		{
			// The bill row is discarded; the call only checks that the bill is visible. The log is
			// then read under "Sell", the same key _Sell_AddNew_Flow hands to _Buy._FlowNext.
			_Sell_GetBill(nSellBillID, bLookAll);
			return _Buy._FlowLog_List("Sell", nSellBillID);
		}

		/// <summary>
		/// 打印销售合同：返回型号（ModelName、ManufacturerName、Number、Price、Remark），客户公司的资料和当前分公司的地址（分公司的其他资料没有记录，为 ""）
		/// </summary>
		public DataTable _Sell_PrintGetInfo(int nSellBillID, out DateTime dtCreateTime, out string strMoneyTypeName,
			out string strCrmCompanyName, out string strCrmAddress, out string strCrmTel, out string strCrmFax, out string strCrmBank, out string strCrmBankNumber, out string strCrmTaxNumber, out string strCrmZipCode, out string strCrmOther1, out string strCrmOther2,
			out string strFilialeAddress, out string strFilialeTel, out string strFilialeFax, out string strFilialeBank, out string strFilialeBankNumber, out string strFilialeTaxNumber, out string strFilialeZipCode, out string strFilialeOther,
			out string strContract, out string strSellBillCode)
		{
			// Checks only the branch, not the operator. c.* brings in every company column, and of
			// the branch only FilialeAddress is read.
			DataRow drBill = _DataAccess._TestRow(_DataAccess._Table("SELECT b.SellBillCode, b.CreateTime, b.Contract, mt.MoneyTypeName, c.*, f.FilialeAddress FROM SellBill b LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID"
				+ " LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID LEFT JOIN Filiale f ON f.FilialeID=b.FilialeID"
				+ " WHERE b.SellBillID=@p0 AND b.FilialeID=@p1", nSellBillID, _DataAccess._FilialeID));
			dtCreateTime = Convert.ToDateTime(drBill["CreateTime"]);
			strMoneyTypeName = drBill["MoneyTypeName"].ToString();
			strCrmCompanyName = drBill["CompanyName"].ToString();
			strCrmAddress = drBill["Address"].ToString();
			strCrmTel = drBill["Tel"].ToString();
			strCrmFax = drBill["Fax"].ToString();
			strCrmBank = drBill["Bank"].ToString();
			strCrmBankNumber = drBill["BankNumber"].ToString();
			strCrmTaxNumber = drBill["TaxNumber"].ToString();
			strCrmZipCode = drBill["ZipCode"].ToString();
			strCrmOther1 = drBill["Other1"].ToString();
			strCrmOther2 = drBill["Other2"].ToString();
			strFilialeAddress = drBill["FilialeAddress"].ToString();
			// The other branch details have no source in this query and are returned as "".
			strFilialeTel = strFilialeFax = strFilialeBank = strFilialeBankNumber = strFilialeTaxNumber = strFilialeZipCode = strFilialeOther = "";
			strContract = drBill["Contract"].ToString();
			strSellBillCode = drBill["SellBillCode"].ToString();
			return _DataAccess._Table("SELECT" + _Buy.strModelColumns + ", a.Number, a.Price, a.Remark FROM SellBillInventory a" + _Buy.strModelJoin + " WHERE a.SellBillID=@p0 ORDER BY a.SellBillInventoryID", nSellBillID);
		}
		#endregion

		#region 销售退货
		/// <summary>
		/// 申请退货时的一个销售单：返回它已经出库的行（SellBillInventoryID、StoreroomID、型号、厂商、批号、封装、Price、IsTax、出库数量 OutNumber、已经申请退货的 ReturnNumber、Remark）；
		/// bIsExamineStay 是否有一个退货申请还在等待审批
		/// </summary>
		public DataTable _Sell_Return_GetSellInfo(int nSellBillID, out string strSellBillCode, out DateTime dtCreateTime, out int nCrmLinkmanID, out double dAllMoney, out double dMoney_Freightage,
			out double dMoney_Back, out double dMoney_Other, out string strMoney_OtherRemark, out string strConsignDay, out string strTradeTypeName, out string strMoneyTypeName, out string strRemark,
			out string strContract, out bool bIsExamineStay)
		{
			bool bIsAudit;
			int nTradeTypeID, nExamineResult;
			string strExamineRemark, strExamineEmployeeName;
			DateTime dtExamineTime;
			// Reused for its visibility check and header values; the lines it returns are dropped.
			_Sell_Get_BascInfoAndInventory(nSellBillID, true, out strSellBillCode, out dtCreateTime, out nCrmLinkmanID, out dAllMoney, out dMoney_Freightage, out dMoney_Back, out dMoney_Other,
				out strMoney_OtherRemark, out strConsignDay, out strTradeTypeName, out strMoneyTypeName, out strRemark, out strContract, out bIsAudit, out nTradeTypeID, out nExamineResult,
				out strExamineRemark, out strExamineEmployeeName, out dtExamineTime);
			// This is the same test _Sell_Retuan_AddNew uses to refuse a second pending return.
			bIsExamineStay = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM SellBackBill WHERE SellBillID=@p0 AND ExamineResult=-1", nSellBillID)) > 0;
			// strShippedLines keeps out-bill allocations with StockUpState 20 and HaveOut=1, and
			// StoreroomID>0 leaves out allocations still to be purchased, giving one row per
			// shipped (line, storeroom) pair. strReturnedNumber counts pending and agreed returns
			// but not refused ones, so a refused return frees its quantity again, and OutNumber
			// minus ReturnNumber is what can still be returned.
			return _DataAccess._Table("SELECT s.SellBillInventoryID, s.StoreroomID," + _Buy.strModelColumns + ", printf('%.4f', a.Price) AS Price, CASE WHEN a.IsTax THEN '是' ELSE '否' END AS IsTax,"
				+ " s.OutNumber, " + strReturnedNumber + " AS ReturnNumber, a.Remark FROM (" + strShippedLines + ") s JOIN SellBillInventory a ON a.SellBillInventoryID=s.SellBillInventoryID" + _Buy.strModelJoin
				+ " WHERE a.SellBillID=@p0 ORDER BY a.SellBillInventoryID, s.StoreroomID", nSellBillID);
		}

		/// <summary>
		/// 当前员工申请销售退货（等待审批）；一个销售单同时只能有一个等待审批的退货申请，每行的退货数量不能大于该行已经出库而还没有申请退货的数量
		/// </summary>
		public void _Sell_Retuan_AddNew(int nSellBillID, string strReturnInfo, double dCompensateMoney, string strCompensateMemo, ArrayList arrInventory)
		{
			// A return may be made against any operator's bill in the branch; the call only checks
			// that the bill exists there.
			_Sell_GetBill(nSellBillID, true);
			using (_DataAccess._Begin())
			{
				// The pending check runs inside the _Begin scope, before the new return bill is
				// inserted.
				if (Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM SellBackBill WHERE SellBillID=@p0 AND ExamineResult=-1", nSellBillID)) > 0)
				{
					_DataAccess._Refuse("您曾提交了一个退货申请，该操作申请审批后，才能进行第二次操作。");
				}
				// The return code comes from _SetHelp._NewBillCode(9, ...); ExamineResult is not
				// set by this insert.
				int nSellBackBillID = _DataAccess._Insert("INSERT INTO SellBackBill (SellBackBillCode, SellBillID, FilialeID, OpEmployeeID, ReturnInfo, CompensateMoney, CompensateMemo, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
					_SetHelp._NewBillCode(9, "SellBackBill", "SellBackBillCode"), nSellBillID, _DataAccess._FilialeID, _DataAccess._EmployeeID, strReturnInfo, dCompensateMoney, strCompensateMemo, DateTime.Now);
				// Each ArrayList item must be a Struct_ReturnSellBillInventory, or the foreach
				// cast throws InvalidCastException.
				foreach (Struct_ReturnSellBillInventory thisInventory in arrInventory)
				{
					// For example, 10 shipped from storeroom 3 with an agreed return of 4 leaves
					// 6: asking for 6 passes and asking for 7 is refused.
					object oCanReturn = _DataAccess._Scalar("SELECT s.OutNumber-" + strReturnedNumber + " FROM (" + strShippedLines + ") s JOIN SellBillInventory a ON a.SellBillInventoryID=s.SellBillInventoryID"
						+ " WHERE s.SellBillInventoryID=@p0 AND s.StoreroomID=@p1 AND a.SellBillID=@p2", thisInventory.nSellBillInventoryID, thisInventory.nStoreroomID, nSellBillID);
					// Null means the pair was not shipped or belongs to another bill; zero or
					// negative quantities are refused too.
					if (oCanReturn == null || thisInventory.nReturnNumber < 1 || thisInventory.nReturnNumber > Convert.ToInt32(oCanReturn))
					{
						_DataAccess._Refuse("退货数量不能大于已经出库而还没有退货的数量！");
					}
					_DataAccess._Execute("INSERT INTO SellBackBillInventory (SellBackBillID, SellBillInventoryID, StoreroomID, ReturnNumber) VALUES (@p0, @p1, @p2, @p3)",
						nSellBackBillID, thisInventory.nSellBillInventoryID, thisInventory.nStoreroomID, thisInventory.nReturnNumber);
				}
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 销售退货单的列（k 是 SellBackBill，b 是它的 SellBill）
		/// </summary>
		const string strSellBackColumns = "SELECT k.SellBackBillID, k.SellBackBillCode, b.SellBillCode, c.CompanyName, l.LinkmanName, e.EmployeeName AS OpEmployeeName, k.ReturnInfo, k.CreateTime,"
			+ " " + strSellBackMoney + " AS AllMoney, mt.MoneyTypeName, CASE k.ExamineResult WHEN -1 THEN '未审批' WHEN 1 THEN '同意' ELSE '拒绝' END AS ExamineResultName,"
			+ " CASE k.FlowStep WHEN 0 THEN '--' WHEN 1 THEN '待入库' WHEN 2 THEN '待付款' ELSE '流程结束' END AS FlowStepName"
			+ " FROM SellBackBill k JOIN SellBill b ON b.SellBillID=k.SellBillID LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID"
			+ " LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=k.OpEmployeeID";

		/// <summary>
		/// 当前员工在当前分公司的销售退货申请，最近的在前
		/// </summary>
		public DataTable _Sell_Retuan_List()
		{
			// strSellBackColumns already holds the FROM and JOIN part, so callers add only WHERE
			// and ORDER BY; the currency shown is the sales bill's.
			return _DataAccess._Table(strSellBackColumns + " WHERE k.FilialeID=@p0 AND k.OpEmployeeID=@p1 ORDER BY k.SellBackBillID DESC", _DataAccess._FilialeID, _DataAccess._EmployeeID);
		}

		/// <summary>
		/// 审批人看到的当前分公司的全部销售退货申请，最近的在前
		/// </summary>
		public DataTable _Sell_AllRetuanApplication_List()
		{
			// No operator filter: every return of the branch, whatever its status.
			return _DataAccess._Table(strSellBackColumns + " WHERE k.FilialeID=@p0 ORDER BY k.SellBackBillID DESC", _DataAccess._FilialeID);
		}

		/// <summary>
		/// 审批人看到的一个销售退货申请：dAllMoney 是应退金额，运费、退款、其他费用和 dtSellTime 是销售单的，dtFlowStopTime 是退货流程结束的时间；
		/// 返回退货的行（型号、厂商、批号、封装、Price、销售数量 Number、ReturnNumber、IsTax、Remark）
		/// </summary>
		public DataTable _Sell_AllRetuanApplication_Look(int nSellBackBillID, ref string strSellBackBillCode, ref string strReturnInfo, ref DateTime dtCreateTime, ref string strOpEmployeeName,
			ref string strCompanyName, ref string strTradeTypeName, ref double dAllMoney, ref double dMoney_Back, ref double dMoney_Freightage, ref double dMoney_Other, ref string strMoney_OtherRemark,
			ref string strMoneyTypeName, ref DateTime dtSellTime, ref DateTime dtFlowStopTime)
		{
			// Replace adds the extra columns just before the FROM. The pattern includes " k", so
			// it does not hit "FROM SellBackBillInventory r" inside the money subquery. The
			// TradeType join is appended after the constant's joins.
			DataRow drBill = _DataAccess._TestRow(_DataAccess._Table(strSellBackColumns.Replace(" FROM SellBackBill k", ", tt.TradeTypeName, b.Money_Back, b.Money_Freightage, b.Money_Other, b.Money_OtherRemark,"
				+ " b.CreateTime AS SellTime, k.FlowStopTime FROM SellBackBill k") + " LEFT JOIN TradeType tt ON tt.TradeTypeID=b.TradeTypeID WHERE k.SellBackBillID=@p0 AND k.FilialeID=@p1", nSellBackBillID, _DataAccess._FilialeID));
			strSellBackBillCode = drBill["SellBackBillCode"].ToString();
			strReturnInfo = drBill["ReturnInfo"].ToString();
			dtCreateTime = Convert.ToDateTime(drBill["CreateTime"]);
			strOpEmployeeName = drBill["OpEmployeeName"].ToString();
			strCompanyName = drBill["CompanyName"].ToString();
			strTradeTypeName = drBill["TradeTypeName"].ToString();
			dAllMoney = Convert.ToDouble(drBill["AllMoney"]);
			dMoney_Back = Convert.ToDouble(drBill["Money_Back"]);
			dMoney_Freightage = Convert.ToDouble(drBill["Money_Freightage"]);
			dMoney_Other = Convert.ToDouble(drBill["Money_Other"]);
			strMoney_OtherRemark = drBill["Money_OtherRemark"].ToString();
			strMoneyTypeName = drBill["MoneyTypeName"].ToString();
			// dtSellTime is the sales bill's CreateTime, not the return's.
			dtSellTime = Convert.ToDateTime(drBill["SellTime"]);
			dtFlowStopTime = _Buy._Time(drBill["FlowStopTime"]);
			// Number is the quantity sold on the line, and ReturnNumber the quantity in this
			// return.
			return _DataAccess._Table("SELECT" + _Buy.strModelColumns + ", printf('%.4f', a.Price) AS Price, a.Number, r.ReturnNumber, CASE WHEN a.IsTax THEN '是' ELSE '否' END AS IsTax, a.Remark"
				+ " FROM SellBackBillInventory r JOIN SellBillInventory a ON a.SellBillInventoryID=r.SellBillInventoryID" + _Buy.strModelJoin + " WHERE r.SellBackBillID=@p0 ORDER BY r.SellBackBillInventoryID", nSellBackBillID);
		}

		/// <summary>
		/// 审批一个还没有审批的销售退货申请；同意时返回 true（此后由 _Sell_Return_Flow 开始退货流程）
		/// </summary>
		public bool _Sell_Return_Examine(int nSellBackBillID, bool bExamine, string strExamineRemark)
		{
			// Uses the same guard as sales approval: only a pending return of the current branch
			// is changed, and true means agreed.
			return _DataAccess._Execute("UPDATE SellBackBill SET ExamineResult=@p1, ExamineRemark=@p2, ExamineEmployeeID=@p3, ExamineTime=@p4 WHERE SellBackBillID=@p0 AND FilialeID=@p5 AND ExamineResult=-1",
				nSellBackBillID, bExamine ? 1 : 0, strExamineRemark, _DataAccess._EmployeeID, DateTime.Now, _DataAccess._FilialeID) > 0 && bExamine;
		}
		#endregion

		#region 流程
		/// <summary>
		/// 销售单的流程前进一步：同意的销售单 → 生成待出库单（备货状态 20），走到待出库；出库完成 → 生成收款凭证（类型 20，应收销售单的应收金额），走到待收款；
		/// 收齐 → 流程结束（离开运行中的合同，成为历史合同）。条件不满足（没有同意、还没有出库、没有收齐）或流程已经结束时不变
		/// </summary>
		public void _Sell_AddNew_Flow(int nSellBillID)
		{
			using (_DataAccess._Begin())
			{
				// AllMoney and MoneyTypeName are added because _Buy._FlowNext receives this row;
				// the query has no branch filter.
				DataTable dtBill = _DataAccess._Table("SELECT b.*, " + strSellBillAllMoney + " AS AllMoney, mt.MoneyTypeName FROM SellBill b LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID WHERE b.SellBillID=@p0", nSellBillID);
				// A missing or not-agreed bill returns inside the _Begin scope with no write; this
				// method never calls _Commit itself.
				if (dtBill.Rows.Count == 0 || Convert.ToInt32(dtBill.Rows[0]["ExamineResult"]) != 1) return;
				// "Sell" is the FlowLog key _Sell_Stakeout reads back, and 20 is the sales type
				// number.
				_Buy._FlowNext("SellBill", "Sell", nSellBillID, dtBill.Rows[0], "销售单 " + dtBill.Rows[0]["SellBillCode"], 20);
			}
		}

		/// <summary>
		/// 销售退货单的流程前进一步：同意的退货单 → 生成待入库单（类型 11），走到待入库；入库完成 → 生成付款凭证（类型 11，应付退货单的应退金额），走到待付款；
		/// 付清 → 流程结束。条件不满足（没有同意、还没有入库、没有付清）或流程已经结束时不变
		/// </summary>
		public void _Sell_Return_Flow(int nSellBackBillID)
		{
			using (_DataAccess._Begin())
			{
				// strSellBackMoney values returned goods at the sales line price, so 2 returned at
				// 15 plus compensation 4 gives 34. The linkman and currency come from the joined
				// sales bill.
				DataTable dtBill = _DataAccess._Table("SELECT k.*, b.CrmLinkmanID, b.MoneyTypeID, mt.MoneyTypeName, " + strSellBackMoney + " AS AllMoney FROM SellBackBill k JOIN SellBill b ON b.SellBillID=k.SellBillID"
					+ " LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID WHERE k.SellBackBillID=@p0", nSellBackBillID);
				if (dtBill.Rows.Count == 0 || Convert.ToInt32(dtBill.Rows[0]["ExamineResult"]) != 1) return;
				// "SellBack" is the FlowLog key for returns, and 11 is the return type number.
				_Buy._FlowNext("SellBackBill", "SellBack", nSellBackBillID, dtBill.Rows[0], "销售退货单 " + dtBill.Rows[0]["SellBackBillCode"], 11);
			}
		}
		#endregion
	}
}
