/*
 * Handles purchasing for the current branch. An employee's application lists models, and once it
 * is approved (or immediately, when the branch switch asks for no approval) its lines join the
 * purchase queue. A purchase bill consumes queue lines, and a return bill takes back quantity from
 * lines of a received bill. Queries filter on _DataAccess._FilialeID and often _EmployeeID, and
 * the shared SQL fragments assume the fixed aliases a, b, i, k, m, t and v. Each call to
 * _Buy_AddNew_Flow or _Buy_BuyReturn_Flow moves a bill at most one step through _FlowNext, so
 * getting from new to finished takes at least three calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 采购管理：采购申请（BuyApplyBill）、采购单（BuyBill）、采购退货单（BuyBackBill）和它们的流程。
	/// 审批状态 ExamineResult：-1 未审批，0 拒绝，1 同意；查询条件中的 2 为全部。
	/// 同意的采购申请的型号进入采购队列，生成采购单时离开队列。
	/// 流程：每次调用 _Buy_AddNew_Flow（采购单）或 _Buy_BuyReturn_Flow（采购退货单）在条件满足时使该单据的流程前进一步，记入 FlowLog，
	/// 流程的位置保存在单据的 FlowStep：0 新单，1 待入库（退货为待出库），2 待付款（退货为待收款），3 流程结束。
	/// 库房入库、出库和财务收付款之后以同一单据编号再次调用这两个方法。
	/// </summary>
	public class _Buy
	{
		#region 结构
		/// <summary>
		/// 采购申请的一个型号
		/// </summary>
		public struct Struct_BuyApplyInventory
		{
			public int nModelID;
			public int nBatchID;
			public int nEnvelopID;
			/// <summary>
			/// nNumber times dEstimatePrice gives the estimated amounts shown in the list queries.
			/// </summary>
			public int nNumber;
			public double dEstimatePrice;
			public bool bIsTax;
			public string strRemark;
		}

		/// <summary>
		/// 采购单的一行：采购队列中的一个申请型号和它的采购价
		/// </summary>
		public struct Struct_BuyInventory
		{
			/// <summary>
			/// Must name an application line that is still in this branch's purchase queue when
			/// _Buy_AddNew runs. The quantity is read from that line, not stored here.
			/// </summary>
			public int nBuyApplyBillInventoryID;
			public double dBuyPrice;
			public double dAdvicePrice;
			public bool bIsTax;
			public string strRemark;
		}

		/// <summary>
		/// 采购退货的一行：采购单的行和退货数量
		/// </summary>
		public struct Struct_ReturnBuyBillInventory
		{
			public int nBuyBillInventoryID;
			/// <summary>
			/// Must be at least 1 and no more than the line's received quantity minus quantities
			/// already in pending or approved returns.
			/// </summary>
			public int nReturnNumber;
		}
		#endregion

		#region 公共
		/// <summary>
		/// 型号、厂商、批号、封装的名称（a 是带 ModelID、BatchID、EnvelopID 的表）
		/// </summary>
		internal const string strModelColumns = " m.ModelName, IFNULL(m.ManufacturerName, '') AS ManufacturerName, IFNULL(t.BatchName, '') AS BatchName, IFNULL(v.EnvelopName, '') AS EnvelopName";
		/// <summary>
		/// The LEFT JOINs keep lines whose batch or envelop is not set.
		/// </summary>
		internal const string strModelJoin = " LEFT JOIN Model m ON m.ModelID=a.ModelID LEFT JOIN Batch t ON t.BatchID=a.BatchID LEFT JOIN Envelop v ON v.EnvelopID=a.EnvelopID";

		/// <summary>
		/// 审批状态的名称（b 是单据）
		/// </summary>
		internal const string strExamineResultName = " CASE b.ExamineResult WHEN -1 THEN '未审批' WHEN 1 THEN '同意' ELSE '拒绝' END AS ExamineResultName";

		/// <summary>
		/// 采购单 b 的总金额：各行采购价乘数量，加运费和其他费用
		/// </summary>
		internal const string strBuyBillAllMoney = "((SELECT IFNULL(SUM(i.BuyPrice*a.Number), 0) FROM BuyBillInventory i JOIN BuyApplyBillInventory a ON a.BuyApplyBillInventoryID=i.BuyApplyBillInventoryID WHERE i.BuyBillID=b.BuyBillID)+b.Money_Freightage+b.Money_Other)";

		/// <summary>
		/// 采购队列：当前分公司同意的、还没有生成采购单的申请型号（a 是 BuyApplyBillInventory，b 是 BuyApplyBill）
		/// </summary>
		const string strBuyQueue = " b.FilialeID=@p0 AND b.ExamineResult=1 AND NOT EXISTS (SELECT 1 FROM BuyBillInventory i WHERE i.BuyApplyBillInventoryID=a.BuyApplyBillInventoryID)";

		/// <summary>
		/// 可以为空的时间
		/// </summary>
		internal static DateTime _Time(object oTime)
		{
			// Unapproved bills have NULL times, which are reported as DateTime.MinValue.
			return oTime == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(oTime);
		}
		#endregion

		#region 采购申请
		/// <summary>
		/// 保存采购申请的型号
		/// </summary>
		static void _BuyApply_SaveInventory(int nBuyApplyBillID, Struct_BuyApplyInventory[] arrInventory)
		{
			// Has no transaction of its own; both callers run it inside theirs, after the header
			// row exists.
			foreach (Struct_BuyApplyInventory thisInventory in arrInventory)
			{
				_DataAccess._Execute("INSERT INTO BuyApplyBillInventory (BuyApplyBillID, ModelID, BatchID, EnvelopID, Number, EstimatePrice, IsTax, Remark) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
					nBuyApplyBillID, thisInventory.nModelID, thisInventory.nBatchID, thisInventory.nEnvelopID, thisInventory.nNumber, thisInventory.dEstimatePrice, thisInventory.bIsTax, thisInventory.strRemark);
			}
		}

		/// <summary>
		/// 当前员工提出采购申请；分公司的软件开关不要求审批采购申请时，申请立即为同意，进入采购队列
		/// </summary>
		public void _BuyApply_AddNew(int nMoneyTypeID, string strRemark, Struct_BuyApplyInventory[] arrInventory)
		{
			bool bIfExamineSell, bIfExamineBuy;
			// The switch is read before the transaction opens, and only the purchase flag is used
			// here.
			new _SetHelp()._GetSwitch(out bIfExamineSell, out bIfExamineBuy);
			using (_DataAccess._Begin())
			{
				// Without approval, the bill is stored already decided: ExamineResult 1, remark
				// 不需要审批, the applicant as examiner, and the current time. With approval, it waits
				// at -1 with examiner 0 and a NULL time. Bill code kind 3 numbers applications.
				int nBuyApplyBillID = _DataAccess._Insert("INSERT INTO BuyApplyBill (BuyApplyBillCode, FilialeID, OpEmployeeID, MoneyTypeID, Remark, CreateTime, ExamineResult, ExamineRemark, ExamineEmployeeID, ExamineTime)"
					+ " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", _SetHelp._NewBillCode(3, "BuyApplyBill", "BuyApplyBillCode"), _DataAccess._FilialeID, _DataAccess._EmployeeID,
					nMoneyTypeID, strRemark, DateTime.Now, bIfExamineBuy ? -1 : 1, bIfExamineBuy ? "" : "不需要审批", bIfExamineBuy ? 0 : _DataAccess._EmployeeID, bIfExamineBuy ? null : (object)DateTime.Now);
				_BuyApply_SaveInventory(nBuyApplyBillID, arrInventory);
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 修改自己的还没有审批的采购申请（型号全部换成新的）；已经审批的不能再修改
		/// </summary>
		public void _BuyApply_Modify(int nBuyApplyBillID, int nMoneyTypeID, string strRemark, Struct_BuyApplyInventory[] arrInventory)
		{
			using (_DataAccess._Begin())
			{
				// The update only matches the applicant's own bill while it is still at -1. Zero
				// affected rows means the bill is someone else's or already decided, and the
				// refusal is raised before the lines are touched.
				if (_DataAccess._Execute("UPDATE BuyApplyBill SET MoneyTypeID=@p1, Remark=@p2 WHERE BuyApplyBillID=@p0 AND OpEmployeeID=@p3 AND ExamineResult=-1", nBuyApplyBillID, nMoneyTypeID, strRemark, _DataAccess._EmployeeID) == 0)
				{
					_DataAccess._Refuse("该单据已经被审批不能再修改！");
				}
				// The old lines are deleted and the new set inserted, so line IDs change on every
				// edit; lines of an unapproved application are not yet in the purchase queue.
				_DataAccess._Execute("DELETE FROM BuyApplyBillInventory WHERE BuyApplyBillID=@p0", nBuyApplyBillID);
				_BuyApply_SaveInventory(nBuyApplyBillID, arrInventory);
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 采购申请的列（b 是 BuyApplyBill）
		/// </summary>
		const string strBuyApplyColumns = "SELECT b.BuyApplyBillID, b.BuyApplyBillCode, e.EmployeeName AS ApplyEmployeeName, mt.MoneyTypeName,"
			+ " (SELECT IFNULL(SUM(Number*EstimatePrice), 0) FROM BuyApplyBillInventory WHERE BuyApplyBillID=b.BuyApplyBillID) AS AllEstimatePrice, b.Remark, b.CreateTime," + strExamineResultName
			+ " FROM BuyApplyBill b LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID";

		/// <summary>
		/// 当前员工在当前分公司的采购申请：按单号关键字、日期和审批状态（2 为全部）查询，最近的在前
		/// </summary>
		public DataTable _BuyApply_ListData(string strBuyApplyBillCode, string strBeginTime, string strEndTime, int nExamineResult)
		{
			// Arguments are ordered so the begin and end times sit at @p3 and @p4, the index
			// handed to _DateWhere. That leaves @p5 for the approval filter, where 2 turns the
			// filter off.
			return _DataAccess._Table(strBuyApplyColumns + " WHERE b.FilialeID=@p0 AND b.OpEmployeeID=@p1 AND b.BuyApplyBillCode LIKE '%' || @p2 || '%'" + _DataAccess._DateWhere("b.CreateTime", 3)
				+ " AND (@p5=2 OR b.ExamineResult=@p5) ORDER BY b.BuyApplyBillID DESC", _DataAccess._FilialeID, _DataAccess._EmployeeID, strBuyApplyBillCode.Trim(), strBeginTime.Trim(), strEndTime.Trim(), nExamineResult);
		}

		/// <summary>
		/// 审批人看到的当前分公司的采购申请：按单号、申请人关键字、日期和审批状态（2 为全部）查询，最近的在前
		/// </summary>
		public DataTable _BuyApply_ListExamine(string strBuyApplyBillCode, string strApplyEmployeeName, string strBeginTime, string strEndTime, int nExamineResult)
		{
			// The times again sit at @p3 and @p4, and the applicant filter matches the joined
			// employee name.
			return _DataAccess._Table(strBuyApplyColumns + " WHERE b.FilialeID=@p0 AND b.BuyApplyBillCode LIKE '%' || @p1 || '%' AND e.EmployeeName LIKE '%' || @p2 || '%'" + _DataAccess._DateWhere("b.CreateTime", 3)
				+ " AND (@p5=2 OR b.ExamineResult=@p5) ORDER BY b.BuyApplyBillID DESC", _DataAccess._FilialeID, strBuyApplyBillCode.Trim(), strApplyEmployeeName.Trim(), strBeginTime.Trim(), strEndTime.Trim(), nExamineResult);
		}

		/// <summary>
		/// 一个采购申请：返回它的型号，列为 MoneyTypeName、AllEstimatePrice（该行金额），然后按行项目输入表的顺序：
		/// 型号、厂商、批号、封装、数量、估计单价、含税（"True"/"False"）、描述信息。没有该申请时结束页面
		/// </summary>
		public DataTable _BuyApply_ListExamineLook(int nBuyApplyBillID, out double dAllEstimatePrice, out int nMoneyTypeID, out string strOpEmployeeName, out string strMoneyTypeName,
			out string strRemark, out int nExamineResult, out string strExamineRemark, out string strExamineEmployeeName, out DateTime dtExamineTime)
		{
			// Replace splices the extra columns in front of the FROM of the shared column list and
			// reuses its joins. The branch filter keeps other branches' applications out.
			DataRow drBill = _DataAccess._TestRow(_DataAccess._Table(strBuyApplyColumns.Replace(" FROM BuyApplyBill b", ", b.MoneyTypeID, b.ExamineResult, b.ExamineRemark, x.EmployeeName AS ExamineEmployeeName, b.ExamineTime FROM BuyApplyBill b")
				+ " LEFT JOIN Employee x ON x.EmployeeID=b.ExamineEmployeeID WHERE b.BuyApplyBillID=@p0 AND b.FilialeID=@p1", nBuyApplyBillID, _DataAccess._FilialeID));
			dAllEstimatePrice = Convert.ToDouble(drBill["AllEstimatePrice"]);
			nMoneyTypeID = Convert.ToInt32(drBill["MoneyTypeID"]);
			strOpEmployeeName = drBill["ApplyEmployeeName"].ToString();
			strMoneyTypeName = drBill["MoneyTypeName"].ToString();
			strRemark = drBill["Remark"].ToString();
			nExamineResult = Convert.ToInt32(drBill["ExamineResult"]);
			strExamineRemark = drBill["ExamineRemark"].ToString();
			strExamineEmployeeName = drBill["ExamineEmployeeName"].ToString();
			// An application still awaiting approval has no ExamineTime and reports
			// DateTime.MinValue.
			dtExamineTime = _Time(drBill["ExamineTime"]);
			// AllEstimatePrice here is per line (quantity × price), unlike the application total.
			// Prices are text with four decimals, and IsTax is the string True or False.
			return _DataAccess._Table("SELECT mt.MoneyTypeName, a.Number*a.EstimatePrice AS AllEstimatePrice," + strModelColumns + ", a.Number, printf('%.4f', a.EstimatePrice) AS EstimatePrice,"
				+ " CASE WHEN a.IsTax THEN 'True' ELSE 'False' END AS IsTax, a.Remark FROM BuyApplyBillInventory a JOIN BuyApplyBill b ON b.BuyApplyBillID=a.BuyApplyBillID"
				+ " LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID" + strModelJoin + " WHERE a.BuyApplyBillID=@p0 ORDER BY a.BuyApplyBillInventoryID", nBuyApplyBillID);
		}

		/// <summary>
		/// 审批一个还没有审批的采购申请（bExamine 同意或拒绝）；同意的申请进入采购队列
		/// </summary>
		public void _BuyApply_ListExamineSave(int nBuyApplyBillID, bool bExamine, string strExamineRemark)
		{
			// Only a bill at -1 in the current branch changes, so a second decision on the same
			// bill is ignored without any signal.
			_DataAccess._Execute("UPDATE BuyApplyBill SET ExamineResult=@p1, ExamineRemark=@p2, ExamineEmployeeID=@p3, ExamineTime=@p4 WHERE BuyApplyBillID=@p0 AND FilialeID=@p5 AND ExamineResult=-1",
				nBuyApplyBillID, bExamine ? 1 : 0, strExamineRemark, _DataAccess._EmployeeID, DateTime.Now, _DataAccess._FilialeID);
		}
		#endregion

		#region 采购单
		/// <summary>
		/// 采购队列：当前分公司同意的、还没有采购的申请型号
		/// </summary>
		public DataTable _Buy_BuyQueueList()
		{
			// Lists exactly the rows that _Buy_AddNew will accept, in line ID order.
			return _DataAccess._Table("SELECT a.BuyApplyBillInventoryID, b.BuyApplyBillCode, e.EmployeeName AS ApplyEmployeeName," + strModelColumns + ", a.Number, a.EstimatePrice, mt.MoneyTypeName, a.IsTax, a.Remark"
				+ " FROM BuyApplyBillInventory a JOIN BuyApplyBill b ON b.BuyApplyBillID=a.BuyApplyBillID LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID"
				+ strModelJoin + " WHERE" + strBuyQueue + " ORDER BY a.BuyApplyBillInventoryID", _DataAccess._FilialeID);
		}

		/// <summary>
		/// 当前员工用采购队列中的申请型号生成采购单（供应商联系人 nCrmLinkmanID），返回采购单编号；型号已经不在队列中时不保存
		/// </summary>
		public int _Buy_AddNew(int nCrmLinkmanID, double dMoney_Freightage, double dMoney_Other, string strMoney_OtherRemark, int nMoneyTypeID, string strConsignDay, int nTradeTypeID,
			string strBillRemark, string strContract, Struct_BuyInventory[] arrInventory)
		{
			using (_DataAccess._Begin())
			{
				// The header is inserted first so its ID can tag the lines. Bill code kind 2
				// numbers purchase bills.
				int nBuyBillID = _DataAccess._Insert("INSERT INTO BuyBill (BuyBillCode, FilialeID, OpEmployeeID, CrmLinkmanID, Money_Freightage, Money_Other, Money_OtherRemark, MoneyTypeID, ConsignDay, TradeTypeID, Remark, Contract, CreateTime)"
					+ " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)", _SetHelp._NewBillCode(2, "BuyBill", "BuyBillCode"), _DataAccess._FilialeID, _DataAccess._EmployeeID,
					nCrmLinkmanID, dMoney_Freightage, dMoney_Other, strMoney_OtherRemark, nMoneyTypeID, strConsignDay, nTradeTypeID, strBillRemark, strContract, DateTime.Now);
				foreach (Struct_BuyInventory thisInventory in arrInventory)
				{
					// Each line is checked inside the same transaction after the earlier lines are
					// inserted. Listing one application line twice therefore fails on the second
					// copy, because the first copy has already taken it out of the queue.
					if (Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM BuyApplyBillInventory a JOIN BuyApplyBill b ON b.BuyApplyBillID=a.BuyApplyBillID WHERE" + strBuyQueue + " AND a.BuyApplyBillInventoryID=@p1",
						_DataAccess._FilialeID, thisInventory.nBuyApplyBillInventoryID)) == 0)
					{
						_DataAccess._Refuse("选择的采购需求已经不在采购队列中！");
					}
					_DataAccess._Execute("INSERT INTO BuyBillInventory (BuyBillID, BuyApplyBillInventoryID, BuyPrice, AdvicePrice, IsTax, Remark) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
						nBuyBillID, thisInventory.nBuyApplyBillInventoryID, thisInventory.dBuyPrice, thisInventory.dAdvicePrice, thisInventory.bIsTax, thisInventory.strRemark);
				}
				_DataAccess._Commit();
				// The returned ID is the key that _Buy_AddNew_Flow and _Buy_BuyingList_Look take.
				return nBuyBillID;
			}
		}

		/// <summary>
		/// 采购单的列（b 是 BuyBill）
		/// </summary>
		const string strBuyBillColumns = "SELECT b.BuyBillID, b.BuyBillCode, c.CompanyName, l.LinkmanName, tt.TradeTypeName, mt.MoneyTypeName, b.CreateTime, e.EmployeeName AS OpEmployeeName,"
			+ " CASE b.FlowStep WHEN 0 THEN '新单' WHEN 1 THEN '待入库' WHEN 2 THEN '待付款' ELSE '流程结束' END AS FlowStepName";
		/// <summary>
		/// The supplier company is reached through the contact, so a bill whose contact row is
		/// missing shows no company name.
		/// </summary>
		const string strBuyBillJoin = " FROM BuyBill b LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID"
			+ " LEFT JOIN TradeType tt ON tt.TradeTypeID=b.TradeTypeID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID";

		/// <summary>
		/// 当前分公司的采购单（bLookThisAll 为 false 时只有当前员工的）：按单号、供应商关键字和日期查询，
		/// bHaveFlowStop 为 true 时是流程已经结束的，否则是流程还在运行的，最近的在前
		/// </summary>
		public DataTable _Buy_BuyingList(string strBuyBillCode, string strCompanyName, string strBeginTime, string strEndTime, bool bHaveFlowStop, bool bLookThisAll)
		{
			// (@p1 OR …) shows the whole branch when bLookThisAll is true. (b.FlowStep=3)=@p7
			// compares the finished test with the flag, so true lists finished bills and false
			// lists bills at steps 0 to 2. The times sit at @p5 and @p6.
			return _DataAccess._Table(strBuyBillColumns + strBuyBillJoin + " WHERE b.FilialeID=@p0 AND (@p1 OR b.OpEmployeeID=@p2) AND b.BuyBillCode LIKE '%' || @p3 || '%' AND IFNULL(c.CompanyName, '') LIKE '%' || @p4 || '%'"
				+ _DataAccess._DateWhere("b.CreateTime", 5) + " AND (b.FlowStep=3)=@p7 ORDER BY b.BuyBillID DESC",
				_DataAccess._FilialeID, bLookThisAll, _DataAccess._EmployeeID, strBuyBillCode.Trim(), strCompanyName.Trim(), strBeginTime.Trim(), strEndTime.Trim(), bHaveFlowStop);
		}

		/// <summary>
		/// 一个采购单的资料（没有时结束页面）
		/// </summary>
		static DataRow _Buy_GetBill(int nBuyBillID, out string strBillCode, out int nCrmLinkmanID, out double dMoney_Freightage, out double dMoney_Other, out string strMoney_OtherRemark,
			out string strMoneyTypeName, out string strConsignDay, out string strTradeTypeName, out DateTime dtCreateTime)
		{
			// Adds the columns the detail and flow views need. The branch filter stops a bill ID
			// from another branch being shown.
			DataRow drBill = _DataAccess._TestRow(_DataAccess._Table(strBuyBillColumns + ", b.CrmLinkmanID, b.Money_Freightage, b.Money_Other, b.Money_OtherRemark, b.ConsignDay, b.Remark, b.FlowStep" + strBuyBillJoin
				+ " WHERE b.BuyBillID=@p0 AND b.FilialeID=@p1", nBuyBillID, _DataAccess._FilialeID));
			strBillCode = drBill["BuyBillCode"].ToString();
			nCrmLinkmanID = Convert.ToInt32(drBill["CrmLinkmanID"]);
			dMoney_Freightage = Convert.ToDouble(drBill["Money_Freightage"]);
			dMoney_Other = Convert.ToDouble(drBill["Money_Other"]);
			strMoney_OtherRemark = drBill["Money_OtherRemark"].ToString();
			strMoneyTypeName = drBill["MoneyTypeName"].ToString();
			strConsignDay = drBill["ConsignDay"].ToString();
			strTradeTypeName = drBill["TradeTypeName"].ToString();
			dtCreateTime = Convert.ToDateTime(drBill["CreateTime"]);
			return drBill;
		}

		/// <summary>
		/// 一个采购单：Tables[0] 它的型号（bShowBuyPrice 为 false 时采购价为空），Tables[1] 它的流程记录（InfoTitle、CreateTime、OpEmployeeName、Remark）
		/// </summary>
		public DataSet _Buy_BuyingList_Look(int nBuyBillID, bool bShowBuyPrice, out string strBillCode, out int nCrmLinkmanID, out double dMoney_Freightage, out double dMoney_Other,
			out string strMoney_OtherRemark, out string strMoneyTypeName, out string strConsignDay, out string strTradeTypeName, out DateTime dtCreateTime, out bool bIsFlowStop, out string strRemark)
		{
			DataRow drBill = _Buy_GetBill(nBuyBillID, out strBillCode, out nCrmLinkmanID, out dMoney_Freightage, out dMoney_Other, out strMoney_OtherRemark, out strMoneyTypeName, out strConsignDay, out strTradeTypeName, out dtCreateTime);
			// Step 3 is the only finished state.
			bIsFlowStop = Convert.ToInt32(drBill["FlowStep"]) == 3;
			strRemark = drBill["Remark"].ToString();
			DataSet dsBill = new DataSet();
			// @p1 blanks the purchase price when bShowBuyPrice is false, while the advised price
			// is still shown.
			dsBill.Tables.Add(_DataAccess._Table("SELECT" + strModelColumns + ", a.Number, CASE WHEN @p1 THEN printf('%.4f', i.BuyPrice) ELSE '' END AS BuyPrice, printf('%.4f', i.AdvicePrice) AS AdvicePrice,"
				+ " CASE WHEN i.IsTax THEN '是' ELSE '否' END AS IsTax, i.Remark FROM BuyBillInventory i JOIN BuyApplyBillInventory a ON a.BuyApplyBillInventoryID=i.BuyApplyBillInventoryID" + strModelJoin
				+ " WHERE i.BuyBillID=@p0 ORDER BY i.BuyBillInventoryID", nBuyBillID, bShowBuyPrice));
			// This bill's log rows are stored under the kind Buy.
			dsBill.Tables.Add(_FlowLog_List("Buy", nBuyBillID));
			return dsBill;
		}
		#endregion

		#region 采购退货
		/// <summary>
		/// 采购单行 i 已经申请退货（未审批或同意）的数量
		/// </summary>
		const string strReturnedNumber = "(SELECT IFNULL(SUM(r.ReturnNumber), 0) FROM BuyBackBillInventory r JOIN BuyBackBill k ON k.BuyBackBillID=r.BuyBackBillID WHERE r.BuyBillInventoryID=i.BuyBillInventoryID AND k.ExamineResult<>0)";

		/// <summary>
		/// 可以退货的采购单：当前分公司已经入库的采购单，按单号、供应商关键字和日期查询，最近的在前
		/// </summary>
		public DataTable _Buy_BuyReturn_List(string strBuyBillCode, string strCompanyName, string strBeginTime, string strEndTime)
		{
			// FlowStep 2 or more means the goods were received, so new bills and bills still
			// waiting for stock are left out. HaveReturn counts any earlier return, refused ones
			// included.
			return _DataAccess._Table(strBuyBillColumns + ", CASE WHEN EXISTS (SELECT 1 FROM BuyBackBill WHERE BuyBillID=b.BuyBillID) THEN '曾经申请过退货' ELSE '--' END AS HaveReturn" + strBuyBillJoin
				+ " WHERE b.FilialeID=@p0 AND b.FlowStep>=2 AND b.BuyBillCode LIKE '%' || @p1 || '%' AND IFNULL(c.CompanyName, '') LIKE '%' || @p2 || '%'" + _DataAccess._DateWhere("b.CreateTime", 3) + " ORDER BY b.BuyBillID DESC",
				_DataAccess._FilialeID, strBuyBillCode.Trim(), strCompanyName.Trim(), strBeginTime.Trim(), strEndTime.Trim());
		}

		/// <summary>
		/// 申请退货时的一个采购单：返回它的行（BuyBillInventoryID、型号、厂商、批号、封装、BuyPrice、Number、已经申请退货的 ReturnNumber）；
		/// bHaveHistoryReturn 是否曾经申请过退货
		/// </summary>
		public DataTable _Buy_BuyReturn_ListAInfo(int nBuyBillID, out string strBillCode, out int nCrmLinkmanID, out double dMoney_Freightage, out double dMoney_Other, out string strMoney_OtherRemark,
			out string strMoneyTypeName, out string strConsignDay, out string strTradeTypeName, out DateTime dtCreateTime, out bool bHaveHistoryReturn)
		{
			_Buy_GetBill(nBuyBillID, out strBillCode, out nCrmLinkmanID, out dMoney_Freightage, out dMoney_Other, out strMoney_OtherRemark, out strMoneyTypeName, out strConsignDay, out strTradeTypeName, out dtCreateTime);
			// Every return bill counts, whatever its approval state.
			bHaveHistoryReturn = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM BuyBackBill WHERE BuyBillID=@p0", nBuyBillID)) > 0;
			// ReturnNumber is the quantity already in pending or approved returns. Refused returns
			// (ExamineResult 0) are not counted, so their quantity can be requested again.
			return _DataAccess._Table("SELECT i.BuyBillInventoryID," + strModelColumns + ", printf('%.4f', i.BuyPrice) AS BuyPrice, a.Number, " + strReturnedNumber + " AS ReturnNumber"
				+ " FROM BuyBillInventory i JOIN BuyApplyBillInventory a ON a.BuyApplyBillInventoryID=i.BuyApplyBillInventoryID" + strModelJoin + " WHERE i.BuyBillID=@p0 ORDER BY i.BuyBillInventoryID", nBuyBillID);
		}

		/// <summary>
		/// 当前员工申请采购退货（等待审批）；每行的退货数量不能大于该行已经入库而还没有申请退货的数量
		/// </summary>
		public void _Buy_Retuan_AddNew(int nBuyBillID, string strReturnInfo, ArrayList arrInventory)
		{
			using (_DataAccess._Begin())
			{
				// The header is written before the lines are validated. Bill code kind 10 numbers
				// purchase returns.
				int nBuyBackBillID = _DataAccess._Insert("INSERT INTO BuyBackBill (BuyBackBillCode, BuyBillID, FilialeID, OpEmployeeID, ReturnInfo, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
					_SetHelp._NewBillCode(10, "BuyBackBill", "BuyBackBillCode"), nBuyBillID, _DataAccess._FilialeID, _DataAccess._EmployeeID, strReturnInfo, DateTime.Now);
				// arrInventory is untyped, so foreach casts each element to
				// Struct_ReturnBuyBillInventory, and an element of any other type throws
				// InvalidCastException.
				foreach (Struct_ReturnBuyBillInventory thisInventory in arrInventory)
				{
					// The returnable quantity is the line's quantity once the bill has been
					// received (otherwise 0), minus quantities in pending or approved returns. For
					// a received line of 10 with 3 pending and 1 refused, 10 − 3 = 7 remain. The
					// scalar is null when the line is not on this bill in this branch.
					object oCanReturn = _DataAccess._Scalar("SELECT CASE WHEN b.FlowStep>=2 THEN a.Number ELSE 0 END-" + strReturnedNumber + " FROM BuyBillInventory i JOIN BuyBill b ON b.BuyBillID=i.BuyBillID"
						+ " JOIN BuyApplyBillInventory a ON a.BuyApplyBillInventoryID=i.BuyApplyBillInventoryID WHERE i.BuyBillInventoryID=@p0 AND i.BuyBillID=@p1 AND b.FilialeID=@p2",
						thisInventory.nBuyBillInventoryID, nBuyBillID, _DataAccess._FilialeID);
					// A null result, a request below 1, or a request above the remainder takes the
					// refusal path. With 7 remaining, 8 is refused and 7 is accepted.
					if (oCanReturn == null || thisInventory.nReturnNumber < 1 || thisInventory.nReturnNumber > Convert.ToInt32(oCanReturn))
					{
						_DataAccess._Refuse("退货数量不能大于采购入库后还没有退货的数量！");
					}
					_DataAccess._Execute("INSERT INTO BuyBackBillInventory (BuyBackBillID, BuyBillInventoryID, ReturnNumber) VALUES (@p0, @p1, @p2)", nBuyBackBillID, thisInventory.nBuyBillInventoryID, thisInventory.nReturnNumber);
				}
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 采购退货单的列（k 是 BuyBackBill，b 是它的 BuyBill）
		/// </summary>
		const string strBuyBackColumns = "SELECT k.BuyBackBillID, k.BuyBackBillCode, b.BuyBillCode, c.CompanyName, l.LinkmanName, e.EmployeeName AS OpEmployeeName, k.CreateTime,"
			+ " CASE k.ExamineResult WHEN -1 THEN '未审批' WHEN 1 THEN '同意' ELSE '拒绝' END AS ExamineResultName,"
			+ " CASE k.FlowStep WHEN 0 THEN '--' WHEN 1 THEN '待出库' WHEN 2 THEN '待收款' ELSE '流程结束' END AS FlowStepName"
			+ " FROM BuyBackBill k JOIN BuyBill b ON b.BuyBillID=k.BuyBillID LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID"
			+ " LEFT JOIN Employee e ON e.EmployeeID=k.OpEmployeeID";

		/// <summary>
		/// 当前员工在当前分公司的采购退货单：按退货单号、供应商关键字、日期和审批状态（2 为全部）查询，最近的在前
		/// </summary>
		public DataTable _Buy_MyReturnList(string strBuyBackBillCode, string strCompanyName, string strBeginTime, string strEndTime, int nExamineResult)
		{
			// The times sit at @p4 and @p5, and the approval filter at @p6.
			return _DataAccess._Table(strBuyBackColumns + " WHERE k.FilialeID=@p0 AND k.OpEmployeeID=@p1 AND k.BuyBackBillCode LIKE '%' || @p2 || '%' AND IFNULL(c.CompanyName, '') LIKE '%' || @p3 || '%'"
				+ _DataAccess._DateWhere("k.CreateTime", 4) + " AND (@p6=2 OR k.ExamineResult=@p6) ORDER BY k.BuyBackBillID DESC",
				_DataAccess._FilialeID, _DataAccess._EmployeeID, strBuyBackBillCode.Trim(), strCompanyName.Trim(), strBeginTime.Trim(), strEndTime.Trim(), nExamineResult);
		}

		/// <summary>
		/// 审批人看到的当前分公司的采购退货单：按日期、供应商和联系人关键字、审批状态（2 为全部）查询，最近的在前
		/// </summary>
		public DataTable _Buy_BuyReturn_ExamineList(string strBeginTime, string strEndTime, string strCompanyName, string strLinkmanName, int nExamineResult)
		{
			// Here the times come first, at @p1 and @p2, so the company and contact filters use
			// @p3 and @p4.
			return _DataAccess._Table(strBuyBackColumns + " WHERE k.FilialeID=@p0" + _DataAccess._DateWhere("k.CreateTime", 1) + " AND IFNULL(c.CompanyName, '') LIKE '%' || @p3 || '%' AND IFNULL(l.LinkmanName, '') LIKE '%' || @p4 || '%'"
				+ " AND (@p5=2 OR k.ExamineResult=@p5) ORDER BY k.BuyBackBillID DESC",
				_DataAccess._FilialeID, strBeginTime.Trim(), strEndTime.Trim(), strCompanyName.Trim(), strLinkmanName.Trim(), nExamineResult);
		}

		/// <summary>
		/// 一个采购退货单（没有时结束页面）
		/// </summary>
		static DataRow _Buy_GetBuyBack(int nBuyBackBillID)
		{
			// Replace inserts the examination, flow and purchase-bill columns before FROM, and the
			// extra joins follow the shared ones.
			return _DataAccess._TestRow(_DataAccess._Table(strBuyBackColumns.Replace(" FROM BuyBackBill k", ", k.ReturnInfo, k.ExamineResult, k.ExamineRemark, x.EmployeeName AS ExamineEmployeeName, k.ExamineTime, k.FlowStep,"
				+ " b.CrmLinkmanID, b.CreateTime AS BuyTime, mt.MoneyTypeName FROM BuyBackBill k") + " LEFT JOIN Employee x ON x.EmployeeID=k.ExamineEmployeeID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID"
				+ " WHERE k.BuyBackBillID=@p0 AND k.FilialeID=@p1", nBuyBackBillID, _DataAccess._FilialeID));
		}

		/// <summary>
		/// 采购退货单 k 的行（型号、厂商、批号、封装、采购数量 Number、退货数量 ReturnNumber、含税、采购价 BuyPrice、备注）
		/// </summary>
		static DataTable _Buy_BuyBackInventory(int nBuyBackBillID)
		{
			return _DataAccess._Table("SELECT" + strModelColumns + ", a.Number, r.ReturnNumber, CASE WHEN i.IsTax THEN '是' ELSE '否' END AS IsTax, printf('%.4f', i.BuyPrice) AS BuyPrice, i.Remark"
				+ " FROM BuyBackBillInventory r JOIN BuyBillInventory i ON i.BuyBillInventoryID=r.BuyBillInventoryID JOIN BuyApplyBillInventory a ON a.BuyApplyBillInventoryID=i.BuyApplyBillInventoryID"
				+ strModelJoin + " WHERE r.BuyBackBillID=@p0 ORDER BY r.BuyBackBillInventoryID", nBuyBackBillID);
		}

		/// <summary>
		/// 一个采购退货单和它的进度；strExamineResultInfo、strHaveOutStoreroom、strHaveGathering 是显示的 HTML
		/// </summary>
		public DataTable _Buy_BuyReturn_Look(int nBuyBackBillID, out int nCrmLinkmanID, out string strBuyBackBillCode, out DateTime dtCreateTime, out string strExamineEmployeeName, out string strBuyBillCode,
			out DateTime dtBuyTime, out string strMoneyTypeName, out string strExamineResultInfo, out string strHaveOutStoreroom, out string strHaveGathering, out string strReturnInfo)
		{
			DataRow drBill = _Buy_GetBuyBack(nBuyBackBillID);
			nCrmLinkmanID = Convert.ToInt32(drBill["CrmLinkmanID"]);
			strBuyBackBillCode = drBill["BuyBackBillCode"].ToString();
			dtCreateTime = Convert.ToDateTime(drBill["CreateTime"]);
			strExamineEmployeeName = drBill["ExamineEmployeeName"].ToString();
			strBuyBillCode = drBill["BuyBillCode"].ToString();
			dtBuyTime = Convert.ToDateTime(drBill["BuyTime"]);
			strMoneyTypeName = drBill["MoneyTypeName"].ToString();
			// A decided bill shows its state followed by the HTML-encoded remark; a pending bill
			// shows only 未审批.
			strExamineResultInfo = drBill["ExamineResultName"].ToString() + (Convert.ToInt32(drBill["ExamineResult"]) == -1 ? "" : "：" + HttpUtility.HtmlEncode(drBill["ExamineRemark"].ToString()));
			int nFlowStep = Convert.ToInt32(drBill["FlowStep"]);
			// A return reaches step 2 only after the goods leave stock, and step 3 only after the
			// money is in, so both texts follow from the step number.
			strHaveOutStoreroom = nFlowStep >= 2 ? "已经出库" : "没有出库";
			strHaveGathering = nFlowStep == 3 ? "已经收款" : "没有收款";
			strReturnInfo = drBill["ReturnInfo"].ToString();
			return _Buy_BuyBackInventory(nBuyBackBillID);
		}

		/// <summary>
		/// 审批人看到的一个采购退货单
		/// </summary>
		public DataTable _Buy_BuyReturn_ExamineALook(int nBuyBackBillID, out string strOpEmployeeName, out string strCompanyName, out string strCrmLinkmanName, out string strReturnInfo,
			out int nExamineResult, out string strExamineRemark, out string strExamineEmployeeName, out DateTime dtExamineTime)
		{
			DataRow drBill = _Buy_GetBuyBack(nBuyBackBillID);
			strOpEmployeeName = drBill["OpEmployeeName"].ToString();
			strCompanyName = drBill["CompanyName"].ToString();
			strCrmLinkmanName = drBill["LinkmanName"].ToString();
			strReturnInfo = drBill["ReturnInfo"].ToString();
			nExamineResult = Convert.ToInt32(drBill["ExamineResult"]);
			strExamineRemark = drBill["ExamineRemark"].ToString();
			strExamineEmployeeName = drBill["ExamineEmployeeName"].ToString();
			// A pending bill has a NULL time, reported as DateTime.MinValue.
			dtExamineTime = _Time(drBill["ExamineTime"]);
			return _Buy_BuyBackInventory(nBuyBackBillID);
		}

		/// <summary>
		/// 审批一个还没有审批的采购退货单；同意时返回 true（此后由 _Buy_BuyReturn_Flow 开始退货流程）
		/// </summary>
		public bool _Buy_BuyReturn_ExamineSave(int nBuyBackBillID, bool bExamine, string strExamineRemark)
		{
			// True only when a pending row in this branch actually changed and the decision was
			// approval. A repeated call or a refusal returns false.
			return _DataAccess._Execute("UPDATE BuyBackBill SET ExamineResult=@p1, ExamineRemark=@p2, ExamineEmployeeID=@p3, ExamineTime=@p4 WHERE BuyBackBillID=@p0 AND FilialeID=@p5 AND ExamineResult=-1",
				nBuyBackBillID, bExamine ? 1 : 0, strExamineRemark, _DataAccess._EmployeeID, DateTime.Now, _DataAccess._FilialeID) > 0 && bExamine;
		}
		#endregion

		#region 流程
		/// <summary>
		/// 一个单据的流程记录（strBillKind：Buy 采购单，BuyBack 采购退货单，Sell 销售单，SellBack 销售退货单）
		/// </summary>
		internal static DataTable _FlowLog_List(string strBillKind, int nBillID)
		{
			// Ordered by log ID, which follows insertion order.
			return _DataAccess._Table("SELECT f.InfoTitle, f.CreateTime, e.EmployeeName AS OpEmployeeName, f.Remark FROM FlowLog f LEFT JOIN Employee e ON e.EmployeeID=f.OpEmployeeID"
				+ " WHERE f.BillKind=@p0 AND f.BillID=@p1 ORDER BY f.FlowLogID", strBillKind, nBillID);
		}

		/// <summary>
		/// 记下一条流程记录（当前员工、当前时间）
		/// </summary>
		internal static void _FlowLog_Add(string strBillKind, int nBillID, string strInfoTitle, string strRemark)
		{
			_DataAccess._Execute("INSERT INTO FlowLog (BillKind, BillID, InfoTitle, Remark, OpEmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", strBillKind, nBillID, strInfoTitle, strRemark, _DataAccess._EmployeeID, DateTime.Now);
		}

		/// <summary>
		/// 单据表 strTable 中的单据走到流程的 nFlowStep（3 为结束，记下结束时间），记下流程记录
		/// </summary>
		internal static void _FlowStep(string strTable, string strBillKind, int nBillID, int nFlowStep, string strInfoTitle, string strRemark)
		{
			// The key column is the table name plus ID, so BuyBill uses BuyBillID. FlowStopTime is
			// set when the bill moves to 3; the CASE has no ELSE, so any other step writes NULL.
			_DataAccess._Execute("UPDATE " + strTable + " SET FlowStep=@p1, FlowStopTime=CASE WHEN @p1=3 THEN @p2 END WHERE " + strTable + "ID=@p0", nBillID, nFlowStep, DateTime.Now);
			_FlowLog_Add(strBillKind, nBillID, strInfoTitle, strRemark);
		}

		/// <summary>
		/// 新的收款（nVoucherType 1）或付款（2）凭证，返回凭证编号（单据编号代码：收款凭证 7，付款凭证 8）
		/// </summary>
		internal static string _Voucher_Add(int nVoucherType, int nBillTypeID, int nSourceBillID, int nFilialeID, int nCrmLinkmanID, int nMoneyTypeID, double dAllMoney, string strRemark)
		{
			// Receipts use bill code kind 7 and payments use kind 8.
			string strVoucherCode = nVoucherType == 1 ? _SetHelp._NewBillCode(7, "Voucher", "VoucherCode") : _SetHelp._NewBillCode(8, "Voucher", "VoucherCode");
			_DataAccess._Execute("INSERT INTO Voucher (VoucherCode, VoucherType, BillTypeID, SourceBillID, FilialeID, CrmLinkmanID, MoneyTypeID, AllMoney, Remark, OpEmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
				strVoucherCode, nVoucherType, nBillTypeID, nSourceBillID, nFilialeID, nCrmLinkmanID, nMoneyTypeID, dAllMoney, strRemark, _DataAccess._EmployeeID, DateTime.Now);
			return strVoucherCode;
		}

		/// <summary>
		/// 单据（nBillTypeID、nSourceBillID）引发的凭证是否已经收（付）齐：记下的金额之和不少于应收（付）金额
		/// </summary>
		internal static bool _Voucher_Settled(int nBillTypeID, int nSourceBillID)
		{
			// Both sides are rounded to four decimals before comparison, and one fully paid
			// voucher for the source is enough. A voucher of 70 with payments of 30 and 40 counts
			// as settled; payments of 30 and 39 do not.
			return Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM Voucher v WHERE v.BillTypeID=@p0 AND v.SourceBillID=@p1"
				+ " AND ROUND(IFNULL((SELECT SUM(Money) FROM VoucherMoney WHERE VoucherID=v.VoucherID), 0), 4)>=ROUND(v.AllMoney, 4)", nBillTypeID, nSourceBillID)) > 0;
		}

		/// <summary>
		/// 单据（表 strTable 的一行 drBill，要有 FilialeID、CrmLinkmanID、MoneyTypeID、MoneyTypeName、AllMoney、FlowStep）的流程前进一步，采购、采购退货、销售、销售退货共用。
		/// nTypeID 10、11 是入库类型（入库后付款），20、21 是备货状态（出库后收款）：新单 → 生成待入（出）库单，走到待入（出）库；入（出）库完成 → 生成付（收）款凭证，
		/// 走到待付（收）款；付（收）齐 → 流程结束。条件不满足或流程已经结束时不变
		/// </summary>
		internal static void _FlowNext(string strTable, string strBillKind, int nBillID, DataRow drBill, string strBillName, int nTypeID)
		{
			// Types below 20 are inbound: 10 and 11 go to InBill and a payment. Types 20 and 21 go
			// to OutBill and a receipt.
			bool bIn = nTypeID < 20;
			switch (Convert.ToInt32(drBill["FlowStep"]))
			{
				case 0:
					// At step 0, an in-bill (code kind 5) or out-bill (code kind 6) is created
					// with nTypeID as its type or stock-up state, which is how step 1 finds it
					// again.
					string strCode = bIn ? _SetHelp._NewBillCode(5, "InBill", "InBillCode") : _SetHelp._NewBillCode(6, "OutBill", "OutBillCode");
					_DataAccess._Execute(bIn ? "INSERT INTO InBill (InBillCode, BillTypeID, SourceBillID, FilialeID, CrmLinkmanID, OpEmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)"
						: "INSERT INTO OutBill (OutBillCode, StockUpState, SourceBillID, FilialeID, CrmLinkmanID, OpEmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
						strCode, nTypeID, nBillID, drBill["FilialeID"], drBill["CrmLinkmanID"], _DataAccess._EmployeeID, DateTime.Now);
					// Only type 10 leaves out 审批同意, giving 采购单 X 生成入库单 Y; type 21 reads 采购退货单 X
					// 审批同意，生成出库单 Y.
					_FlowStep(strTable, strBillKind, nBillID, 1, bIn ? "待入库" : "待出库", strBillName + (nTypeID == 10 ? " " : " 审批同意，") + (bIn ? "生成入库单 " : "生成出库单 ") + strCode);
					break;
				case 1:
					// Step 1 waits until an in-bill or out-bill for this source and type is marked
					// done (HaveIn or HaveOut = 1). Until then, the method returns without
					// changing anything or committing.
					if (Convert.ToInt32(_DataAccess._Scalar(bIn ? "SELECT COUNT(*) FROM InBill WHERE BillTypeID=@p0 AND SourceBillID=@p1 AND HaveIn=1"
						: "SELECT COUNT(*) FROM OutBill WHERE StockUpState=@p0 AND SourceBillID=@p1 AND HaveOut=1", nTypeID, nBillID)) == 0) return;
					double dAllMoney = Convert.ToDouble(drBill["AllMoney"]);
					// Inbound bills owe money, so they raise a payment voucher (type 2); outbound
					// bills raise a receipt (type 1). The amount is the AllMoney column the caller
					// selected.
					string strVoucherCode = _Voucher_Add(bIn ? 2 : 1, nTypeID, nBillID, Convert.ToInt32(drBill["FilialeID"]), Convert.ToInt32(drBill["CrmLinkmanID"]), Convert.ToInt32(drBill["MoneyTypeID"]), dAllMoney, strBillName);
					_FlowStep(strTable, strBillKind, nBillID, 2, bIn ? "待付款" : "待收款", (bIn ? "入库完成，生成付款凭证 " : "出库完成，生成收款凭证 ") + strVoucherCode
						+ (bIn ? "，应付 " : "，应收 ") + dAllMoney.ToString("#,##0.0000") + " " + drBill["MoneyTypeName"]);
					break;
				case 2:
					// The bill finishes only once _Voucher_Settled finds its voucher fully paid.
					if (!_Voucher_Settled(nTypeID, nBillID)) return;
					_FlowStep(strTable, strBillKind, nBillID, 3, "流程结束", bIn ? "款项已经付清" : "款项已经收齐");
					break;
				default:
					// Step 3, or any other step number, leaves the bill unchanged.
					return;
			}
			// Reached only after one step has been taken; every early return leaves the caller's
			// transaction without a commit.
			_DataAccess._Commit();
		}

		/// <summary>
		/// 采购单的流程前进一步：新单 → 生成待入库单（类型 10），走到待入库；入库完成 → 生成付款凭证（类型 10，应付采购单总金额），走到待付款；
		/// 付清 → 流程结束。条件不满足（还没有入库、没有付清）或流程已经结束时不变
		/// </summary>
		public void _Buy_AddNew_Flow(int nBuyBillID)
		{
			using (_DataAccess._Begin())
			{
				// Selects every BuyBill column plus AllMoney from strBuyBillAllMoney and the
				// currency name, which gives _FlowNext the FilialeID, CrmLinkmanID, MoneyTypeID
				// and FlowStep it reads.
				DataTable dtBill = _DataAccess._Table("SELECT b.*, " + strBuyBillAllMoney + " AS AllMoney, mt.MoneyTypeName FROM BuyBill b LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID WHERE b.BuyBillID=@p0", nBuyBillID);
				// An unknown bill ID does nothing. The lookup is by ID alone, not by branch.
				if (dtBill.Rows.Count == 0) return;
				// Type 10 makes the bill inbound: goods are received into stock, then paid for.
				_FlowNext("BuyBill", "Buy", nBuyBillID, dtBill.Rows[0], "采购单 " + dtBill.Rows[0]["BuyBillCode"], 10);
			}
		}

		/// <summary>
		/// 采购退货单的流程前进一步：审批同意的新单 → 生成待出库单（备货状态 21），走到待出库；出库完成 → 生成收款凭证（类型 21，应收退货的采购价乘数量），
		/// 走到待收款；收齐 → 流程结束。条件不满足（没有同意、还没有出库、没有收齐）或流程已经结束时不变
		/// </summary>
		public void _Buy_BuyReturn_Flow(int nBuyBackBillID)
		{
			using (_DataAccess._Begin())
			{
				// Supplier, currency and contact come from the original purchase bill. AllMoney is
				// purchase price × returned quantity with no freight, so 7 returned at 2.5 gives
				// 17.5.
				DataTable dtBill = _DataAccess._Table("SELECT k.*, b.CrmLinkmanID, b.MoneyTypeID, mt.MoneyTypeName, (SELECT IFNULL(SUM(i.BuyPrice*r.ReturnNumber), 0) FROM BuyBackBillInventory r"
					+ " JOIN BuyBillInventory i ON i.BuyBillInventoryID=r.BuyBillInventoryID WHERE r.BuyBackBillID=k.BuyBackBillID) AS AllMoney"
					+ " FROM BuyBackBill k JOIN BuyBill b ON b.BuyBillID=k.BuyBillID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID WHERE k.BuyBackBillID=@p0", nBuyBackBillID);
				// A return moves only after approval; pending (-1) and refused (0) bills return
				// here.
				if (dtBill.Rows.Count == 0 || Convert.ToInt32(dtBill.Rows[0]["ExamineResult"]) != 1) return;
				// Type 21 makes the return outbound: goods leave stock, then money is received.
				_FlowNext("BuyBackBill", "BuyBack", nBuyBackBillID, dtBill.Rows[0], "采购退货单 " + dtBill.Rows[0]["BuyBackBillCode"], 21);
			}
		}
		#endregion
	}
}
