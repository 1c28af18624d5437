/*
 * Handles receipt and payment vouchers for the session's branch. It lists open and finished
 * vouchers, shows one voucher with its payment lines, records a payment and adds manual vouchers.
 * Every voucher query builds on strVoucherColumns. That text joins the voucher to its contact's
 * company or to a target branch, sums the amounts already paid, and names the source bill from
 * BillTypeID. A payment goes through _SaveMoney in one transaction: it checks that the voucher is
 * still open, adds a VoucherMoney row, sets StopTime once the total is covered and returns
 * SourceBillID. Voucher lists and lookups are limited to the session's FilialeID, and open and
 * history views split on whether StopTime is null.
 */
using System;
using System.Data;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 财务管理：收款凭证（VoucherType 1）和付款凭证（2）。采购、销售的流程生成待收（付）款凭证（BillTypeID、SourceBillID 是引发它的单据），
	/// 手工添加的凭证类型为 333、没有来源单据。每次收（付）的金额记在 VoucherMoney，收（付）齐时记下 StopTime，凭证成为历史凭证；
	/// 保存返回来源单据的编号，页面以它调用该单据的流程（流程自己检查是否已经收付齐）。
	/// 往来单位是客户联系人（CrmLinkmanID）的公司或另一分公司（ToFilialeID）；往来单位树中分公司的类型为 0，客户公司的类型是它的公司类型
	/// </summary>
	public class _Finance
	{
		#region 公共
		/// <summary>
		/// 凭证 v 已经收（付）的金额
		/// </summary>
		const string strHaveMoney = "(SELECT IFNULL(SUM(Money), 0) FROM VoucherMoney WHERE VoucherID=v.VoucherID)";

		/// <summary>
		/// 凭证的列（v 是 Voucher）：往来单位 CompanyName、已收（付）金额 HaveMoney、来源单据 BillSourceName
		/// </summary>
		const string strVoucherColumns = "SELECT v.VoucherID, v.VoucherType, v.VoucherCode, v.BillTypeID, bt.BillTypeName, CASE WHEN v.ToFilialeID>0 THEN f.FilialeName ELSE IFNULL(c.CompanyName, '') END AS CompanyName,"
			+ " IFNULL(l.LinkmanName, '') AS LinkmanName, v.AllMoney, " + strHaveMoney + " AS HaveMoney, IFNULL(mt.MoneyTypeName, '') AS MoneyTypeName, v.CreateTime, v.StopTime, e.EmployeeName AS OpEmployeeName, v.Remark,"
			+ " CASE WHEN v.VoucherType=1 THEN '收款' ELSE '付款' END AS VoucherTypeName, CASE v.BillTypeID WHEN 10 THEN '采购单 ' || (SELECT BuyBillCode FROM BuyBill WHERE BuyBillID=v.SourceBillID)"
			+ " WHEN 11 THEN '销售退货单 ' || (SELECT SellBackBillCode FROM SellBackBill WHERE SellBackBillID=v.SourceBillID) WHEN 20 THEN '销售单 ' || (SELECT SellBillCode FROM SellBill WHERE SellBillID=v.SourceBillID)"
			+ " WHEN 21 THEN '采购退货单 ' || (SELECT BuyBackBillCode FROM BuyBackBill WHERE BuyBackBillID=v.SourceBillID) ELSE '手工添加' END AS BillSourceName,"
			+ " CASE WHEN v.BillTypeID=20 THEN (SELECT Money_Back FROM SellBill WHERE SellBillID=v.SourceBillID) ELSE 0 END AS BackMoney"
			+ " FROM Voucher v LEFT JOIN BillType bt ON bt.BillTypeID=v.BillTypeID LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=v.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID"
			+ " LEFT JOIN Filiale f ON f.FilialeID=v.ToFilialeID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=v.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=v.OpEmployeeID";

		/// <summary>
		/// 当前分公司还没有收（付）齐的凭证（nBillTypeID 为 -1 时任何类型）；没有时结束页面
		/// </summary>
		static DataRow _OpenVoucher(int nVoucherID, int nVoucherType, int nBillTypeID)
		{
			// @p2 = -1 turns off the bill type test. StopTime IS NULL hides finished vouchers, so
			// the page ends for them just as it does for a wrong ID or another branch's voucher.
			return _DataAccess._TestRow(_DataAccess._Table(strVoucherColumns + " WHERE v.VoucherID=@p0 AND v.VoucherType=@p1 AND (@p2=-1 OR v.BillTypeID=@p2) AND v.FilialeID=@p3 AND v.StopTime IS NULL",
				nVoucherID, nVoucherType, nBillTypeID, _DataAccess._FilialeID));
		}

		/// <summary>
		/// 凭证收（付）的每一笔：Money、Remark、OpEmployeeName、CreateTime
		/// </summary>
		static DataTable _VoucherMoney(int nVoucherID)
		{
			// Ordering by VoucherMoneyID lists the payments in the order they were recorded.
			return _DataAccess._Table("SELECT m.Money, m.Remark, e.EmployeeName AS OpEmployeeName, m.CreateTime FROM VoucherMoney m LEFT JOIN Employee e ON e.EmployeeID=m.OpEmployeeID WHERE m.VoucherID=@p0 ORDER BY m.VoucherMoneyID", nVoucherID);
		}

		/// <summary>
		/// 凭证的一张表：该分公司还没有收（付）齐的凭证，先生成的在前
		/// </summary>
		static DataTable _OpenList(int nVoucherType)
		{
			return _DataAccess._Table(strVoucherColumns + " WHERE v.FilialeID=@p0 AND v.VoucherType=@p1 AND v.StopTime IS NULL ORDER BY v.VoucherID", _DataAccess._FilialeID, nVoucherType);
		}

		/// <summary>
		/// 记下一笔收（付）款（当前员工、当前时间），收（付）齐时凭证结束；返回来源单据的编号（手工凭证为 0）。
		/// 不是当前分公司的、已经结束的或类型不符的凭证不保存
		/// </summary>
		static int _SaveMoney(int nVoucherID, int nVoucherType, int nBillTypeID, double dMoney, string strRemark)
		{
			using (_DataAccess._Begin())
			{
				// Called only for its check. A closed voucher, another branch's voucher or a type
				// mismatch ends the page here, before anything is written.
				_OpenVoucher(nVoucherID, nVoucherType, nBillTypeID);
				_DataAccess._Execute("INSERT INTO VoucherMoney (VoucherID, Money, Remark, OpEmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4)", nVoucherID, dMoney, strRemark, _DataAccess._EmployeeID, DateTime.Now);
				// The sum includes the row just inserted. Both sides are rounded to 4 places so
				// that floating-point error does not keep a voucher open. For example, AllMoney
				// 100 with an earlier 60.1 and a new 39.9 rounds to 100 and sets StopTime. A
				// payment larger than the remainder also closes the voucher.
				_DataAccess._Execute("UPDATE Voucher SET StopTime=@p1 WHERE VoucherID=@p0 AND ROUND((SELECT SUM(Money) FROM VoucherMoney WHERE VoucherID=@p0), 4)>=ROUND(AllMoney, 4)", nVoucherID, DateTime.Now);
				// SourceBillID is returned whether or not this payment closed the voucher.
				int nSourceBillID = Convert.ToInt32(_DataAccess._Scalar("SELECT SourceBillID FROM Voucher WHERE VoucherID=@p0", nVoucherID));
				_DataAccess._Commit();
				return nSourceBillID;
			}
		}

		/// <summary>
		/// 手工添加一个凭证（类型 333，没有来源单据），往来单位是联系人 nCrmLinkmanID 或分公司 nToFilialeID
		/// </summary>
		static void _ManualAdd(int nVoucherType, double dAllMoney, int nMoneyTypeID, int nCrmLinkmanID, int nToFilialeID, string strRemark)
		{
			using (_DataAccess._Begin())
			{
				// _Buy._Voucher_Add returns the new voucher's code, and the next statement uses
				// that code to find the row.
				string strVoucherCode = _Buy._Voucher_Add(nVoucherType, 333, 0, _DataAccess._FilialeID, nCrmLinkmanID, nMoneyTypeID, dAllMoney, strRemark);
				// ToFilialeID is set by a second statement in the same transaction.
				// strVoucherColumns shows the branch name whenever ToFilialeID > 0, so passing
				// both a contact and a branch displays the branch.
				_DataAccess._Execute("UPDATE Voucher SET ToFilialeID=@p1 WHERE VoucherCode=@p0", strVoucherCode, nToFilialeID);
				_DataAccess._Commit();
			}
		}
		#endregion

		#region 待收款、待付款
		/// <summary>
		/// 当前分公司的待收款凭证，列见 strVoucherColumns
		/// </summary>
		public DataTable _GatheringVoucher_List()
		{
			return _OpenList(1);
		}

		/// <summary>
		/// 当前分公司的待付款凭证，列见 strVoucherColumns
		/// </summary>
		public DataTable _PaymentVoucher_List()
		{
			return _OpenList(2);
		}

		/// <summary>
		/// 一个待收款凭证：BeforeMoney 已经收的金额，ThisMoney 还要收的金额，BackMoney 销售单的退款；返回已经收的每一笔
		/// </summary>
		public DataTable _GatheringVoucher_Look(int GatheringVoucherID, ref string GatheringVoucherCode, ref string LinkName, ref string OpEmployeeName, ref DateTime CreateTime, ref double AllMoney,
			ref double BackMoney, ref double BeforeMoney, ref double ThisMoney, ref string MoneyTypeName, ref string BillCodeRemark)
		{
			// -1 accepts a receipt voucher of any bill type.
			DataRow drVoucher = _OpenVoucher(GatheringVoucherID, 1, -1);
			GatheringVoucherCode = drVoucher["VoucherCode"].ToString();
			LinkName = drVoucher["CompanyName"].ToString();
			OpEmployeeName = drVoucher["OpEmployeeName"].ToString();
			CreateTime = Convert.ToDateTime(drVoucher["CreateTime"]);
			AllMoney = Convert.ToDouble(drVoucher["AllMoney"]);
			// BackMoney is non-zero only for sell bills (BillTypeID 20), where it is read from
			// SellBill.Money_Back.
			BackMoney = Convert.ToDouble(drVoucher["BackMoney"]);
			BeforeMoney = Convert.ToDouble(drVoucher["HaveMoney"]);
			// ThisMoney is the remainder. For example, AllMoney 500 with HaveMoney 200 gives 300.
			ThisMoney = AllMoney - BeforeMoney;
			MoneyTypeName = drVoucher["MoneyTypeName"].ToString();
			BillCodeRemark = drVoucher["Remark"].ToString();
			return _VoucherMoney(GatheringVoucherID);
		}

		/// <summary>
		/// 一个类型为 BillTypeID 的待付款凭证：BackMoney 已经付的金额，ThisMoney 还要付的金额，BillSourceName 来源单据；返回已经付的每一笔
		/// </summary>
		public DataTable _PaymentVoucher_Look(int PaymentVoucherID, int BillTypeID, ref string LinkName, ref string OpEmployeeName, ref DateTime CreateTime, ref double AllMoney, ref double BackMoney,
			ref double ThisMoney, ref string MoneyTypeName, ref string BillCodeRemark, ref string PaymentVoucherCode, ref string BillSourceName, ref string BillTypeName)
		{
			// Unlike the receipt view, the bill type must match here, so a mismatched BillTypeID
			// ends the page.
			DataRow drVoucher = _OpenVoucher(PaymentVoucherID, 2, BillTypeID);
			LinkName = drVoucher["CompanyName"].ToString();
			OpEmployeeName = drVoucher["OpEmployeeName"].ToString();
			CreateTime = Convert.ToDateTime(drVoucher["CreateTime"]);
			AllMoney = Convert.ToDouble(drVoucher["AllMoney"]);
			// In this method BackMoney holds the amount already paid (HaveMoney), not the sale
			// refund column.
			BackMoney = Convert.ToDouble(drVoucher["HaveMoney"]);
			ThisMoney = AllMoney - BackMoney;
			MoneyTypeName = drVoucher["MoneyTypeName"].ToString();
			BillCodeRemark = drVoucher["Remark"].ToString();
			PaymentVoucherCode = drVoucher["VoucherCode"].ToString();
			BillSourceName = drVoucher["BillSourceName"].ToString();
			BillTypeName = drVoucher["BillTypeName"].ToString();
			return _VoucherMoney(PaymentVoucherID);
		}

		/// <summary>
		/// 记下一笔收款，收齐时凭证结束；返回来源单据的编号，交给该单据的流程
		/// </summary>
		public int _GatheringVoucher_Save(int GatheringVoucherID, double NowMoney, string Remark, int BillTypeID)
		{
			// The parameter order differs from _PaymentVoucher_Save: here BillTypeID comes last.
			return _SaveMoney(GatheringVoucherID, 1, BillTypeID, NowMoney, Remark);
		}

		/// <summary>
		/// 记下一笔付款，付清时凭证结束；返回来源单据的编号，交给该单据的流程
		/// </summary>
		public int _PaymentVoucher_Save(int PaymentVoucherID, int BillTypeID, double NowMonty, string Remark)
		{
			return _SaveMoney(PaymentVoucherID, 2, BillTypeID, NowMonty, Remark);
		}
		#endregion

		#region 手工凭证
		/// <summary>
		/// 手工添加待收款凭证：往来单位是联系人 CrmLinkmanID 或分公司 FilialeID（另一个为 0）
		/// </summary>
		public void _GatheringVoucher_ManualAdd(double AllMoney, int MoneyTypeID, int CrmLinkmanID, int FilialeID, string Remark)
		{
			_ManualAdd(1, AllMoney, MoneyTypeID, CrmLinkmanID, FilialeID, Remark);
		}

		/// <summary>
		/// 手工添加待付款凭证，见上
		/// </summary>
		public void _PaymentVoucher_ManualAdd(double AllMoney, int MoneyTypeID, int CrmLinkmanID, int FilialeID, string Remark)
		{
			_ManualAdd(2, AllMoney, MoneyTypeID, CrmLinkmanID, FilialeID, Remark);
		}
		#endregion

		#region 历史凭证
		/// <summary>
		/// 当前分公司已经收（付）齐的凭证：按凭证编号关键字、结束日期、类型和货币（0 为全部）查询，最近结束的在前
		/// </summary>
		public DataTable _HistoryVoucher_List(string VoucherCode, string BeginTime, string EndTime, int BillTypeID, int MoneyTypeID)
		{
			// The date filter is on StopTime, the day the voucher was settled, through _DateWhere
			// on @p2 and @p3. A BillTypeID or MoneyTypeID of 0 turns its filter off. VoucherID
			// DESC orders vouchers closed in the same second.
			return _DataAccess._Table(strVoucherColumns + " WHERE v.FilialeID=@p0 AND v.StopTime IS NOT NULL AND v.VoucherCode LIKE '%' || @p1 || '%'" + _DataAccess._DateWhere("v.StopTime", 2)
				+ " AND (@p4=0 OR v.BillTypeID=@p4) AND (@p5=0 OR v.MoneyTypeID=@p5) ORDER BY v.StopTime DESC, v.VoucherID DESC",
				_DataAccess._FilialeID, VoucherCode.Trim(), BeginTime.Trim(), EndTime.Trim(), BillTypeID, MoneyTypeID);
		}

		/// <summary>
		/// 一个已经结束的收款（VoucherType 为 true）或付款凭证：HaveSplitName 来源单据；返回收（付）的每一笔。没有时结束页面
		/// </summary>
		public DataTable _HistoryVoucher_Look(int VoucherID, bool VoucherType, ref string BillCode, ref string BillTypeName, ref DateTime CreateTime, ref string CompanyName, ref string OpEmployeeName,
			ref DateTime StopTime, ref double AllMoney, ref string CurrencyName, ref string HaveSplitName, ref string Remark)
		{
			// The bool maps to the stored types: true to 1 (receipt) and false to 2 (payment).
			// Open vouchers are excluded, so StopTime below is never null.
			DataRow drVoucher = _DataAccess._TestRow(_DataAccess._Table(strVoucherColumns + " WHERE v.VoucherID=@p0 AND v.VoucherType=@p1 AND v.FilialeID=@p2 AND v.StopTime IS NOT NULL",
				VoucherID, VoucherType ? 1 : 2, _DataAccess._FilialeID));
			BillCode = drVoucher["VoucherCode"].ToString();
			BillTypeName = drVoucher["BillTypeName"].ToString();
			CreateTime = Convert.ToDateTime(drVoucher["CreateTime"]);
			CompanyName = drVoucher["CompanyName"].ToString();
			OpEmployeeName = drVoucher["OpEmployeeName"].ToString();
			StopTime = Convert.ToDateTime(drVoucher["StopTime"]);
			AllMoney = Convert.ToDouble(drVoucher["AllMoney"]);
			CurrencyName = drVoucher["MoneyTypeName"].ToString();
			HaveSplitName = drVoucher["BillSourceName"].ToString();
			Remark = drVoucher["Remark"].ToString();
			return _VoucherMoney(VoucherID);
		}

		/// <summary>
		/// 当前分公司历史凭证的往来单位：CompanyType（分公司为 0，客户公司是它的公司类型）、CrmCompanyID（分公司为 FilialeID）、CompanyName，按类型和名称排列
		/// </summary>
		public DataTable _HistoryVoucher_ToCompany_Tree()
		{
			// DISTINCT gives one row per counterparty. The last condition drops vouchers that have
			// no target branch and whose contact joins to no company. The same branch-or-company
			// test appears in each CASE, so a row never mixes a branch's ID with a company's name.
			return _DataAccess._Table("SELECT DISTINCT CASE WHEN v.ToFilialeID>0 THEN 0 ELSE c.CompanyTypeID END AS CompanyType, CASE WHEN v.ToFilialeID>0 THEN v.ToFilialeID ELSE c.CrmCompanyID END AS CrmCompanyID,"
				+ " CASE WHEN v.ToFilialeID>0 THEN f.FilialeName ELSE c.CompanyName END AS CompanyName FROM Voucher v LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=v.CrmLinkmanID"
				+ " LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID LEFT JOIN Filiale f ON f.FilialeID=v.ToFilialeID WHERE v.FilialeID=@p0 AND v.StopTime IS NOT NULL AND (v.ToFilialeID>0 OR c.CrmCompanyID IS NOT NULL)"
				+ " ORDER BY CompanyType, CompanyName", _DataAccess._FilialeID);
		}

		/// <summary>
		/// 和一个往来单位（VoucherTypeID 为 0 时是分公司 VoucherID，否则是客户公司 VoucherID）的历史凭证，最近结束的在前
		/// </summary>
		public DataTable _HistoryVoucher_ToCompany_List(int VoucherTypeID, int VoucherID)
		{
			// Pairs with the tree: @p1 is the row's CompanyType. With 0 the match is on
			// ToFilialeID; with any other value it is on the company ID, and ToFilialeID=0 keeps
			// out vouchers listed under a branch. For example, (0, 3) lists vouchers to branch 3,
			// and (2, 3) lists those with company 3.
			return _DataAccess._Table(strVoucherColumns + " WHERE v.FilialeID=@p0 AND v.StopTime IS NOT NULL AND CASE WHEN @p1=0 THEN v.ToFilialeID=@p2 ELSE v.ToFilialeID=0 AND c.CrmCompanyID=@p2 END"
				+ " ORDER BY v.StopTime DESC, v.VoucherID DESC", _DataAccess._FilialeID, VoucherTypeID, VoucherID);
		}
		#endregion
	}
}
