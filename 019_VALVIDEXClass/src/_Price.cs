/*
 * Reads and writes the price tables through _DataAccess, passing arguments as positional
 * parameters @p0, @p1 and so on, in argument order. A query plan accepts replies until its stop
 * time, which SQL computes as CreateTime plus Availability hours. Customer price records and quote
 * lines are stored against model, batch and envelop IDs. A quote is created by _Quote_AddBasicInfo
 * and filled by one _Quote_AddInventory call per line; on edit, _Quote_ModifyBasicInfo deletes
 * every line, so the caller must add them again. The price search unions one SELECT per source and
 * filters rows by a six-character source mask. Virtual stock is imported from an .xls sheet using
 * header names kept in the DummyStoreroomExcel row, which is read again on each upload.
 */
using System;
using System.Data;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 询价报价：询价计划（AskPriceQuery）和它的回复（AskPriceQueryReply），客户价格记录（AskPrice），报价单（QuotedPrice）和它的型号（QuotePriceInventory），
	/// 以及全部价格的搜索。型号、批号、封装用 ModelID、BatchID、EnvelopID 指向设置帮助的 Model、Batch、Envelop，客户用 CrmLinkmanID 指向联系人。
	/// 日期条件是 yyyy-MM-dd，含两端。
	/// </summary>
	public class _Price
	{
		#region 公共
		/// <summary>
		/// 型号、批号、封装的名称（x 是有 ModelID、BatchID、EnvelopID 的表）
		/// </summary>
		const string strInventoryJoin = " LEFT JOIN Model m ON m.ModelID=x.ModelID LEFT JOIN Batch b ON b.BatchID=x.BatchID LEFT JOIN Envelop v ON v.EnvelopID=x.EnvelopID";

		/// <summary>
		/// 询价计划的过期时间
		/// </summary>
		const string strStopTime = "datetime(x.CreateTime, '+' || x.Availability || ' hours')";
		#endregion

		#region 询价计划
		/// <summary>
		/// 添加我的询价计划，nAvailability 是有效时间（小时）
		/// </summary>
		public void _Ask_AddMyQuery(out int nAskPriceQueryID, int nModelID, int nBatchID, int nEnvelopID, int nAvailability, int nMinNumber, string strRemark)
		{
			// Stores the plan with the current employee and the local time as CreateTime. The stop
			// time is not stored; it is computed from CreateTime and Availability whenever needed,
			// so nAvailability 48 closes the plan two days after this insert.
			nAskPriceQueryID = _DataAccess._Insert("INSERT INTO AskPriceQuery (ModelID, BatchID, EnvelopID, Availability, MinNumber, Remark, EmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
				nModelID, nBatchID, nEnvelopID, nAvailability, nMinNumber, strRemark, _DataAccess._EmployeeID, DateTime.Now);
		}

		/// <summary>
		/// 我的询价计划：AskPriceQueryID、ModelName、ManufacturerName、BatchName、EnvelopName、Availability（小时）、MinNumber、CreateTime、StopTime、ReturnCount（回复数）；
		/// bHaveOnlyQuery 时只有已经有回复的计划。最近的在前
		/// </summary>
		public DataTable _Ask_ListMyQuery(string strBeginTime, string strEndTime, string strModelName, string strBatchName, bool bHaveOnlyQuery)
		{
			// The inner SELECT computes ReturnCount so the outer WHERE can filter on it; when
			// bHaveOnlyQuery is false, @p5=0 holds and every plan is kept. IFNULL turns a missing
			// model or batch name into an empty string, so an empty keyword ('%%') still matches
			// rows where the join found nothing. The number given to _DateWhere is the position of
			// the begin-time argument (@p3, with the end time at @p4), so it must change together
			// with the argument list.
			return _DataAccess._Table("SELECT * FROM (SELECT x.AskPriceQueryID, m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, x.Availability, x.MinNumber, x.CreateTime, " + strStopTime + " AS StopTime,"
				+ " (SELECT COUNT(*) FROM AskPriceQueryReply r WHERE r.AskPriceQueryID=x.AskPriceQueryID) AS ReturnCount"
				+ " FROM AskPriceQuery x" + strInventoryJoin
				+ " WHERE x.EmployeeID=@p0 AND IFNULL(m.ModelName, '') LIKE '%' || @p1 || '%' AND IFNULL(b.BatchName, '') LIKE '%' || @p2 || '%'" + _DataAccess._DateWhere("x.CreateTime", 3)
				+ ") WHERE (@p5=0 OR ReturnCount>0) ORDER BY CreateTime DESC", _DataAccess._EmployeeID, strModelName.Trim(), strBatchName.Trim(), strBeginTime.Trim(), strEndTime.Trim(), bHaveOnlyQuery);
		}

		/// <summary>
		/// 一个询价计划（询价的员工 strOpEmployeeName、时间 dtOpTime、有效时间 nAvailability 小时），返回它的回复：
		/// EmployeeName、CompanyName、LinkmanName、SellPrice、MoneyTypeName、MinNumber、IsTax、IsSpot、Remark、CreateTime。没有该计划时结束页面
		/// </summary>
		public DataTable _Ask_ListMyQueryReply(int nAskPriceQueryID, out string strModelName, out string strManufacturerName, out string strBatchName, out string strEnvelopName,
			out DateTime dtOpTime, out int nAvailability, out int nMinNumber, out string strOpEmployeeName, out string strRemark)
		{
			// Loads the plan header first so the out values are filled before the replies are
			// read.
			DataTable dtQuery = _DataAccess._Table("SELECT m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, x.CreateTime, x.Availability, x.MinNumber, e.EmployeeName, x.Remark"
				+ " FROM AskPriceQuery x" + strInventoryJoin + " LEFT JOIN Employee e ON e.EmployeeID=x.EmployeeID WHERE x.AskPriceQueryID=@p0", nAskPriceQueryID);
			// No row means the id does not exist, and the page is ended with an error message.
			if (dtQuery.Rows.Count == 0)
			{
				Public_Function.ResponseWriteEnd("错误的请求！");
			}
			DataRow drQuery = dtQuery.Rows[0];
			strModelName = drQuery["ModelName"].ToString();
			strManufacturerName = drQuery["ManufacturerName"].ToString();
			strBatchName = drQuery["BatchName"].ToString();
			strEnvelopName = drQuery["EnvelopName"].ToString();
			dtOpTime = Convert.ToDateTime(drQuery["CreateTime"]);
			nAvailability = Convert.ToInt32(drQuery["Availability"]);
			nMinNumber = Convert.ToInt32(drQuery["MinNumber"]);
			strOpEmployeeName = drQuery["EmployeeName"].ToString();
			strRemark = drQuery["Remark"].ToString();
			// Replies are listed in entry order, by id. The company is reached through the
			// contact's CrmCompanyID, so a reply whose contact is missing still appears, with
			// empty company and contact names.
			return _DataAccess._Table("SELECT e.EmployeeName, c.CompanyName, l.LinkmanName, r.SellPrice, t.MoneyTypeName, r.MinNumber, r.IsTax, r.IsSpot, r.Remark, r.CreateTime"
				+ " FROM AskPriceQueryReply r LEFT JOIN Employee e ON e.EmployeeID=r.EmployeeID LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=r.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID"
				+ " LEFT JOIN MoneyType t ON t.MoneyTypeID=r.MoneyTypeID WHERE r.AskPriceQueryID=@p0 ORDER BY r.AskPriceQueryReplyID", nAskPriceQueryID);
		}

		/// <summary>
		/// 其他员工的询价计划：AskPriceQueryID、QueryEmployeeName、ModelName、ManufacturerName、BatchName、EnvelopName、Availability、MinNumber、ReturnCount（回复数）、
		/// MyReturnCount（我的回复数）、Createtime、StopTime（过期时间）。nSelectType：0 没有过期的（待回复），1 已经过期的，2 全部；
		/// bReadonlyMy 时只有我回复过的。最近的在前
		/// </summary>
		public DataTable _Ask_ReplyList(string strModelName, string strBeginTime, string strEndTime, int nSelectType, bool bReadonlyMy)
		{
			// EmployeeID<>@p0 leaves out plans made by the current employee. IsOpen is 1 while the
			// stop time is later than the local time now. The outer test IsOpen=(@p4=0) turns the
			// select type into the wanted IsOpen value: type 0 gives 1 (still open), type 1 gives
			// 0 (expired), and type 2 skips the test; any other value behaves like 1. When
			// bReadonlyMy is true, only plans with at least one reply by the current employee
			// remain.
			return _DataAccess._Table("SELECT * FROM (SELECT x.AskPriceQueryID, e.EmployeeName AS QueryEmployeeName, m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, x.Availability, x.MinNumber,"
				+ " (SELECT COUNT(*) FROM AskPriceQueryReply r WHERE r.AskPriceQueryID=x.AskPriceQueryID) AS ReturnCount,"
				+ " (SELECT COUNT(*) FROM AskPriceQueryReply r WHERE r.AskPriceQueryID=x.AskPriceQueryID AND r.EmployeeID=@p0) AS MyReturnCount,"
				+ " x.CreateTime AS Createtime, " + strStopTime + " AS StopTime, " + strStopTime + " > datetime('now', 'localtime') AS IsOpen"
				+ " FROM AskPriceQuery x" + strInventoryJoin + " LEFT JOIN Employee e ON e.EmployeeID=x.EmployeeID"
				+ " WHERE x.EmployeeID<>@p0 AND IFNULL(m.ModelName, '') LIKE '%' || @p1 || '%'" + _DataAccess._DateWhere("x.CreateTime", 2)
				+ ") WHERE (@p4=2 OR IsOpen=(@p4=0)) AND (@p5=0 OR MyReturnCount>0) ORDER BY Createtime DESC",
				_DataAccess._EmployeeID, strModelName.Trim(), strBeginTime.Trim(), strEndTime.Trim(), nSelectType, bReadonlyMy);
		}

		/// <summary>
		/// 我回复一个询价计划：客户 nCRMLinkmanID 的报价。计划已经过期（或者没有该计划）时不保存
		/// </summary>
		public void _Ask_RestoreQuery(out int nAskPriceQueryReplyID, int nAskPriceQueryID, int nMinNumber, double dSellPrice, int nMoneyTypeID, bool bIsSpot, bool bIsTax, int nCRMLinkmanID, string strRemark)
		{
			// The out value must be assigned on every path; 0 stands until the insert below
			// returns the new id.
			nAskPriceQueryReplyID = 0;
			// Counts plans with this id whose stop time is still later than now, so zero covers
			// both an unknown id and an expired plan. Example: a plan with Availability 24 created
			// at 09:00 accepts replies until 09:00 the next day.
			if (Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM AskPriceQuery x WHERE x.AskPriceQueryID=@p0 AND " + strStopTime + " > @p1", nAskPriceQueryID, DateTime.Now)) == 0)
			{
				_DataAccess._Refuse("该询价计划已经过期，不能再回复！");
			}
			// The reply keeps its own MinNumber, price, currency and customer contact, separate
			// from the MinNumber on the plan.
			nAskPriceQueryReplyID = _DataAccess._Insert("INSERT INTO AskPriceQueryReply (AskPriceQueryID, MinNumber, SellPrice, MoneyTypeID, IsSpot, IsTax, CrmLinkmanID, Remark, EmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
				nAskPriceQueryID, nMinNumber, dSellPrice, nMoneyTypeID, bIsSpot, bIsTax, nCRMLinkmanID, strRemark, _DataAccess._EmployeeID, DateTime.Now);
		}
		#endregion

		#region 客户价格记录
		/// <summary>
		/// 添加我的一条客户价格记录：客户 nCRMLinkmanID 对一个型号的报价，nQuantity 是最少数量
		/// </summary>
		public void _Ask_AddNewQuery(out int nAskPriceID, int nModelID, int nBatchID, int nEnvelopID, int nQuantity, double dPrice, int nMoneyTypeID, bool bIsSpot, bool bIsTax, int nCRMLinkmanID, string strRemark)
		{
			// Unlike a query plan, a price record has no stop time and no replies; it is one
			// customer quote saved under the current employee.
			nAskPriceID = _DataAccess._Insert("INSERT INTO AskPrice (ModelID, BatchID, EnvelopID, Quantity, Price, MoneyTypeID, IsSpot, IsTax, CrmLinkmanID, Remark, EmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
				nModelID, nBatchID, nEnvelopID, nQuantity, dPrice, nMoneyTypeID, bIsSpot, bIsTax, nCRMLinkmanID, strRemark, _DataAccess._EmployeeID, DateTime.Now);
		}

		/// <summary>
		/// 我的客户价格记录：AskPriceID、ModelName、ManufacturerName、BatchName、EnvelopName、Price、MoneyTypeName、Quantity、IsTax、IsSpot、CompanyName、LinkmanName、Remark、CreateTime。最近的在前
		/// </summary>
		public DataTable _MyAsk_List(string strModelName, string strBatchName, string strBeginTime, string strEndTime, string strCompanyName)
		{
			// Only the current employee's records are listed. Three keywords filter model, batch
			// and company by substring, and IFNULL lets an empty keyword keep rows whose joins
			// found nothing. Ties on CreateTime are broken by the newer id. _DateWhere gets 4
			// because the begin and end times are the fifth and sixth arguments.
			return _DataAccess._Table("SELECT x.AskPriceID, m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, x.Price, t.MoneyTypeName, x.Quantity, x.IsTax, x.IsSpot, c.CompanyName, l.LinkmanName, x.Remark, x.CreateTime"
				+ " FROM AskPrice x" + strInventoryJoin + " LEFT JOIN MoneyType t ON t.MoneyTypeID=x.MoneyTypeID LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=x.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID"
				+ " WHERE x.EmployeeID=@p0 AND IFNULL(m.ModelName, '') LIKE '%' || @p1 || '%' AND IFNULL(b.BatchName, '') LIKE '%' || @p2 || '%' AND IFNULL(c.CompanyName, '') LIKE '%' || @p3 || '%'" + _DataAccess._DateWhere("x.CreateTime", 4)
				+ " ORDER BY x.CreateTime DESC, x.AskPriceID DESC", _DataAccess._EmployeeID, strModelName.Trim(), strBatchName.Trim(), strCompanyName.Trim(), strBeginTime.Trim(), strEndTime.Trim());
		}

		/// <summary>
		/// 一条客户价格记录。前四个名称按行项目输入表的列顺序：型号、厂商、批号、封装；strRealyModelName 是型号。没有该记录时结束页面
		/// </summary>
		public void _MyAsk_Look(int nAskPriceID, out string strModelName, out string strManufacturerName, out string strBatchName, out string strEnvelopName, out int nQuantity, out double dPrice,
			out int nMoneyTypeID, out bool bIsSpot, out bool bIsTax, out int nCrmLinkmanID, out DateTime dtCreateTime, out string strRemark, out string strRealyModelName)
		{
			// x.* brings every AskPrice column, and the joins add the display names for model,
			// batch and envelop.
			DataTable dtAskPrice = _DataAccess._Table("SELECT x.*, m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName FROM AskPrice x" + strInventoryJoin + " WHERE x.AskPriceID=@p0", nAskPriceID);
			// A missing record ends the page with an error message.
			if (dtAskPrice.Rows.Count == 0)
			{
				Public_Function.ResponseWriteEnd("错误的请求！");
			}
			DataRow drAskPrice = dtAskPrice.Rows[0];
			strModelName = drAskPrice["ModelName"].ToString();
			strManufacturerName = drAskPrice["ManufacturerName"].ToString();
			strBatchName = drAskPrice["BatchName"].ToString();
			strEnvelopName = drAskPrice["EnvelopName"].ToString();
			nQuantity = Convert.ToInt32(drAskPrice["Quantity"]);
			dPrice = Convert.ToDouble(drAskPrice["Price"]);
			nMoneyTypeID = Convert.ToInt32(drAskPrice["MoneyTypeID"]);
			bIsSpot = Convert.ToBoolean(drAskPrice["IsSpot"]);
			bIsTax = Convert.ToBoolean(drAskPrice["IsTax"]);
			nCrmLinkmanID = Convert.ToInt32(drAskPrice["CrmLinkmanID"]);
			dtCreateTime = Convert.ToDateTime(drAskPrice["CreateTime"]);
			strRemark = drAskPrice["Remark"].ToString();
			// strRealyModelName receives the same text as strModelName.
			strRealyModelName = strModelName;
		}

		/// <summary>
		/// 修改一条客户价格记录（参数按行项目输入表的列：型号、批号、封装编号，价格，最少数量，含税）
		/// </summary>
		public void _MyAsk_Save(int nAskPriceID, int nCrmLinkmanID, int nMoneyTypeID, bool bIsSpot, int nModelID, int nBatchID, int nEnvelopID, double dPrice, int nQuantity, bool bIsTax, string strRemark)
		{
			// @p0 is the record id used in the WHERE clause, and @p1 to @p10 follow the remaining
			// arguments in order. EmployeeID and CreateTime are not in the SET list, so the record
			// keeps its original owner and time.
			_DataAccess._Execute("UPDATE AskPrice SET CrmLinkmanID=@p1, MoneyTypeID=@p2, IsSpot=@p3, ModelID=@p4, BatchID=@p5, EnvelopID=@p6, Price=@p7, Quantity=@p8, IsTax=@p9, Remark=@p10 WHERE AskPriceID=@p0",
				nAskPriceID, nCrmLinkmanID, nMoneyTypeID, bIsSpot, nModelID, nBatchID, nEnvelopID, dPrice, nQuantity, bIsTax, strRemark);
		}
		#endregion

		#region 报价单
		/// <summary>
		/// 添加报价单：当前分公司、当前员工、现在；单据编号是“报价单”的编号代码加日期和当天的序号（如 BJ20240101-001）
		/// </summary>
		public void _Quote_AddBasicInfo(out int nQuotedPriceID, int nCRMLinkmanID, string strRemark, int nMoneyTypeID)
		{
			// The code-prefix lookup, the count of today's codes and the insert all run between
			// _Begin and _Commit, inside one _DataAccess transaction.
			using (_DataAccess._Begin())
			{
				object oCodeValue = _DataAccess._Scalar("SELECT CodeValue FROM BillCodeType WHERE BillCodeTypeName='报价单'");
				// When the quote bill code type has no row, the prefix starts directly with the
				// date.
				string strPrefix = (oCodeValue == null ? "" : oCodeValue.ToString()) + DateTime.Now.ToString("yyyyMMdd") + "-";
				// The sequence is one more than the number of codes that already begin with
				// today's prefix, so with two quotes made today the new one ends in -003.
				// ToString("000") pads to three digits; past 999 the number grows to four digits.
				int nNumber = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM QuotedPrice WHERE BillCode LIKE @p0 || '%'", strPrefix)) + 1;
				// The quote also records the current branch, which _Quote_ListInfo filters on.
				nQuotedPriceID = _DataAccess._Insert("INSERT INTO QuotedPrice (BillCode, CrmLinkmanID, MoneyTypeID, Remark, EmployeeID, FilialeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
					strPrefix + nNumber.ToString("000"), nCRMLinkmanID, nMoneyTypeID, strRemark, _DataAccess._EmployeeID, _DataAccess._FilialeID, DateTime.Now);
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 报价单的一个型号
		/// </summary>
		public void _Quote_AddInventory(out int nQuotePriceInventoryID, int nQuotedPriceID, int nModelID, int nBatchID, int nEnvelopID, double dPrice, int nQuantity, bool bIsTax, string strRemark)
		{
			// Each line is stored on its own; the quote total is never saved but summed from these
			// rows in _Quote_ListInfo.
			nQuotePriceInventoryID = _DataAccess._Insert("INSERT INTO QuotePriceInventory (QuotedPriceID, ModelID, BatchID, EnvelopID, Price, Quantity, IsTax, Remark) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
				nQuotedPriceID, nModelID, nBatchID, nEnvelopID, dPrice, nQuantity, bIsTax, strRemark);
		}

		/// <summary>
		/// 当前分公司的报价单：QuotedPriceID、BillCode、CompanyName、LinkmanName、MoneyTypeName、AllMoney（单价×数量之和）、EmployeeName、CreateTime、Remark；
		/// 型号条件是报价单中有该型号。最近的在前
		/// </summary>
		public DataTable _Quote_ListInfo(string strBillCode, string strModelName, string strBeginTime, string strEndTime, string strCompanyName)
		{
			// AllMoney sums Price times Quantity over the quote's lines, and IFNULL gives 0.0 for
			// a quote with none; lines of 5.0×100 and 2.5×40 give 600.0. Only quotes of the
			// current branch are listed. The model keyword is tested with EXISTS, so a quote
			// appears once however many of its lines match, and an empty keyword skips the test.
			// The model keyword is passed last as @p5 because @p3 and @p4 hold the dates.
			return _DataAccess._Table("SELECT p.QuotedPriceID, p.BillCode, c.CompanyName, l.LinkmanName, t.MoneyTypeName,"
				+ " (SELECT IFNULL(SUM(i.Price*i.Quantity), 0.0) FROM QuotePriceInventory i WHERE i.QuotedPriceID=p.QuotedPriceID) AS AllMoney, e.EmployeeName, p.CreateTime, p.Remark"
				+ " FROM QuotedPrice p LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=p.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID LEFT JOIN MoneyType t ON t.MoneyTypeID=p.MoneyTypeID"
				+ " LEFT JOIN Employee e ON e.EmployeeID=p.EmployeeID"
				+ " WHERE p.FilialeID=@p0 AND p.BillCode LIKE '%' || @p1 || '%' AND IFNULL(c.CompanyName, '') LIKE '%' || @p2 || '%'" + _DataAccess._DateWhere("p.CreateTime", 3)
				+ " AND (@p5='' OR EXISTS (SELECT 1 FROM QuotePriceInventory i JOIN Model m ON m.ModelID=i.ModelID WHERE i.QuotedPriceID=p.QuotedPriceID AND m.ModelName LIKE '%' || @p5 || '%'))"
				+ " ORDER BY p.CreateTime DESC, p.QuotedPriceID DESC", _DataAccess._FilialeID, strBillCode.Trim(), strCompanyName.Trim(), strBeginTime.Trim(), strEndTime.Trim(), strModelName.Trim());
		}

		/// <summary>
		/// 一张报价单（做报价单的员工、备注、客户、货币、时间），返回它的型号：QuotePriceInventoryID，然后按行项目输入表的列顺序
		/// ModelName、ManufacturerName、BatchName、EnvelopName、Price、Quantity、IsTax、Remark。没有该报价单时结束页面
		/// </summary>
		public DataTable _Quote_Examine(int nQuotedPriceID, out int nEmployeeID, out string strEmployeeName, out string strRemark, out int nCrmLinkmanID, out int nMoneyTypeID, out DateTime dtCreateTime)
		{
			// The header row and the name of the employee who made it are loaded together; a
			// missing quote ends the page with an error message.
			DataTable dtQuote = _DataAccess._Table("SELECT p.*, e.EmployeeName FROM QuotedPrice p LEFT JOIN Employee e ON e.EmployeeID=p.EmployeeID WHERE p.QuotedPriceID=@p0", nQuotedPriceID);
			if (dtQuote.Rows.Count == 0)
			{
				Public_Function.ResponseWriteEnd("错误的请求！");
			}
			DataRow drQuote = dtQuote.Rows[0];
			nEmployeeID = Convert.ToInt32(drQuote["EmployeeID"]);
			strEmployeeName = drQuote["EmployeeName"].ToString();
			strRemark = drQuote["Remark"].ToString();
			nCrmLinkmanID = Convert.ToInt32(drQuote["CrmLinkmanID"]);
			nMoneyTypeID = Convert.ToInt32(drQuote["MoneyTypeID"]);
			dtCreateTime = Convert.ToDateTime(drQuote["CreateTime"]);
			// Lines come back in the order they were added, by id.
			return _DataAccess._Table("SELECT x.QuotePriceInventoryID, m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, x.Price, x.Quantity, x.IsTax, x.Remark"
				+ " FROM QuotePriceInventory x" + strInventoryJoin + " WHERE x.QuotedPriceID=@p0 ORDER BY x.QuotePriceInventoryID", nQuotedPriceID);
		}

		/// <summary>
		/// 修改报价单的客户、货币和备注，并删除它的型号（修改页面随后重新添加提交的全部型号）；报价单过了一个星期（或者没有该报价单）时不修改
		/// </summary>
		public void _Quote_ModifyBasicInfo(int nQuotedPriceID, int nCrmLinkmanID, int nMoneyTypeID, string strRemark)
		{
			// Only a quote created within the last seven days may be changed. The cutoff is now
			// minus 7 days, so a quote made eight days ago counts zero and is refused, as is an
			// unknown id.
			if (Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM QuotedPrice WHERE QuotedPriceID=@p0 AND CreateTime > @p1", nQuotedPriceID, DateTime.Now.AddDays(-7))) == 0)
			{
				_DataAccess._Refuse("该报价单已经过了一个星期，不能再修改。");
			}
			// Both statements run in one _Execute call. Afterwards the quote has no lines at all,
			// so the caller must add every submitted line again with _Quote_AddInventory;
			// otherwise the quote stays empty and its AllMoney is 0.0.
			_DataAccess._Execute("UPDATE QuotedPrice SET CrmLinkmanID=@p1, MoneyTypeID=@p2, Remark=@p3 WHERE QuotedPriceID=@p0; DELETE FROM QuotePriceInventory WHERE QuotedPriceID=@p0;",
				nQuotedPriceID, nCrmLinkmanID, nMoneyTypeID, strRemark);
		}
		#endregion

		#region 全部价格
		/// <summary>
		/// 全部价格的来源：每个来源一条 SELECT，列为 SourceID、PriceType（来源的说明）、ModelName、ManufacturerName、BatchName、EnvelopName、Price、MoneyTypeID、
		/// Number（数量）、TaxName（含税）、CompanyName、EmployeeID、CreateTime。SourceID 是 _SelectAllPrice 的选项：1 报价，2 询价（询价计划的回复和客户价格记录），
		/// 3 采购，4 销售，5 建议价格，6 虚拟库存。采购、销售、库存、虚拟库存等模块建立它们的表时把自己的 SELECT 加在这里；第一条不返回任何行，只定下列。
		/// </summary>
		static readonly string[] strAllPrice = new string[]
		{
			"SELECT 0 AS SourceID, '' AS PriceType, '' AS ModelName, '' AS ManufacturerName, '' AS BatchName, '' AS EnvelopName, 0.0 AS Price, 0 AS MoneyTypeID, 0 AS Number, '' AS TaxName, '' AS CompanyName, 0 AS EmployeeID, '' AS CreateTime WHERE 0",
			"SELECT 1, '报价单 ' || p.BillCode, m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, x.Price, p.MoneyTypeID, x.Quantity, CASE WHEN x.IsTax THEN '是' ELSE '否' END, c.CompanyName, p.EmployeeID, p.CreateTime"
				+ " FROM QuotePriceInventory x JOIN QuotedPrice p ON p.QuotedPriceID=x.QuotedPriceID" + strInventoryJoin + " LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=p.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID",
			"SELECT 2, '询价回复', m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, r.SellPrice, r.MoneyTypeID, r.MinNumber, CASE WHEN r.IsTax THEN '是' ELSE '否' END, c.CompanyName, r.EmployeeID, r.CreateTime"
				+ " FROM AskPriceQueryReply r JOIN AskPriceQuery x ON x.AskPriceQueryID=r.AskPriceQueryID" + strInventoryJoin + " LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=r.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID",
			"SELECT 2, '价格记录', m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, x.Price, x.MoneyTypeID, x.Quantity, CASE WHEN x.IsTax THEN '是' ELSE '否' END, c.CompanyName, x.EmployeeID, x.CreateTime"
				+ " FROM AskPrice x" + strInventoryJoin + " LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=x.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID",
			"SELECT 3, '采购单 ' || p.BuyBillCode, m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, i.BuyPrice, p.MoneyTypeID, x.Number, CASE WHEN i.IsTax THEN '是' ELSE '否' END, c.CompanyName, p.OpEmployeeID, p.CreateTime"
				+ " FROM BuyBillInventory i JOIN BuyBill p ON p.BuyBillID=i.BuyBillID JOIN BuyApplyBillInventory x ON x.BuyApplyBillInventoryID=i.BuyApplyBillInventoryID" + strInventoryJoin + " LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=p.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID",
			"SELECT 4, '销售单 ' || p.SellBillCode, m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, x.Price, p.MoneyTypeID, x.Number, CASE WHEN x.IsTax THEN '是' ELSE '否' END, c.CompanyName, p.OpEmployeeID, p.CreateTime"
				+ " FROM SellBillInventory x JOIN SellBill p ON p.SellBillID=x.SellBillID" + strInventoryJoin + " LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=p.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID",
			"SELECT 5, '库存建议价', m.ModelName, m.ManufacturerName, b.BatchName, v.EnvelopName, x.AdvicePrice, x.MoneyTypeID, x.NowNumber, CASE WHEN x.IsTax THEN '是' ELSE '否' END, '', x.InStoreroomEmployeeID, x.CreateTime"
				+ " FROM Storeroom x" + strInventoryJoin + " WHERE x.NowNumber>0",
			"SELECT 6, '虚拟库存', x.Model, x.ManufacturerName, x.BatchName, x.EnvelopName, x.Price, x.MoneyTypeID, x.Number, x.Tax, x.Company, x.OpEmployeeID, x.OpTime FROM DummyStoreroom x"
		};

		/// <summary>
		/// 按型号、批号关键字和日期搜索选中来源的价格：PriceType、ModelName、ManufacturerName、BatchName、EnvelopName、Price、MoneyTypeName、Number、TaxName、CompanyName、EmployeeName、CreateTime，
		/// 按型号、时间（最近的在前）排列
		/// </summary>
		public DataTable _SelectAllPrice(string strModelName, string strBatchName, string strBeginTime, string strEndTime, bool bQuotePrice, bool bAskPrice, bool bBuyPrice, bool bSellPrice, bool bAdvicePrice, bool bDummyStoreroom)
		{
			//第 n 个字符为 1 时选中 SourceID 为 n 的来源
			string strSource = "";
			// Builds one character per flag in SourceID order; for example, quotes and sales only
			// give "100100".
			foreach (bool bSource in new bool[] { bQuotePrice, bAskPrice, bBuyPrice, bSellPrice, bAdvicePrice, bDummyStoreroom }) strSource += bSource ? "1" : "0";
			// strAllPrice is joined with UNION ALL into one derived table. Its first SELECT
			// returns no rows (WHERE 0) but names the 13 columns, so every later SELECT must list
			// its values in that same order and count. substr(@p0, a.SourceID, 1) picks the mask
			// character at the row's SourceID: with "100100", quote rows (1) and sales rows (4)
			// pass. Both kinds of SourceID 2 rows share the second character, so they are chosen
			// or dropped together. Currency and employee names are joined after the union.
			return _DataAccess._Table("SELECT a.PriceType, a.ModelName, a.ManufacturerName, a.BatchName, a.EnvelopName, a.Price, t.MoneyTypeName, a.Number, a.TaxName, a.CompanyName, e.EmployeeName, a.CreateTime"
				+ " FROM (" + string.Join(" UNION ALL ", strAllPrice) + ") a LEFT JOIN MoneyType t ON t.MoneyTypeID=a.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=a.EmployeeID"
				+ " WHERE substr(@p0, a.SourceID, 1)='1' AND IFNULL(a.ModelName, '') LIKE '%' || @p1 || '%' AND IFNULL(a.BatchName, '') LIKE '%' || @p2 || '%'" + _DataAccess._DateWhere("a.CreateTime", 3)
				+ " ORDER BY a.ModelName COLLATE NOCASE, a.CreateTime DESC", strSource, strModelName.Trim(), strBatchName.Trim(), strBeginTime.Trim(), strEndTime.Trim());
		}
		#endregion

		#region 虚拟库存
		/// <summary>
		/// Excel 文件中虚拟库存各字段所在列的列名（第一行），顺序同 _Price_DummyStoreroom_GetExcelFieldType，工作表名另存在 TableName
		/// </summary>
		static readonly string[] strDummyExcelField = new string[] { "ModelName", "ManufacturerName", "EnvelopName", "BatchName", "Number", "Price", "Tax", "MoneyTypeName", "Time", "Company", "Tel", "Fax", "Remark" };

		/// <summary>
		/// 读出 Excel 对应的列名和工作表名（DummyStoreroomExcel 只有一行）
		/// </summary>
		public void _Price_DummyStoreroom_GetExcelFieldType(ref string strModelName, ref string strManufacturerName, ref string strEnvelopName, ref string strBatchName, ref string strNumber, ref string strPrice,
			ref string strTax, ref string strMoneyTypeName, ref string strTime, ref string strCompany, ref string strTel, ref string strFax, ref string strRemark, ref string strTableName)
		{
			// Reads the first row of DummyStoreroomExcel. Each field holds the header text
			// expected in the uploaded sheet, and TableName holds the sheet name.
			DataRow drField = _DataAccess._Table("SELECT * FROM DummyStoreroomExcel").Rows[0];
			strModelName = drField["ModelName"].ToString();
			strManufacturerName = drField["ManufacturerName"].ToString();
			strEnvelopName = drField["EnvelopName"].ToString();
			strBatchName = drField["BatchName"].ToString();
			strNumber = drField["Number"].ToString();
			strPrice = drField["Price"].ToString();
			strTax = drField["Tax"].ToString();
			strMoneyTypeName = drField["MoneyTypeName"].ToString();
			strTime = drField["Time"].ToString();
			strCompany = drField["Company"].ToString();
			strTel = drField["Tel"].ToString();
			strFax = drField["Fax"].ToString();
			strRemark = drField["Remark"].ToString();
			strTableName = drField["TableName"].ToString();
		}

		/// <summary>
		/// 保存 Excel 对应的列名和工作表名，下次上传时使用
		/// </summary>
		public void _Price_DummyStoreroom_SaveExcelFieldType(string strModelName, string strManufacturerName, string strEnvelopName, string strBatchName, string strNumber, string strPrice,
			string strTax, string strMoneyTypeName, string strTime, string strCompany, string strTel, string strFax, string strRemark, string strTableName)
		{
			// The UPDATE has no WHERE clause, so it overwrites every row of DummyStoreroomExcel;
			// with the single settings row this replaces the saved mapping.
			_DataAccess._Execute("UPDATE DummyStoreroomExcel SET ModelName=@p0, ManufacturerName=@p1, EnvelopName=@p2, BatchName=@p3, Number=@p4, Price=@p5, Tax=@p6, MoneyTypeName=@p7, Time=@p8, Company=@p9, Tel=@p10, Fax=@p11, Remark=@p12, TableName=@p13",
				strModelName, strManufacturerName, strEnvelopName, strBatchName, strNumber, strPrice, strTax, strMoneyTypeName, strTime, strCompany, strTel, strFax, strRemark, strTableName);
		}

		/// <summary>
		/// 按对应的列名读出上传的 Excel（97-2003）文件中工作表 TableName 的记录：Model、ManufacturerName、EnvelopName、BatchName、Number、Price、Tax、MoneyTypeName、RemarkTime、
		/// Company、Tel、Fax、Remark。第一行是列名，全空的行不算；nMaxCount 大于 0 时只取前 nMaxCount 条，nRecordCount 是全部记录数
		/// </summary>
		private DataTable _Price_DummyStoreroom_ReadExcel(string strFilePath, int nMaxCount, ref int nRecordCount)
		{
			// The mapping is read again on each call, so a mapping saved by
			// _Price_DummyStoreroom_SaveExcelFieldType applies to the next read.
			DataRow drField = _DataAccess._Table("SELECT * FROM DummyStoreroomExcel").Rows[0];
			DataTable dtExcel = new DataTable();
			// Columns line up with strDummyExcelField position by position; here Model and
			// RemarkTime take the values found under the ModelName and Time headers.
			foreach (string strColumn in new string[] { "Model", "ManufacturerName", "EnvelopName", "BatchName", "Number", "Price", "Tax", "MoneyTypeName", "RemarkTime", "Company", "Tel", "Fax", "Remark" }) dtExcel.Columns.Add(strColumn);
			// Number and Price are typed, so the rows carry int and double values into the insert.
			dtExcel.Columns["Number"].DataType = typeof(int);
			dtExcel.Columns["Price"].DataType = typeof(double);
			nRecordCount = 0;
			// The file is opened read-only, and the binary reader reads the .xls format. Both are
			// disposed when reading ends or returns early.
			using (System.IO.FileStream thisStream = System.IO.File.Open(strFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
			using (ExcelDataReader.IExcelDataReader thisReader = ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(thisStream))
			{
				// Each result of the reader is one worksheet, and NextResult moves to the next. If
				// no sheet has the saved TableName, the empty table is returned with nRecordCount
				// 0.
				while (thisReader.Name != drField["TableName"].ToString())
				{
					if (!thisReader.NextResult()) return dtExcel;
				}
				//第一行的列名找出每个字段所在的列
				int[] nColumn = new int[strDummyExcelField.Length];
				// -1 marks a field whose header has not been found; such a field reads as an empty
				// string in every row.
				for (int i = 0; i < nColumn.Length; i++) nColumn[i] = -1;
				// A sheet without even a header row returns the empty table.
				if (!thisReader.Read()) return dtExcel;
				for (int c = 0; c < thisReader.FieldCount; c++)
				{
					for (int i = 0; i < nColumn.Length; i++)
					{
						// Each header cell is compared with every configured name not yet matched.
						// A field whose configured name is empty is never matched, and if two
						// cells carry the same header, the leftmost wins. Example: with Qty in the
						// third header cell and Number configured as Qty, nColumn[4] becomes 2.
						if (nColumn[i] == -1 && drField[strDummyExcelField[i]].ToString() != "" && _Price_DummyStoreroom_Cell(thisReader, c) == drField[strDummyExcelField[i]].ToString()) nColumn[i] = c;
					}
				}
				while (thisReader.Read())
				{
					string[] strValue = new string[nColumn.Length];
					// Values come out in strDummyExcelField order, so strValue[4] is the number
					// and strValue[5] the price.
					for (int i = 0; i < nColumn.Length; i++) strValue[i] = nColumn[i] == -1 ? "" : _Price_DummyStoreroom_Cell(thisReader, nColumn[i]);
					// A row whose mapped cells are all empty is skipped and not counted; cells in
					// unmapped columns play no part in this test.
					if (string.Join("", strValue) == "") continue;
					// Counted before the limit check, so nRecordCount covers every non-empty row
					// even when only the first nMaxCount are kept.
					nRecordCount++;
					// With nMaxCount 10 and 25 data rows, rows 11 to 25 are only counted: the
					// table holds 10 rows and nRecordCount is 25. nMaxCount 0 keeps every row.
					if (nMaxCount > 0 && dtExcel.Rows.Count >= nMaxCount) continue;
					double dNumber, dPrice;
					// Text that does not parse leaves 0, so a blank or non-numeric number or price
					// is stored as 0.
					double.TryParse(strValue[4], out dNumber);
					double.TryParse(strValue[5], out dPrice);
					// The cast truncates toward zero, so a quantity of 12.7 becomes 12.
					dtExcel.Rows.Add(strValue[0], strValue[1], strValue[2], strValue[3], (int)dNumber, dPrice, strValue[6], strValue[7], strValue[8], strValue[9], strValue[10], strValue[11], strValue[12]);
				}
			}
			return dtExcel;
		}

		/// <summary>
		/// 单元格的文字（日期为 yyyy-MM-dd）
		/// </summary>
		private static string _Price_DummyStoreroom_Cell(ExcelDataReader.IExcelDataReader thisReader, int nColumn)
		{
			// A column index past the row's FieldCount yields null, which Convert.ToString turns
			// into an empty string.
			object oValue = nColumn < thisReader.FieldCount ? thisReader.GetValue(nColumn) : null;
			// Date cells become yyyy-MM-dd text without the time part; other values become trimmed
			// text.
			if (oValue is DateTime) return ((DateTime)oValue).ToString("yyyy-MM-dd");
			return Convert.ToString(oValue).Trim();
		}

		/// <summary>
		/// 上传的 Excel 文件的前 10 条记录，nRecordCount 是全部记录数
		/// </summary>
		public DataTable _Price_DummyStoreroom_GetSomeInfo(string strFilePath, ref int nRecordCount)
		{
			// Reads with a limit of 10 for a preview while still counting every non-empty row of
			// the sheet.
			return _Price_DummyStoreroom_ReadExcel(strFilePath, 10, ref nRecordCount);
		}

		/// <summary>
		/// 把上传的 Excel 文件的全部记录加入虚拟库存（由我录入）；货币按名称对应到 MoneyType
		/// </summary>
		public void _Price_DummyStoreroom_GetUpFile(string strFilePath)
		{
			int nRecordCount = 0;
			// A limit of 0 reads every row; the count is not used here.
			DataTable dtExcel = _Price_DummyStoreroom_ReadExcel(strFilePath, 0, ref nRecordCount);
			// All inserts run in one transaction, committed after the last row.
			using (_DataAccess._Begin())
			{
				foreach (DataRow drExcel in dtExcel.Rows)
				{
					// The currency is matched by exact name against MoneyType. If several rows
					// share the name, the smallest id is used, and an unknown or empty name stores
					// 0. Each row gets the current employee and the local time at its own insert.
					_DataAccess._Execute("INSERT INTO DummyStoreroom (Model, ManufacturerName, EnvelopName, BatchName, Number, Price, Tax, MoneyTypeID, RemarkTime, Company, Tel, Fax, Remark, OpEmployeeID, OpTime)"
						+ " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, IFNULL((SELECT MIN(MoneyTypeID) FROM MoneyType WHERE MoneyTypeName=@p7), 0), @p8, @p9, @p10, @p11, @p12, @p13, @p14)",
						drExcel["Model"], drExcel["ManufacturerName"], drExcel["EnvelopName"], drExcel["BatchName"], drExcel["Number"], drExcel["Price"], drExcel["Tax"], drExcel["MoneyTypeName"],
						drExcel["RemarkTime"], drExcel["Company"], drExcel["Tel"], drExcel["Fax"], drExcel["Remark"], _DataAccess._EmployeeID, DateTime.Now);
				}
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 虚拟库存的一页（nCurrentPage 从 1 开始）：DummyStoreroomID、Model、ManufacturerName、BatchName、EnvelopName、Number、Price、MoneyTypeName、Tax、Company、RemarkTime、
		/// OpEmployeeName、OpTime，最近录入的在前；按型号、批号关键字和录入日期查询，nRecordCount 是记录数，nTotalPageCount 是页数
		/// </summary>
		public DataTable _Price_DummyStoreroom_List(ref int nRecordCount, string strModelName, string strBatchName, string strBeginTime, string strEndTime, ref int nTotalPageCount, int nPageSize, int nCurrentPage)
		{
			// The same WHERE text and the same first four arguments serve both the count and the
			// page query, so the count matches the rows being paged; _DateWhere gets 2 for the
			// begin time.
			string strWhere = " WHERE IFNULL(x.Model, '') LIKE '%' || @p0 || '%' AND IFNULL(x.BatchName, '') LIKE '%' || @p1 || '%'" + _DataAccess._DateWhere("x.OpTime", 2);
			nRecordCount = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM DummyStoreroom x" + strWhere, strModelName.Trim(), strBatchName.Trim(), strBeginTime.Trim(), strEndTime.Trim()));
			// Ceiling division: 25 records at 10 per page give (25+9)/10 = 3 pages, and Math.Max
			// keeps at least 1 page when nothing matches.
			nTotalPageCount = Math.Max(1, (nRecordCount + nPageSize - 1) / nPageSize);
			// LIMIT and OFFSET are @p4 and @p5, after the filter arguments; page 3 at size 10
			// skips 20 rows. The newest entries come first by id, not by OpTime.
			return _DataAccess._Table("SELECT x.DummyStoreroomID, x.Model, x.ManufacturerName, x.BatchName, x.EnvelopName, x.Number, x.Price, t.MoneyTypeName, x.Tax, x.Company, x.RemarkTime, e.EmployeeName AS OpEmployeeName, x.OpTime"
				+ " FROM DummyStoreroom x LEFT JOIN MoneyType t ON t.MoneyTypeID=x.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=x.OpEmployeeID" + strWhere
				+ " ORDER BY x.DummyStoreroomID DESC LIMIT @p4 OFFSET @p5", strModelName.Trim(), strBatchName.Trim(), strBeginTime.Trim(), strEndTime.Trim(), nPageSize, (nCurrentPage - 1) * nPageSize);
		}

		/// <summary>
		/// 一条虚拟库存记录。没有该记录时结束页面
		/// </summary>
		public void _Price_DummyStoreroom_GetABatchInInfo(int nDummyStoreroomID, ref string strModel, ref string strManufacturerName, ref string strBatchName, ref string strEnvelopName, ref int nNumber, ref double dPrice,
			ref string strTax, ref string strMoneyTypeName, ref string strRemark, ref string strRemarkTime, ref string strCompany, ref string strTel, ref string strFax, ref string strOpEmployeeName, ref DateTime dtOpTime, ref int nMoneyTypeID)
		{
			// Currency and employee names are joined in; a missing record ends the page with an
			// error message.
			DataTable dtDummy = _DataAccess._Table("SELECT x.*, t.MoneyTypeName, e.EmployeeName FROM DummyStoreroom x LEFT JOIN MoneyType t ON t.MoneyTypeID=x.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=x.OpEmployeeID"
				+ " WHERE x.DummyStoreroomID=@p0", nDummyStoreroomID);
			if (dtDummy.Rows.Count == 0)
			{
				Public_Function.ResponseWriteEnd("错误的请求！");
			}
			DataRow drDummy = dtDummy.Rows[0];
			strModel = drDummy["Model"].ToString();
			strManufacturerName = drDummy["ManufacturerName"].ToString();
			strBatchName = drDummy["BatchName"].ToString();
			strEnvelopName = drDummy["EnvelopName"].ToString();
			nNumber = Convert.ToInt32(drDummy["Number"]);
			dPrice = Convert.ToDouble(drDummy["Price"]);
			strTax = drDummy["Tax"].ToString();
			strMoneyTypeName = drDummy["MoneyTypeName"].ToString();
			strRemark = drDummy["Remark"].ToString();
			strRemarkTime = drDummy["RemarkTime"].ToString();
			strCompany = drDummy["Company"].ToString();
			strTel = drDummy["Tel"].ToString();
			strFax = drDummy["Fax"].ToString();
			strOpEmployeeName = drDummy["EmployeeName"].ToString();
			dtOpTime = Convert.ToDateTime(drDummy["OpTime"]);
			// The id is returned next to the name because the LEFT JOIN gives an empty name when
			// the id is 0 or unknown, as the import stores for unmatched currencies.
			nMoneyTypeID = Convert.ToInt32(drDummy["MoneyTypeID"]);
		}

		/// <summary>
		/// 修改一条虚拟库存记录
		/// </summary>
		public void _Price_DummyStoreroom_ModifyABatchInInfo(int nDummyStoreroomID, string strModel, string strManufacturerName, string strBatchName, string strEnvelopName, int nNumber, double dPrice,
			string strTax, string strRemark, string strRemarkTime, string strCompany, string strTel, string strFax, int nMoneyTypeID)
		{
			// OpEmployeeID and OpTime are not in the SET list, so the record keeps who entered it
			// and when.
			_DataAccess._Execute("UPDATE DummyStoreroom SET Model=@p1, ManufacturerName=@p2, BatchName=@p3, EnvelopName=@p4, Number=@p5, Price=@p6, Tax=@p7, Remark=@p8, RemarkTime=@p9, Company=@p10, Tel=@p11, Fax=@p12, MoneyTypeID=@p13"
				+ " WHERE DummyStoreroomID=@p0", nDummyStoreroomID, strModel, strManufacturerName, strBatchName, strEnvelopName, nNumber, dPrice, strTax, strRemark, strRemarkTime, strCompany, strTel, strFax, nMoneyTypeID);
		}
		#endregion
	}
}
