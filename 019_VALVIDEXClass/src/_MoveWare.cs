/*
 * Transfers flow through three steps: the other-filiale tree and list queries let a user pick
 * stock, _Filiale_AddApply writes pending applications, and _Filiale_ExamineList,
 * _Filiale_ExamineLook and _Filiale_ExamineSave let each side decide. Relocation runs in a similar
 * chain: _Storeroom_ListInfo, then _Storeroom_Select, _Storeroom_Look, _Storeroom_Save and
 * _Storeroom_History. Every query is scoped by the current filiale in _DataAccess._FilialeID,
 * usually bound as @p0, and writes record _DataAccess._EmployeeID. Each writing method wraps its
 * statements in _DataAccess._Begin and calls _Commit only after every check has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 分公司调货和库房移位。调货：当前分公司（主调方）向拥有库存的分公司（被调方）申请调货（MoveWareApplyFiliale，每个被调方一张），
	/// 双方都同意后，库存从被调方减去，在主调方的第一个存放位置上成为新的库存（调货出库、调货入库记入 StoreroomLog）；任何一方拒绝时调货中止，库存不变。
	/// 移位：把库存的全部或一部分移到当前分公司的另一个存放位置，移动一部分时该行库存分为两行；每次移位记入 StoreroomMove 和 StoreroomLog。
	/// </summary>
	public class _MoveWare
	{
		#region 结构
		/// <summary>
		/// 调货申请的一行：库存和申请的数量
		/// </summary>
		public struct Struct_MoveWareApplyInventory
		{
			/// <summary>
			/// Storeroom row in another filiale that the requested quantity comes from.
			/// </summary>
			public int nStoreroomID;
			/// <summary>
			/// Requested quantity. _Filiale_AddApply rejects values of zero or below.
			/// </summary>
			public int nHaveNumber;
		}
		#endregion

		#region 分公司调货
		/// <summary>
		/// 其他分公司的库存（NowNumber 是可用数量），列同库房管理的库存，另有 FilialeName
		/// </summary>
		static readonly string strOtherColumns = _Storeroom.strStoreroomColumns.Replace("s.NowNumber,", "s.NowNumber-s.LockNumber AS NowNumber,")
			.Replace(" FROM Storeroom s", ", f.FilialeName FROM Storeroom s JOIN Filiale f ON f.FilialeID=s.FilialeID") + " WHERE s.FilialeID<>@p0";

		/// <summary>
		/// 其他分公司的库存结构：TreeID、ParentID、NodeName。分公司的 TreeID 为 FilialeID*100000（ParentID 为 0），
		/// 库房为 -StoreroomHouseID（ParentID 为它的分公司），存放位置为 StoreroomPositionID（ParentID 为它的库房）
		/// </summary>
		public DataTable _Filiale_OtherFilialeTree()
		{
			// Filiales get TreeID FilialeID*100000 and houses get negative IDs, so house IDs stay
			// apart from the positive position IDs. For example, filiale 3 becomes 300000 and its
			// house 7 becomes -7 with ParentID 300000. OrderKey puts filiales before houses and
			// houses before positions, with each group sorted by name.
			return _DataAccess._Table("SELECT FilialeID*100000 AS TreeID, 0 AS ParentID, FilialeName AS NodeName, 0 AS OrderKey FROM Filiale WHERE FilialeID<>@p0"
				+ " UNION ALL SELECT -h.StoreroomHouseID, h.FilialeID*100000, h.HouseRoomName, 1 FROM StoreroomHouse h WHERE h.FilialeID<>@p0"
				+ " UNION ALL SELECT p.StoreroomPositionID, -h.StoreroomHouseID, p.PositionName, 2 FROM StoreroomPosition p JOIN StoreroomHouse h ON h.StoreroomHouseID=p.StoreroomHouseID WHERE h.FilialeID<>@p0"
				+ " ORDER BY OrderKey, NodeName", _DataAccess._FilialeID);
		}

		/// <summary>
		/// 其他分公司有可用数量的库存：nNodeTypeID 0 全部、1 分公司 nNodeID、2 库房 nNodeID、3 存放位置 nNodeID；按型号、厂商、封装、批号关键字查询
		/// </summary>
		public DataTable _Filiale_OtherFilialeList(int nNodeID, int nNodeTypeID, string strModelName, string strManufacturerName, string strEnvelopName, string strBatchName)
		{
			// @p0, the current filiale, is bound by the WHERE that strOtherColumns ends with. A
			// node type of 0, or any value other than 1 to 3, makes the CASE yield 1 and so
			// applies no node filter. Empty keywords become LIKE '%%' and match everything. IFNULL
			// lets rows with a null manufacturer, envelop or batch still match an empty keyword.
			return _DataAccess._Table(strOtherColumns + " AND s.NowNumber>s.LockNumber AND CASE @p2 WHEN 1 THEN s.FilialeID=@p1 WHEN 2 THEN h.StoreroomHouseID=@p1 WHEN 3 THEN s.StoreroomPositionID=@p1 ELSE 1 END"
				+ " AND m.ModelName LIKE '%' || @p3 || '%' AND IFNULL(m.ManufacturerName, '') LIKE '%' || @p4 || '%' AND IFNULL(v.EnvelopName, '') LIKE '%' || @p5 || '%' AND IFNULL(t.BatchName, '') LIKE '%' || @p6 || '%'"
				+ " ORDER BY f.FilialeID, s.StoreroomID DESC", _DataAccess._FilialeID, nNodeID, nNodeTypeID, strModelName.Trim(), strManufacturerName.Trim(), strEnvelopName.Trim(), strBatchName.Trim());
		}

		/// <summary>
		/// 申请调货时选中的其他分公司的库存（strStoreroomIDs 是以 "," 分隔的库存编号），列同 _Filiale_OtherFilialeList
		/// </summary>
		public DataTable _Filiale_OtherFilialeList_Look(string strStoreroomIDs)
		{
			// Commas are added around both the list and the ID, so the ID matches only as a whole
			// item. For example, "5,12" becomes ",5,12," and matches ",12," but not ",2,". Spaces
			// are stripped first, so "5, 12" works too. Unlike _Filiale_OtherFilialeList, rows are
			// not filtered by available quantity.
			return _DataAccess._Table(strOtherColumns + " AND ',' || @p1 || ',' LIKE '%,' || s.StoreroomID || ',%' ORDER BY f.FilialeID, s.StoreroomID", _DataAccess._FilialeID, strStoreroomIDs.Replace(" ", ""));
		}

		/// <summary>
		/// 当前员工为当前分公司申请调货：每个被调方分公司一张申请（编号为调货单的编号），双方都还没有审批。
		/// 数量必须大于 0 且不超过库存现在的可用数量，当前分公司必须有存放位置，否则都不保存
		/// </summary>
		public void _Filiale_AddApply(string strRemark, ArrayList arrInventory)
		{
			using (_DataAccess._Begin())
			{
				// A null scalar from strStoreroomInfo for the current filiale is treated as having
				// no storage position to receive goods.
				if (_DataAccess._Scalar(_Public_RequestPage.strStoreroomInfo, _DataAccess._FilialeID) == null) _DataAccess._Refuse("当前分公司还没有库房的存放位置，不能调入货物！");
				// Maps each supplying filiale ID to its MoveWareApplyFiliale ID, so lines from the
				// same filiale share one application. For example, items from filiales 2, 2 and 5
				// produce two applications.
				Dictionary<int, int> dicApply = new Dictionary<int, int>();
				foreach (Struct_MoveWareApplyInventory thisInventory in arrInventory)
				{
					if (thisInventory.nHaveNumber <= 0) _DataAccess._Refuse("请求的调货数必须大于0！");
					// Returns the owner only when the row exists, belongs to another filiale and
					// has at least the requested available quantity. Null therefore covers all
					// three failures. The quantity is not reserved here and is checked again when
					// both sides approve.
					object oFilialeID = _DataAccess._Scalar("SELECT FilialeID FROM Storeroom WHERE StoreroomID=@p0 AND FilialeID<>@p1 AND NowNumber-LockNumber>=@p2",
						thisInventory.nStoreroomID, _DataAccess._FilialeID, thisInventory.nHaveNumber);
					if (oFilialeID == null) _DataAccess._Refuse("请求的调货数超过了库存的可用数量！");
					int nToFilialeID = Convert.ToInt32(oFilialeID);
					if (!dicApply.ContainsKey(nToFilialeID))
					{
						// Each new application gets its own bill code, and the inserted ID is
						// cached for the following lines of that filiale.
						dicApply[nToFilialeID] = _DataAccess._Insert("INSERT INTO MoveWareApplyFiliale (MoveWareApplyFilialeCode, ThisFilialeID, ToFilialeID, OpEmployeeID, CreateTime, Remark) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
							_SetHelp._NewBillCode(11, "MoveWareApplyFiliale", "MoveWareApplyFilialeCode"), _DataAccess._FilialeID, nToFilialeID, _DataAccess._EmployeeID, DateTime.Now, strRemark);
					}
					_DataAccess._Execute("INSERT INTO MoveWareApplyInventory (MoveWareApplyFilialeID, StoreroomID, HaveNumber) VALUES (@p0, @p1, @p2)", dicApply[nToFilialeID], thisInventory.nStoreroomID, thisInventory.nHaveNumber);
				}
				// Commits only after every line has passed its checks.
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 调货申请的列（a 是 MoveWareApplyFiliale）：双方的审批状态 -1 未审批、0 拒绝、1 同意
		/// </summary>
		const string strApplyColumns = "SELECT a.MoveWareApplyFilialeID, a.MoveWareApplyFilialeCode, tf.FilialeName AS ThisFilialeName, ff.FilialeName AS ToFilialeName, e.EmployeeName AS OpEmployeeName,"
			+ " a.CreateTime, IFNULL(a.Remark, '') AS Remark, CASE a.ThisStatusID WHEN -1 THEN '未审批' WHEN 1 THEN '同意' ELSE '拒绝' END AS ThisStatusName,"
			+ " CASE a.ToStatusID WHEN -1 THEN '未审批' WHEN 1 THEN '同意' ELSE '拒绝' END AS ToStatusName,"
			+ " CASE WHEN a.ThisStatusID=0 OR a.ToStatusID=0 THEN '已中止' WHEN a.ThisStatusID=1 AND a.ToStatusID=1 THEN '已调货' ELSE '审批中' END AS StatusName,"
			+ " CASE a.ThisFilialeID WHEN @p0 THEN '主调方' ELSE '被调方' END AS MySide FROM MoveWareApplyFiliale a LEFT JOIN Filiale tf ON tf.FilialeID=a.ThisFilialeID"
			+ " LEFT JOIN Filiale ff ON ff.FilialeID=a.ToFilialeID LEFT JOIN Employee e ON e.EmployeeID=a.OpEmployeeID";

		/// <summary>
		/// 等待当前分公司审批的调货申请（对方已经拒绝的不在其中）
		/// </summary>
		public DataTable _Filiale_ExamineList()
		{
			// Lists an application only when the current filiale's own side is still pending and
			// neither side has refused.
			return _DataAccess._Table(strApplyColumns + " WHERE ((a.ThisFilialeID=@p0 AND a.ThisStatusID=-1) OR (a.ToFilialeID=@p0 AND a.ToStatusID=-1)) AND a.ThisStatusID<>0 AND a.ToStatusID<>0"
				+ " ORDER BY a.MoveWareApplyFilialeID", _DataAccess._FilialeID);
		}

		/// <summary>
		/// 当前分公司作为主调方或被调方的全部调货申请，最近的在前
		/// </summary>
		public DataTable _Filiale_History()
		{
			return _DataAccess._Table(strApplyColumns + " WHERE a.ThisFilialeID=@p0 OR a.ToFilialeID=@p0 ORDER BY a.MoveWareApplyFilialeID DESC", _DataAccess._FilialeID);
		}

		/// <summary>
		/// 当前分公司的一个调货申请（没有时结束页面）
		/// </summary>
		static DataRow _Filiale_Get(int nMoveWareApplyFilialeID)
		{
			// The filiale condition keeps a filiale from loading applications it is not a party
			// to. LEFT JOINs with IFNULL give empty names while an approver is still unset.
			return _DataAccess._TestRow(_DataAccess._Table("SELECT a.*, tf.FilialeName AS ThisFilialeName, ff.FilialeName AS ToFilialeName, e.EmployeeName AS OpEmployeeName, IFNULL(te.EmployeeName, '') AS ThisEmployeeName,"
				+ " IFNULL(oe.EmployeeName, '') AS ToEmployeeName, IFNULL(mt.MoneyTypeName, '') AS MoneyTypeName FROM MoveWareApplyFiliale a LEFT JOIN Filiale tf ON tf.FilialeID=a.ThisFilialeID"
				+ " LEFT JOIN Filiale ff ON ff.FilialeID=a.ToFilialeID LEFT JOIN Employee e ON e.EmployeeID=a.OpEmployeeID LEFT JOIN Employee te ON te.EmployeeID=a.ThisEmployeeID"
				+ " LEFT JOIN Employee oe ON oe.EmployeeID=a.ToEmployeeID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=a.MoneyTypeID WHERE a.MoveWareApplyFilialeID=@p0 AND (a.ThisFilialeID=@p1 OR a.ToFilialeID=@p1)",
				nMoveWareApplyFilialeID, _DataAccess._FilialeID));
		}

		/// <summary>
		/// 一个调货申请：返回它的行（型号、厂商、批号、封装、HaveNumber 申请数量、NowNumber 现在的可用数量、被调方的 HouseRoomName、PositionName）。
		/// bThisExamine 为 true 时当前分公司是主调方；被调方的审批人、时间、意见和费用（金额、货币、描述），主调方的审批人、时间、意见
		/// </summary>
		public DataTable _Filiale_ExamineLook(int nMoveWareApplyFilialeID, ref string strOpEmployeeName, ref DateTime dtCreateTime, ref string strThisFilialeName, ref string strToFilialeName,
			ref string strRemark, ref bool bThisExamine, ref double dMoney, ref int nMoneyTypeID, ref string strMoneyTypeName, ref string strMoneyRemark, ref int nToStatusID, ref string strToRemark,
			ref string strToEmployeeName, ref DateTime dtToTime, ref int nThisStatusID, ref string strThisRemark, ref string strThisEmployeeName, ref DateTime dtThisTime)
		{
			DataRow drApply = _Filiale_Get(nMoveWareApplyFilialeID);
			strOpEmployeeName = drApply["OpEmployeeName"].ToString();
			dtCreateTime = Convert.ToDateTime(drApply["CreateTime"]);
			strThisFilialeName = drApply["ThisFilialeName"].ToString();
			strToFilialeName = drApply["ToFilialeName"].ToString();
			strRemark = drApply["Remark"].ToString();
			// True when the current filiale is the requester. Otherwise it is the supplier,
			// because _Filiale_Get only returns applications the filiale belongs to.
			bThisExamine = Convert.ToInt32(drApply["ThisFilialeID"]) == _DataAccess._FilialeID;
			dMoney = Convert.ToDouble(drApply["Money"]);
			nMoneyTypeID = Convert.ToInt32(drApply["MoneyTypeID"]);
			strMoneyTypeName = drApply["MoneyTypeName"].ToString();
			strMoneyRemark = drApply["MoneyRemark"].ToString();
			nToStatusID = Convert.ToInt32(drApply["ToStatusID"]);
			strToRemark = drApply["ToRemark"].ToString();
			strToEmployeeName = drApply["ToEmployeeName"].ToString();
			// DateTime.MinValue marks a side that has not yet approved.
			dtToTime = drApply["ToTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(drApply["ToTime"]);
			nThisStatusID = Convert.ToInt32(drApply["ThisStatusID"]);
			strThisRemark = drApply["ThisRemark"].ToString();
			strThisEmployeeName = drApply["ThisEmployeeName"].ToString();
			dtThisTime = drApply["ThisTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(drApply["ThisTime"]);
			// NowNumber is the supplier's available quantity at this moment, so it can now be
			// lower than HaveNumber. Lines keep the order in which they were added.
			return _DataAccess._Table("SELECT" + _Storeroom.strModelColumns + ", i.HaveNumber, s.NowNumber-s.LockNumber AS NowNumber, IFNULL(h.HouseRoomName, '') AS HouseRoomName, IFNULL(p.PositionName, '') AS PositionName"
				+ " FROM MoveWareApplyInventory i JOIN Storeroom s ON s.StoreroomID=i.StoreroomID" + _Storeroom._ModelJoin("s") + _Storeroom.strPositionJoin
				+ " WHERE i.MoveWareApplyFilialeID=@p0 ORDER BY i.MoveWareApplyInventoryID", nMoveWareApplyFilialeID);
		}

		/// <summary>
		/// 当前分公司审批一个调货申请（bExamine 同意或拒绝），被调方同时给出调货的其他费用（bEmptyMoney 为 false 时）。
		/// 已经审批过或者对方已经拒绝的不能审批。双方都同意时调货：每行的数量从被调方的库存中减去（超过可用数量时都不保存），
		/// 在主调方的第一个存放位置上成为一行新的库存（进价、建议价、货币、含税同被调方的库存）
		/// </summary>
		public void _Filiale_ExamineSave(int nMoveWareApplyFilialeID, bool bEmptyMoney, double dMoney, int nMoneyTypeID, string strMoneyRemark, bool bExamine, string strExamineRemark)
		{
			using (_DataAccess._Begin())
			{
				DataRow drApply = _Filiale_Get(nMoveWareApplyFilialeID);
				// Selects the column prefix, This or To, for the current filiale's side of the
				// application.
				string strSide = Convert.ToInt32(drApply["ThisFilialeID"]) == _DataAccess._FilialeID ? "This" : "To";
				// The UPDATE changes a row only while this side is still -1 and neither side has
				// refused, so zero rows means the side already decided or the application is
				// aborted. Money columns are written only by the supplier and only when
				// bEmptyMoney is false. @p5 to @p7 are passed even when unused.
				if (_DataAccess._Execute("UPDATE MoveWareApplyFiliale SET " + strSide + "StatusID=@p1, " + strSide + "EmployeeID=@p2, " + strSide + "Time=@p3, " + strSide + "Remark=@p4"
					+ (strSide == "To" && !bEmptyMoney ? ", Money=@p5, MoneyTypeID=@p6, MoneyRemark=@p7" : "") + " WHERE MoveWareApplyFilialeID=@p0 AND " + strSide + "StatusID=-1 AND ThisStatusID<>0 AND ToStatusID<>0",
					nMoveWareApplyFilialeID, bExamine ? 1 : 0, _DataAccess._EmployeeID, DateTime.Now, strExamineRemark, dMoney, nMoneyTypeID, strMoneyRemark) == 0) _DataAccess._Refuse("该调货申请已经审批过或者已经中止！");
				// Statuses are -1, 0 or 1, so the sum is 2 only when both are 1. Stock therefore
				// moves once, on whichever approval comes second. A refusal skips this block and
				// simply commits the status.
				if (bExamine && Convert.ToInt32(_DataAccess._Scalar("SELECT ThisStatusID+ToStatusID FROM MoveWareApplyFiliale WHERE MoveWareApplyFilialeID=@p0", nMoveWareApplyFilialeID)) == 2)
				{
					// MIN over no rows returns a single NULL row, so the check below compares
					// against DBNull.Value rather than null.
					object oPositionID = _DataAccess._Scalar("SELECT MIN(p.StoreroomPositionID) FROM StoreroomPosition p JOIN StoreroomHouse h ON h.StoreroomHouseID=p.StoreroomHouseID WHERE h.FilialeID=@p0", drApply["ThisFilialeID"]);
					if (oPositionID == DBNull.Value) _DataAccess._Refuse("主调方分公司还没有库房的存放位置！");
					string strBillCode = drApply["MoveWareApplyFilialeCode"].ToString(), strRemark = drApply["Remark"].ToString();
					foreach (DataRow drLine in _DataAccess._Table("SELECT StoreroomID, HaveNumber FROM MoveWareApplyInventory WHERE MoveWareApplyFilialeID=@p0", nMoveWareApplyFilialeID).Rows)
					{
						int nStoreroomID = Convert.ToInt32(drLine["StoreroomID"]), nNumber = Convert.ToInt32(drLine["HaveNumber"]);
						// Deducts only while the row still belongs to the supplier and still has
						// enough available quantity, because stock may have changed since the
						// application. Zero affected rows stops the transfer.
						if (_DataAccess._Execute("UPDATE Storeroom SET NowNumber=NowNumber-@p1 WHERE StoreroomID=@p0 AND FilialeID=@p2 AND NowNumber-LockNumber>=@p1", nStoreroomID, nNumber, drApply["ToFilialeID"]) == 0)
						{
							_DataAccess._Refuse("调货的数量超过了库存的可用数量！");
						}
						// Logs the outgoing side as a negative change against the supplier's row.
						_Storeroom._Log(nStoreroomID, "调货出库", strBillCode, -nNumber, strRemark);
						// INSERT…SELECT copies model, batch, envelop, prices, money type, tax
						// flag, buyer and examiner from the source row. It sets the requester's
						// filiale and first position, Number and NowNumber to the moved quantity,
						// and the current employee and remark as the entry details. Depositary is
						// not set here, unlike the split in _Storeroom_Save.
						int nNewStoreroomID = _DataAccess._Insert("INSERT INTO Storeroom (FilialeID, ModelID, BatchID, EnvelopID, Number, NowNumber, BuyPrice, AdvicePrice, MoneyTypeID, IsTax, StoreroomPositionID,"
							+ " InStoreroomType, BuyEmployeeID, ExamineEmployeeID, InStoreroomEmployeeID, InStoreroomInfo, CreateTime) SELECT @p1, ModelID, BatchID, EnvelopID, @p2, @p2, BuyPrice, AdvicePrice,"
							+ " MoneyTypeID, IsTax, @p3, '调货入库', BuyEmployeeID, ExamineEmployeeID, @p4, @p5, @p6 FROM Storeroom WHERE StoreroomID=@p0",
							nStoreroomID, drApply["ThisFilialeID"], nNumber, oPositionID, _DataAccess._EmployeeID, strRemark, DateTime.Now);
						// Logs the incoming side as a positive change on the new row.
						_Storeroom._Log(nNewStoreroomID, "调货入库", strBillCode, nNumber, strRemark);
					}
				}
				// Also commits a plain approval or refusal that did not trigger a transfer.
				_DataAccess._Commit();
			}
		}
		#endregion

		#region 库房移位
		/// <summary>
		/// 当前分公司的库房：StoreroomHouseID、HouseRoomName，选中的库房（-1 为没有选择）在最前面；没有库房时结束页面
		/// </summary>
		public DataTable _Storeroom_ListInfo(int nStoreroomHouseID)
		{
			// The boolean StoreroomHouseID<>@p1 is 0 for the selected house, so that house sorts
			// first. For example, houses 3, 5 and 8 with 5 selected give 5, 3, 8. With -1 no house
			// matches and plain ID order remains.
			DataTable dtHouse = _DataAccess._Table("SELECT StoreroomHouseID, HouseRoomName FROM StoreroomHouse WHERE FilialeID=@p0 ORDER BY StoreroomHouseID<>@p1, StoreroomHouseID", _DataAccess._FilialeID, nStoreroomHouseID);
			if (dtHouse.Rows.Count == 0) Public_Function.ResponseWriteEnd("当前分公司还没有库房！");
			return dtHouse;
		}

		/// <summary>
		/// 当前分公司一个库房中现有数量不为 0 的库存：按型号、批号关键字和入库日期查询，列同库房管理的库存
		/// </summary>
		public DataTable _Storeroom_Select(int nStoreroomHouseID, string strModelName, string strBatchName, string strBeginTime, string strEndTime)
		{
			// strBeginTime and strEndTime occupy @p4 and @p5, the slots after the keywords,
			// matching the 4 given to _DateWhere. Rows whose whole quantity is locked still
			// appear, because only NowNumber>0 is required.
			return _DataAccess._Table(_Storeroom.strStoreroomColumns + " WHERE s.FilialeID=@p0 AND h.StoreroomHouseID=@p1 AND s.NowNumber>0 AND m.ModelName LIKE '%' || @p2 || '%' AND IFNULL(t.BatchName, '') LIKE '%' || @p3 || '%'"
				+ _DataAccess._DateWhere("s.CreateTime", 4) + " ORDER BY s.StoreroomID DESC", _DataAccess._FilialeID, nStoreroomHouseID, strModelName.Trim(), strBatchName.Trim(), strBeginTime.Trim(), strEndTime.Trim());
		}

		/// <summary>
		/// 要移位的一行库存（nNowNumber 是可以移动的可用数量）：返回当前分公司的其他存放位置（StoreroomPositionID、NewPosition 为“库房 - 存放位置”）
		/// </summary>
		public DataTable _Storeroom_Look(int nStoreroomID, ref string strModelName, ref string strManufacturerName, ref string strBatchName, ref string strEnvelopName, ref string strOldPosition, ref int nNowNumber)
		{
			DataRow drRow = _Storeroom._Storeroom_Get(nStoreroomID);
			strModelName = drRow["ModelName"].ToString();
			strManufacturerName = drRow["ManufacturerName"].ToString();
			strBatchName = drRow["BatchName"].ToString();
			strEnvelopName = drRow["EnvelopName"].ToString();
			strOldPosition = drRow["HouseRoomName"] + " - " + drRow["PositionName"];
			// Only unlocked stock can be moved. For example, NowNumber 100 with LockNumber 30
			// gives 70.
			nNowNumber = Convert.ToInt32(drRow["NowNumber"]) - Convert.ToInt32(drRow["LockNumber"]);
			// Offers the filiale's positions except the row's current one, as move targets.
			return _DataAccess._Table("SELECT StoreroomPositionID, RoomPosition AS NewPosition FROM (" + _Public_RequestPage.strStoreroomInfo + ") WHERE StoreroomPositionID<>@p1 ORDER BY RoomPosition",
				_DataAccess._FilialeID, drRow["StoreroomPositionID"]);
		}

		/// <summary>
		/// 把一行库存的 nNumber 个移到当前分公司的另一个存放位置：全部移动时改变它的存放位置，否则分出一行新的库存（其他资料相同）；
		/// 数量必须大于 0 且不超过可用数量
		/// </summary>
		public void _Storeroom_Save(int nStoreroomID, int nNewPositionID, int nNumber)
		{
			using (_DataAccess._Begin())
			{
				DataRow drRow = _Storeroom._Storeroom_Get(nStoreroomID);
				int nOldPositionID = Convert.ToInt32(drRow["StoreroomPositionID"]), nNowNumber = Convert.ToInt32(drRow["NowNumber"]);
				// The target must differ from the current position and belong to the current
				// filiale.
				if (nNewPositionID == nOldPositionID || !_Storeroom._IsMyPosition(nNewPositionID)) _DataAccess._Refuse("请选择新的存放位置！");
				// For example, with NowNumber 100 and LockNumber 30, quantities from 1 to 70 are
				// accepted.
				if (nNumber <= 0 || nNumber > nNowNumber - Convert.ToInt32(drRow["LockNumber"])) _DataAccess._Refuse("移动的数量必须大于0，并且不能超过库存的可用数量！");
				// The log remark reads "old house - old position → new position".
				string strRemark = drRow["HouseRoomName"] + " - " + drRow["PositionName"] + " → " + _DataAccess._Scalar("SELECT RoomPosition FROM (" + _Public_RequestPage.strStoreroomInfo + ") WHERE StoreroomPositionID=@p1",
					_DataAccess._FilialeID, nNewPositionID);
				// Stays equal to the original row for a whole move, so StoreroomMove then points
				// at the same row twice.
				int nNewStoreroomID = nStoreroomID;
				// Given the check above, moving the full NowNumber is possible only when nothing
				// is locked. For example, with NowNumber 100 and LockNumber 0, moving 100
				// relocates the row, while moving 40 leaves 60 in place and splits off 40.
				if (nNumber == nNowNumber)
				{
					_DataAccess._Execute("UPDATE Storeroom SET StoreroomPositionID=@p1 WHERE StoreroomID=@p0", nStoreroomID, nNewPositionID);
					// The quantity does not change, so the log records 0.
					_Storeroom._Log(nStoreroomID, "库房移位", "", 0, strRemark);
				}
				else
				{
					// Only NowNumber drops. The row's Number, its original received quantity,
					// stays as it was.
					_DataAccess._Execute("UPDATE Storeroom SET NowNumber=NowNumber-@p1 WHERE StoreroomID=@p0", nStoreroomID, nNumber);
					_Storeroom._Log(nStoreroomID, "库房移位", "", -nNumber, strRemark);
					// The split row copies every detail of the source, including Depositary, entry
					// type, employees, info and CreateTime. It therefore keeps the original entry
					// date in date searches. Number and NowNumber are the moved quantity.
					nNewStoreroomID = _DataAccess._Insert("INSERT INTO Storeroom (FilialeID, ModelID, BatchID, EnvelopID, Number, NowNumber, BuyPrice, AdvicePrice, MoneyTypeID, IsTax, StoreroomPositionID, Depositary,"
						+ " InStoreroomType, BuyEmployeeID, ExamineEmployeeID, InStoreroomEmployeeID, InStoreroomInfo, CreateTime) SELECT FilialeID, ModelID, BatchID, EnvelopID, @p1, @p1, BuyPrice, AdvicePrice,"
						+ " MoneyTypeID, IsTax, @p2, Depositary, InStoreroomType, BuyEmployeeID, ExamineEmployeeID, InStoreroomEmployeeID, InStoreroomInfo, CreateTime FROM Storeroom WHERE StoreroomID=@p0",
						nStoreroomID, nNumber, nNewPositionID);
					// The split row logs the moved quantity as incoming, mirroring the negative
					// entry on the source row.
					_Storeroom._Log(nNewStoreroomID, "库房移位", "", nNumber, strRemark);
				}
				// NewStoreroomID is the split row after a partial move and the original row after
				// a whole move.
				_DataAccess._Execute("INSERT INTO StoreroomMove (StoreroomID, NewStoreroomID, OldPositionID, NewPositionID, Number, OpEmployeeID, CreateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
					nStoreroomID, nNewStoreroomID, nOldPositionID, nNewPositionID, nNumber, _DataAccess._EmployeeID, DateTime.Now);
				_DataAccess._Commit();
			}
		}

		/// <summary>
		/// 当前分公司的移位记录：型号、厂商、批号、封装、OldPosition、NewPosition（“库房 - 存放位置”）、Number、OpEmployeeName、CreateTime，最近的在前
		/// </summary>
		public DataTable _Storeroom_History()
		{
			// Moves are filtered by the filiale of the original row. strStoreroomInfo is joined
			// twice to name the old and new positions, and LEFT JOINs leave empty text for
			// positions that no longer resolve.
			return _DataAccess._Table("SELECT" + _Storeroom.strModelColumns + ", IFNULL(o.RoomPosition, '') AS OldPosition, IFNULL(n.RoomPosition, '') AS NewPosition, mv.Number, e.EmployeeName AS OpEmployeeName, mv.CreateTime"
				+ " FROM StoreroomMove mv JOIN Storeroom s ON s.StoreroomID=mv.StoreroomID" + _Storeroom._ModelJoin("s") + " LEFT JOIN (" + _Public_RequestPage.strStoreroomInfo + ") o ON o.StoreroomPositionID=mv.OldPositionID"
				+ " LEFT JOIN (" + _Public_RequestPage.strStoreroomInfo + ") n ON n.StoreroomPositionID=mv.NewPositionID LEFT JOIN Employee e ON e.EmployeeID=mv.OpEmployeeID WHERE s.FilialeID=@p0 ORDER BY mv.StoreroomMoveID DESC",
				_DataAccess._FilialeID);
		}
		#endregion
	}
}
