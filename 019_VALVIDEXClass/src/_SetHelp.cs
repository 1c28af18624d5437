/*
 * Reads and edits the settings tables (Batch, Envelop, Model, MoneyType, Contract, storerooms with
 * their positions, bill code prefixes and per-filiale approval switches), and copies the database
 * file as a backup. All SQL goes through _DataAccess, and values bind by position to @p0, @p1 and
 * so on in the order they are passed. Batch, Envelop, Model and MoneyType writes share _SetInfo,
 * which checks for a duplicate name before it inserts or updates. Storeroom and switch queries are
 * scoped to _DataAccess._FilialeID. _NewBillCode is internal static, so other classes in the
 * assembly can call it without an instance.
 */
using System;
using System.Data;
using System.IO;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 设置帮助：型号、批号、封装、货币、合同模板、库房和存放位置、单据编号、软件开关、数据备份。
	/// SetInfo 的操作类型：1 修改，2 添加，3 删除。
	/// </summary>
	public class _SetHelp
	{
		#region 公共
		/// <summary>
		/// 按操作类型添加、修改或删除一条记录：strFields 和 values 一一对应，第一个是名称，名称重复时不保存
		/// </summary>
		private static void _SetInfo(int nSetTypeID, string strTable, string strIDField, int nID, string strTypeName, string[] strFields, params object[] values)
		{
			// Delete goes only by ID: it runs no name check and ignores values.
			if (nSetTypeID == 3)
			{
				_DataAccess._Execute("DELETE FROM " + strTable + " WHERE " + strIDField + "=@p0", nID);
				return;
			}
			// The name is always values[0], compared against the column strFields[0]. When adding,
			// -1 is excluded, so every existing row counts. When modifying, the row's own ID is
			// excluded, so saving batch 5 under its current name finds 0 rows and passes. A codes
			// other than 1, 2 or 3 still runs this check but then writes nothing.
			if (Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM " + strTable + " WHERE " + strFields[0] + "=@p0 AND " + strIDField + "<>@p1", values[0], nSetTypeID == 2 ? -1 : nID)) > 0) _DataAccess._Refuse("该" + strTypeName + "已经存在！");
			string[] strParameters = new string[strFields.Length];
			string[] strSets = new string[strFields.Length];
			// For the fields BatchName and BatchRemark this builds "@p0, @p1" for INSERT and
			// "BatchName=@p0, BatchRemark=@p1" for UPDATE. This lines each field up with the value
			// at the same index.
			for (int i = 0; i < strFields.Length; i++)
			{
				strParameters[i] = "@p" + i;
				strSets[i] = strFields[i] + "=@p" + i;
			}
			if (nSetTypeID == 2) _DataAccess._Execute("INSERT INTO " + strTable + " (" + string.Join(", ", strFields) + ") VALUES (" + string.Join(", ", strParameters) + ")", values);
			else if (nSetTypeID == 1)
			{
				// The ID is appended after the field values, so its parameter number equals
				// values.Length. With two values, for example, the WHERE clause becomes
				// BatchID=@p2.
				object[] objValues = new object[values.Length + 1];
				values.CopyTo(objValues, 0);
				objValues[values.Length] = nID;
				_DataAccess._Execute("UPDATE " + strTable + " SET " + string.Join(", ", strSets) + " WHERE " + strIDField + "=@p" + values.Length, objValues);
			}
		}
		#endregion

		#region 批号
		/// <summary>
		/// 名称包含关键字的批号
		/// </summary>
		public DataTable _BasicParameterSet__Batch_List(string strBatchKey)
		{
			// The key is trimmed and wrapped in % on both sides, so an empty key matches every row
			// whose BatchName is not NULL.
			return _DataAccess._Table("SELECT BatchID, BatchName, BatchRemark FROM Batch WHERE BatchName LIKE '%' || @p0 || '%' ORDER BY BatchName", strBatchKey.Trim());
		}

		/// <summary>
		/// 一个批号的名称和备注
		/// </summary>
		public void _BasicParameterSet__Batch_GetAInfo(int nBatchID, out string strBatchName, out string strBatchRemark)
		{
			DataTable dtBatch = _DataAccess._Table("SELECT BatchName, BatchRemark FROM Batch WHERE BatchID=@p0", nBatchID);
			// When no row has that ID, both outputs are empty strings rather than an error.
			strBatchName = dtBatch.Rows.Count == 0 ? "" : dtBatch.Rows[0]["BatchName"].ToString();
			strBatchRemark = dtBatch.Rows.Count == 0 ? "" : dtBatch.Rows[0]["BatchRemark"].ToString();
		}

		/// <summary>
		/// 添加、修改或删除批号
		/// </summary>
		public void _BasicParameterSet__Batch_SetInfo(int nSetTypeID, int nBatchID, string strBatchName, string strBatchRemark)
		{
			_SetInfo(nSetTypeID, "Batch", "BatchID", nBatchID, "批号", new string[] { "BatchName", "BatchRemark" }, strBatchName.Trim(), strBatchRemark);
		}
		#endregion

		#region 封装
		/// <summary>
		/// 名称包含关键字的封装
		/// </summary>
		public DataTable _BasicParameterSet__Envelop_List(string strEnvelopKey)
		{
			return _DataAccess._Table("SELECT EnvelopID, EnvelopName, EnvelopRemark FROM Envelop WHERE EnvelopName LIKE '%' || @p0 || '%' ORDER BY EnvelopName", strEnvelopKey.Trim());
		}

		/// <summary>
		/// 一个封装的名称和备注
		/// </summary>
		public void _BasicParameterSet__Envelop_GetAInfo(int nEnvelopID, out string strEnvelopName, out string strEnvelopRemark)
		{
			DataTable dtEnvelop = _DataAccess._Table("SELECT EnvelopName, EnvelopRemark FROM Envelop WHERE EnvelopID=@p0", nEnvelopID);
			// A missing Envelop ID gives empty strings for both outputs.
			strEnvelopName = dtEnvelop.Rows.Count == 0 ? "" : dtEnvelop.Rows[0]["EnvelopName"].ToString();
			strEnvelopRemark = dtEnvelop.Rows.Count == 0 ? "" : dtEnvelop.Rows[0]["EnvelopRemark"].ToString();
		}

		/// <summary>
		/// 添加、修改或删除封装
		/// </summary>
		public void _BasicParameterSet__Envelop_SetInfo(int nSetTypeID, int nEnvelopID, string strEnvelopName, string strEnvelopRemark)
		{
			_SetInfo(nSetTypeID, "Envelop", "EnvelopID", nEnvelopID, "封装", new string[] { "EnvelopName", "EnvelopRemark" }, strEnvelopName.Trim(), strEnvelopRemark);
		}
		#endregion

		#region 型号
		/// <summary>
		/// 按型号和厂商关键字查询型号的一页；nPageCount 返回总页数（至少 1 页），nPageIndex 从 1 开始
		/// </summary>
		public DataTable _BasicParameterSet__Model_List(string strModelKey, string strManufacturerKey, out int nPageCount, int nPageSize, int nPageIndex)
		{
			// IFNULL turns a NULL manufacturer into '', so models with no manufacturer still match
			// when the manufacturer key is empty.
			const string strWhere = " FROM Model WHERE ModelName LIKE '%' || @p0 || '%' AND IFNULL(ManufacturerName, '') LIKE '%' || @p1 || '%'";
			int nCount = Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*)" + strWhere, strModelKey.Trim(), strManufacturerKey.Trim()));
			// This is ceiling division with a floor of one page: 25 rows at size 10 gives
			// (25+9)/10 = 3 pages, and 0 rows gives 1. nPageSize must be positive, or the division
			// fails.
			nPageCount = Math.Max(1, (nCount + nPageSize - 1) / nPageSize);
			// Page 3 at size 10 skips (3-1)*10 = 20 rows. A page index past nPageCount returns an
			// empty table, not an error.
			return _DataAccess._Table("SELECT ModelID, ModelName, ModelRemark, ManufacturerName, ManufacturerRemark" + strWhere + " ORDER BY ModelName LIMIT @p2 OFFSET @p3", strModelKey.Trim(), strManufacturerKey.Trim(), nPageSize, (nPageIndex - 1) * nPageSize);
		}

		/// <summary>
		/// 一个型号和它的厂商
		/// </summary>
		public void _BasicParameterSet__Model_GetAInfo(int nModelID, out string strModelName, out string strModelRemark, out string strManufacturerName, out string strManufacturerRemark)
		{
			DataTable dtModel = _DataAccess._Table("SELECT ModelName, ModelRemark, ManufacturerName, ManufacturerRemark FROM Model WHERE ModelID=@p0", nModelID);
			// A missing ID uses a detached blank row, whose DBNull columns turn into empty strings
			// with ToString.
			DataRow drModel = dtModel.Rows.Count == 0 ? dtModel.NewRow() : dtModel.Rows[0];
			strModelName = drModel["ModelName"].ToString();
			strModelRemark = drModel["ModelRemark"].ToString();
			strManufacturerName = drModel["ManufacturerName"].ToString();
			strManufacturerRemark = drModel["ManufacturerRemark"].ToString();
		}

		/// <summary>
		/// 添加、修改或删除型号（连同厂商）；型号名称不能重复
		/// </summary>
		public void _BasicParameterSet__Model_SetInfo(int nSetTypeID, int nModelID, string strModelName, string strModelRemark, string strManufacturerName, string strManufacturerRemark)
		{
			// Unlike Batch, Envelop and MoneyType, the model name is not trimmed here, so the
			// duplicate check compares it exactly as given.
			_SetInfo(nSetTypeID, "Model", "ModelID", nModelID, "型号", new string[] { "ModelName", "ModelRemark", "ManufacturerName", "ManufacturerRemark" }, strModelName, strModelRemark, strManufacturerName, strManufacturerRemark);
		}
		#endregion

		#region 货币
		/// <summary>
		/// 全部货币
		/// </summary>
		public DataTable _BasicParameterSet__MoneyType_List()
		{
			return _DataAccess._Table("SELECT MoneyTypeID, MoneyTypeName, ForDollar, MoneyTypeRemark FROM MoneyType ORDER BY MoneyTypeID");
		}

		/// <summary>
		/// 一种货币的名称、对美元的汇率和备注
		/// </summary>
		public void _BasicParameterSet__MoneyType_GetAInfo(int nMoneyTypeID, out string strMoneyTypeName, out double dForDollar, out string strMoneyTypeRemark)
		{
			DataTable dtMoneyType = _DataAccess._Table("SELECT MoneyTypeName, ForDollar, MoneyTypeRemark FROM MoneyType WHERE MoneyTypeID=@p0", nMoneyTypeID);
			strMoneyTypeName = dtMoneyType.Rows.Count == 0 ? "" : dtMoneyType.Rows[0]["MoneyTypeName"].ToString();
			// A missing currency gives a rate of 0.
			dForDollar = dtMoneyType.Rows.Count == 0 ? 0 : Convert.ToDouble(dtMoneyType.Rows[0]["ForDollar"]);
			strMoneyTypeRemark = dtMoneyType.Rows.Count == 0 ? "" : dtMoneyType.Rows[0]["MoneyTypeRemark"].ToString();
		}

		/// <summary>
		/// 添加、修改或删除货币；货币名称不能重复
		/// </summary>
		public void _BasicParameterSet__MoneyType_SetInfo(int nSetTypeID, int nMoneyTypeID, string strMoneyTypeName, double dForDollar, string strMoneyTypeRemark)
		{
			// ForDollar goes in as a double parameter. Only MoneyTypeName, the first field, is
			// checked for duplicates.
			_SetInfo(nSetTypeID, "MoneyType", "MoneyTypeID", nMoneyTypeID, "货币", new string[] { "MoneyTypeName", "ForDollar", "MoneyTypeRemark" }, strMoneyTypeName.Trim(), dForDollar, strMoneyTypeRemark);
		}
		#endregion

		#region 合同模板
		/// <summary>
		/// 全部合同模板
		/// </summary>
		public DataTable _BasicParameterSet__Contract_List()
		{
			return _DataAccess._Table("SELECT ContractID, ContractTitle, ContractMemo FROM Contract ORDER BY ContractID");
		}

		/// <summary>
		/// 一个合同模板的标题和内容
		/// </summary>
		public void _BasicParameterSet__Contract_GetAInfo(int nContractID, out string strContractTitle, out string strContractMemo)
		{
			DataTable dtContract = _DataAccess._Table("SELECT ContractTitle, ContractMemo FROM Contract WHERE ContractID=@p0", nContractID);
			strContractTitle = dtContract.Rows.Count == 0 ? "" : dtContract.Rows[0]["ContractTitle"].ToString();
			strContractMemo = dtContract.Rows.Count == 0 ? "" : dtContract.Rows[0]["ContractMemo"].ToString();
		}

		/// <summary>
		/// 保存合同模板：nContractID 为 0 时添加，否则修改
		/// </summary>
		public void _BasicParameterSet__Contract_Save(int nContractID, string strContractTitle, string strContractMemo)
		{
			// An ID of 0 means a new template. Titles get no duplicate check, and an ID that
			// matches no row updates nothing.
			if (nContractID == 0) _DataAccess._Execute("INSERT INTO Contract (ContractTitle, ContractMemo) VALUES (@p0, @p1)", strContractTitle, strContractMemo);
			else _DataAccess._Execute("UPDATE Contract SET ContractTitle=@p0, ContractMemo=@p1 WHERE ContractID=@p2", strContractTitle, strContractMemo, nContractID);
		}

		/// <summary>
		/// 删除合同模板
		/// </summary>
		public void _BasicParameterSet__Contract_Del(int nContractID)
		{
			_DataAccess._Execute("DELETE FROM Contract WHERE ContractID=@p0", nContractID);
		}
		#endregion

		#region 库房和存放位置
		/// <summary>
		/// 当前分公司的库房和存放位置：Tables[0] 每个存放位置一行（没有存放位置的库房也有一行，StoreroomPositionID 为空），Tables[1] 库房
		/// </summary>
		public DataSet _BasicParameterSet__Storeroom_List()
		{
			DataSet dsStoreroom = new DataSet();
			// Because of the LEFT JOIN, a house with no positions still returns one row, with NULL
			// position columns. Rows sort by house name and then position name.
			dsStoreroom.Tables.Add(_DataAccess._Table("SELECT h.StoreroomHouseID, h.HouseRoomName, h.StoreroomAddress, p.StoreroomPositionID, p.PositionName, p.Remark FROM StoreroomHouse h LEFT JOIN StoreroomPosition p ON p.StoreroomHouseID=h.StoreroomHouseID WHERE h.FilialeID=@p0 ORDER BY h.HouseRoomName, p.PositionName", _DataAccess._FilialeID));
			// This second table has exactly one row per house of the current filiale, and suits a
			// house picker.
			dsStoreroom.Tables.Add(_DataAccess._Table("SELECT StoreroomHouseID, HouseRoomName FROM StoreroomHouse WHERE FilialeID=@p0 ORDER BY HouseRoomName", _DataAccess._FilialeID));
			return dsStoreroom;
		}

		/// <summary>
		/// 添加库房（nTypeID 为 1，nStoreroomHouseID 为 -1，strRemark 是地址）或库房 nStoreroomHouseID 的存放位置（nTypeID 为 2）；同一分公司的库房、同一库房的存放位置不能重名
		/// </summary>
		public void _BasicParameterSet__Storeroom_AddNew(string strName, string strRemark, int nStoreroomHouseID, int nTypeID)
		{
			// A nTypeID other than 1 or 2 does nothing.
			if (nTypeID == 1)
			{
				// Passing -1 excludes no existing house, so any house of this filiale with the
				// same name counts as a duplicate.
				if (_HaveHouseName(-1, strName)) _DataAccess._Refuse("该库房已经存在！");
				_DataAccess._Execute("INSERT INTO StoreroomHouse (FilialeID, HouseRoomName, StoreroomAddress) VALUES (@p0, @p1, @p2)", _DataAccess._FilialeID, strName, strRemark);
			}
			else if (nTypeID == 2)
			{
				// The duplicate check covers only positions in nStoreroomHouseID. Two houses may
				// each have a position with the same name.
				if (_HavePositionName(nStoreroomHouseID, -1, strName)) _DataAccess._Refuse("该库房中已经有这个存放位置！");
				_DataAccess._Execute("INSERT INTO StoreroomPosition (StoreroomHouseID, PositionName, Remark) VALUES (@p0, @p1, @p2)", nStoreroomHouseID, strName, strRemark);
			}
		}

		private static bool _HaveHouseName(int nStoreroomHouseID, string strName)
		{
			// Names are unique per filiale and not globally. The given ID is excluded so a house
			// can keep its own name.
			return Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM StoreroomHouse WHERE FilialeID=@p0 AND HouseRoomName=@p1 AND StoreroomHouseID<>@p2", _DataAccess._FilialeID, strName, nStoreroomHouseID)) > 0;
		}

		private static bool _HavePositionName(int nStoreroomHouseID, int nStoreroomPositionID, string strName)
		{
			// The ID is excluded the same way: pass -1 when adding, or the position's own ID when
			// renaming.
			return Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM StoreroomPosition WHERE StoreroomHouseID=@p0 AND PositionName=@p1 AND StoreroomPositionID<>@p2", nStoreroomHouseID, strName, nStoreroomPositionID)) > 0;
		}

		/// <summary>
		/// 一个库房的名称和地址
		/// </summary>
		public void _BasicParameterSet__Storeroom_GetInfo(int nStoreroomHouseID, out string strHouseRoomName, out string strStoreroomAddress)
		{
			DataTable dtHouse = _DataAccess._Table("SELECT HouseRoomName, StoreroomAddress FROM StoreroomHouse WHERE StoreroomHouseID=@p0", nStoreroomHouseID);
			strHouseRoomName = dtHouse.Rows.Count == 0 ? "" : dtHouse.Rows[0]["HouseRoomName"].ToString();
			strStoreroomAddress = dtHouse.Rows.Count == 0 ? "" : dtHouse.Rows[0]["StoreroomAddress"].ToString();
		}

		/// <summary>
		/// 修改库房的名称和地址
		/// </summary>
		public void _BasicParameterSet__Storeroom_ModifyInfo(int nStoreroomHouseID, string strHouseRoomName, string strStoreroomAddress)
		{
			// The house's own ID is excluded, so saving it with its current name only updates the
			// address.
			if (_HaveHouseName(nStoreroomHouseID, strHouseRoomName)) _DataAccess._Refuse("该库房已经存在！");
			_DataAccess._Execute("UPDATE StoreroomHouse SET HouseRoomName=@p0, StoreroomAddress=@p1 WHERE StoreroomHouseID=@p2", strHouseRoomName, strStoreroomAddress, nStoreroomHouseID);
		}

		/// <summary>
		/// 删除库房：库房中还有存放位置时不能删除
		/// </summary>
		public void _BasicParameterSet__Storeroom_DelInfo(int nStoreroomHouseID)
		{
			// Positions are counted first, and the house DELETE follows only after that count. The
			// caller must remove positions before the house.
			if (Convert.ToInt32(_DataAccess._Scalar("SELECT COUNT(*) FROM StoreroomPosition WHERE StoreroomHouseID=@p0", nStoreroomHouseID)) > 0) _DataAccess._Refuse("该库房中还有存放位置，请先删除存放位置！");
			_DataAccess._Execute("DELETE FROM StoreroomHouse WHERE StoreroomHouseID=@p0", nStoreroomHouseID);
		}

		/// <summary>
		/// 一个存放位置的名称和备注
		/// </summary>
		public void _BasicParameterSet__Storeroom_GetPositionInfo(int nStoreroomPositionID, out string strPositionName, out string strRemark)
		{
			DataTable dtPosition = _DataAccess._Table("SELECT PositionName, Remark FROM StoreroomPosition WHERE StoreroomPositionID=@p0", nStoreroomPositionID);
			strPositionName = dtPosition.Rows.Count == 0 ? "" : dtPosition.Rows[0]["PositionName"].ToString();
			strRemark = dtPosition.Rows.Count == 0 ? "" : dtPosition.Rows[0]["Remark"].ToString();
		}

		/// <summary>
		/// 修改存放位置的名称和备注
		/// </summary>
		public void _BasicParameterSet__Storeroom_ModifyPositionInfo(int nStoreroomPositionID, string strPositionName, string strRemark)
		{
			// The owning house is looked up so the duplicate check stays inside that house. A null
			// result falls back to house 0.
			int nStoreroomHouseID = Convert.ToInt32(_DataAccess._Scalar("SELECT StoreroomHouseID FROM StoreroomPosition WHERE StoreroomPositionID=@p0", nStoreroomPositionID) ?? 0);
			if (_HavePositionName(nStoreroomHouseID, nStoreroomPositionID, strPositionName)) _DataAccess._Refuse("该库房中已经有这个存放位置！");
			_DataAccess._Execute("UPDATE StoreroomPosition SET PositionName=@p0, Remark=@p1 WHERE StoreroomPositionID=@p2", strPositionName, strRemark, nStoreroomPositionID);
		}

		/// <summary>
		/// 删除存放位置
		/// </summary>
		public void _BasicParameterSet__Storeroom_DelPositionInfo(int nStoreroomPositionID)
		{
			// The DELETE runs with no check; other tables referencing the position are not
			// consulted.
			_DataAccess._Execute("DELETE FROM StoreroomPosition WHERE StoreroomPositionID=@p0", nStoreroomPositionID);
		}
		#endregion

		#region 单据编号
		/// <summary>
		/// 各种单据的编号代码
		/// </summary>
		public DataTable _BasicParameterSet__BillCodeType_List()
		{
			return _DataAccess._Table("SELECT BillCodeTypeID, BillCodeTypeName, CodeValue FROM BillCodeType ORDER BY BillCodeTypeID");
		}

		/// <summary>
		/// 保存一种单据的编号代码
		/// </summary>
		public void _BasicParameterSet__BillCodeType_Save(string strBillCodeTypeName, string strCodeValue)
		{
			// Rows match by name, not by ID, so a name that matches no row changes nothing.
			_DataAccess._Execute("UPDATE BillCodeType SET CodeValue=@p0 WHERE BillCodeTypeName=@p1", strCodeValue, strBillCodeTypeName);
		}

		/// <summary>
		/// 新单据的编号：该种单据（BillCodeTypeID）的编号代码 + 当天日期 yyyyMMdd + 当天的顺序号（三位起），
		/// 如采购单 CG20240102001；strTable、strCodeField 是保存这种单据的表和它的编号列
		/// </summary>
		internal static string _NewBillCode(int nBillCodeTypeID, string strTable, string strCodeField)
		{
			// The prefix is the type's CodeValue followed by today's date. A missing type yields
			// an empty CodeValue, so the prefix is just the date.
			string strPrefix = Convert.ToString(_DataAccess._Scalar("SELECT CodeValue FROM BillCodeType WHERE BillCodeTypeID=@p0", nBillCodeTypeID)) + DateTime.Now.ToString("yyyyMMdd");
			// SQL SUBSTR is 1-based, so starting at prefix length + 1 drops the prefix. With a
			// 10-character prefix, a code ending in 007 gives 7, and MAX finds the highest
			// sequence for today.
			object oLast = _DataAccess._Scalar("SELECT MAX(CAST(SUBSTR(" + strCodeField + ", @p1) AS INT)) FROM " + strTable + " WHERE " + strCodeField + " LIKE @p0 || '%'", strPrefix, strPrefix.Length + 1);
			// With no codes for today the result is NULL, which becomes 0, so the next number is
			// 001. The format pads only to three digits, so 999 is followed by 1000.
			return strPrefix + ((oLast == null || oLast == DBNull.Value ? 0 : Convert.ToInt32(oLast)) + 1).ToString("000");
		}
		#endregion

		#region 数据备份
		/// <summary>
		/// 备份记录，最近的在前
		/// </summary>
		public DataTable _DataBackup_History()
		{
			// The LEFT JOIN keeps backups whose employee row is gone, with EmployeeName NULL.
			// Ordering by ID descending puts the newest first.
			return _DataAccess._Table("SELECT b.DataBackupID, b.FilePath, b.CreateTime, e.EmployeeName FROM DataBackup b LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID ORDER BY b.DataBackupID DESC");
		}

		/// <summary>
		/// 把数据库文件复制到 strFilePath（是已有的文件夹时，在其中以时间命名），并记下备份
		/// </summary>
		public void _DataBackup(string strFilePath)
		{
			// When the path is an existing folder, a timestamped file name is built inside it. Any
			// other path is used as the target file itself.
			if (Directory.Exists(strFilePath)) strFilePath = Path.Combine(strFilePath, "VALVIDEX_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".db");
			using (_DataAccess._Begin())
			{
				//读一次数据库，复制期间别的请求不能写入
				_DataAccess._Scalar("SELECT COUNT(*) FROM DataBackup");
				// The overwrite flag is true, so an existing file at the target is replaced.
				File.Copy(_DataAccess._DataBasePath, strFilePath, true);
				// The commit closes the scope opened by _Begin once the copy has finished.
				_DataAccess._Commit();
			}
			// The record is written after the copy scope, so a failing File.Copy, which throws,
			// leaves no DataBackup row.
			_DataAccess._Execute("INSERT INTO DataBackup (FilePath, OpEmployeeID, CreateTime) VALUES (@p0, @p1, @p2)", strFilePath, _DataAccess._EmployeeID, DateTime.Now);
		}
		#endregion

		#region 软件开关
		/// <summary>
		/// 当前分公司的销售单、采购申请是否需要审批（没有设置过时都不需要）
		/// </summary>
		public void _GetSwitch(out bool bIfExamineSell, out bool bIfExamineBuy)
		{
			DataTable dtSwitch = _DataAccess._Table("SELECT IfExamineSell, IfExamineBuy FROM FilialeSwitch WHERE FilialeID=@p0", _DataAccess._FilialeID);
			// Without a row for the current filiale, both switches read as false.
			bIfExamineSell = dtSwitch.Rows.Count > 0 && Convert.ToBoolean(dtSwitch.Rows[0]["IfExamineSell"]);
			bIfExamineBuy = dtSwitch.Rows.Count > 0 && Convert.ToBoolean(dtSwitch.Rows[0]["IfExamineBuy"]);
		}

		/// <summary>
		/// 保存当前分公司的审批开关
		/// </summary>
		public void _SaveSwitch(bool bIfExamineSell, bool bIfExamineBuy)
		{
			// INSERT OR REPLACE creates the filiale's row on the first save. Whether later saves
			// overwrite it depends on a unique constraint covering FilialeID.
			_DataAccess._Execute("INSERT OR REPLACE INTO FilialeSwitch (FilialeID, IfExamineSell, IfExamineBuy) VALUES (@p0, @p1, @p2)", _DataAccess._FilialeID, bIfExamineSell, bIfExamineBuy);
		}
		#endregion
	}
}
