/*
 * Gives every business class its SQLite access. It locates the database file, creates it from the
 * App_Data script on first use, and runs positional parameterised SQL through _Do, which uses
 * either the thread's open transaction connection or a fresh connection per call. Transactions
 * nest by counting. _Begin opens the connection only at depth zero, _Commit commits only at depth
 * one, and the scope's Dispose closes everything when the depth returns to zero, so work not
 * committed by then is discarded. The remaining members read the session's employee and branch,
 * and end the page on a refusal or a missing row.
 */
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Mono.Data.Sqlite;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 数据库访问：打开连接，执行带参数（@p0、@p1 ...）的命令，填充 DataTable。
	/// 数据库文件的位置取自 Web.config 的 DataBase，环境变量 VALVIDEX_DB 优先；文件不存在时由 App_Data/VALVIDEX.sql 创建。
	/// </summary>
	internal static class _DataAccess
	{
		/// <summary>
		/// Held while the file is checked and created. Because File.Exists is tested inside the
		/// lock, a thread that waited finds the file already there and skips the script.
		/// </summary>
		static readonly object oCreateLock = new object();
		/// <summary>
		/// Stays null until the first _Open. After that the path is not read again for the life of
		/// the process.
		/// </summary>
		static string strConnectionString;

		/// <summary>
		/// ThreadStatic gives each thread its own transaction state, so one request's open
		/// transaction is not used by another running at the same time. These fields start as null
		/// or 0 on each thread.
		/// </summary>
		[ThreadStatic] static SqliteConnection oTransactionConnection;
		[ThreadStatic] static SqliteTransaction oTransaction;
		[ThreadStatic] static int nTransactionDepth;

		/// <summary>
		/// 数据库文件的完整路径
		/// </summary>
		internal static string _DataBasePath
		{
			get
			{
				// The environment variable wins when it is set and non-empty. A value starting
				// with "~" is mapped against the web application root, and other values are used
				// as given.
				string strPath = Environment.GetEnvironmentVariable("VALVIDEX_DB");
				if (string.IsNullOrEmpty(strPath)) strPath = ConfigurationManager.AppSettings["DataBase"];
				return strPath.StartsWith("~") ? HostingEnvironment.MapPath(strPath) : strPath;
			}
		}

		private static SqliteConnection _Open()
		{
			if (strConnectionString == null)
			{
				lock (oCreateLock)
				{
					string strPath = _DataBasePath;
					string strConnection = "Data Source=" + strPath + ";Version=3;";
					// Only a missing file runs the script. An existing file is opened as it is.
					if (!File.Exists(strPath))
					{
						using (SqliteConnection thisConnection = new SqliteConnection(strConnection))
						{
							thisConnection.Open();
							using (SqliteTransaction thisTransaction = thisConnection.BeginTransaction())
							using (SqliteCommand thisCommand = new SqliteCommand(File.ReadAllText(HostingEnvironment.MapPath("~/App_Data/VALVIDEX.sql")), thisConnection, thisTransaction))
							{
								thisCommand.ExecuteNonQuery();
								thisTransaction.Commit();
							}
						}
					}
					// Set only after the file exists, so a thread that reads a non-null value at
					// the check above never skips creation.
					strConnectionString = strConnection;
				}
			}
			SqliteConnection newConnection = new SqliteConnection(strConnectionString);
			newConnection.Open();
			// Each connection waits up to 10000 ms on a locked database before failing, instead of
			// failing at once.
			using (SqliteCommand thisCommand = new SqliteCommand("PRAGMA busy_timeout=10000;", newConnection)) thisCommand.ExecuteNonQuery();
			return newConnection;
		}

		private static SqliteCommand _Command(SqliteConnection thisConnection, string strSQL, object[] values)
		{
			// Attaching oTransaction ties the command to this thread's open transaction. Outside
			// _Begin it is null and the command runs on its own.
			SqliteCommand thisCommand = new SqliteCommand(strSQL, thisConnection, oTransaction);
			for (int i = 0; i < values.Length; i++)
			{
				object oValue = values[i];
				// Values are normalised for SQLite. Null becomes DBNull, a DateTime becomes
				// invariant "yyyy-MM-dd HH:mm:ss" text so it compares with date() strings, and a
				// bool becomes 1 or 0.
				if (oValue == null) oValue = DBNull.Value;
				else if (oValue is DateTime) oValue = ((DateTime)oValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				else if (oValue is bool) oValue = (bool)oValue ? 1 : 0;
				// Names follow position, so the third value is bound to @p2. SQL may use a name
				// more than once, as @p10 in _Crm_AddNew does.
				thisCommand.Parameters.Add(new SqliteParameter("@p" + i, oValue));
			}
			return thisCommand;
		}

		private delegate T _Run<T>(SqliteCommand thisCommand);

		private static T _Do<T>(string strSQL, object[] values, _Run<T> thisRun)
		{
			// Inside _Begin every command shares the transaction connection, which stays open.
			// Otherwise a connection is opened and closed for each call.
			if (oTransactionConnection != null)
			{
				using (SqliteCommand thisCommand = _Command(oTransactionConnection, strSQL, values)) return thisRun(thisCommand);
			}
			using (SqliteConnection thisConnection = _Open())
			using (SqliteCommand thisCommand = _Command(thisConnection, strSQL, values))
			{
				return thisRun(thisCommand);
			}
		}

		/// <summary>
		/// 查询，返回 DataTable
		/// </summary>
		internal static DataTable _Table(string strSQL, params object[] values)
		{
			return _Do(strSQL, values, delegate(SqliteCommand thisCommand)
			{
				DataTable thisTable = new DataTable();
				using (SqliteDataAdapter thisAdapter = new SqliteDataAdapter(thisCommand)) thisAdapter.Fill(thisTable);
				return thisTable;
			});
		}

		/// <summary>
		/// 执行命令，返回受影响的行数
		/// </summary>
		internal static int _Execute(string strSQL, params object[] values)
		{
			return _Do(strSQL, values, delegate(SqliteCommand thisCommand) { return thisCommand.ExecuteNonQuery(); });
		}

		/// <summary>
		/// 查询第一行第一列的值
		/// </summary>
		internal static object _Scalar(string strSQL, params object[] values)
		{
			return _Do(strSQL, values, delegate(SqliteCommand thisCommand) { return thisCommand.ExecuteScalar(); });
		}

		/// <summary>
		/// 插入一行，返回新行的编号
		/// </summary>
		internal static int _Insert(string strSQL, params object[] values)
		{
			// The rowid is read on the same connection right after the insert, so it is the row
			// this call added. The parameters are cleared because the SELECT takes none.
			return _Do(strSQL, values, delegate(SqliteCommand thisCommand)
			{
				thisCommand.ExecuteNonQuery();
				thisCommand.CommandText = "SELECT last_insert_rowid();";
				thisCommand.Parameters.Clear();
				return Convert.ToInt32(thisCommand.ExecuteScalar());
			});
		}

		/// <summary>
		/// 开始事务：在 using 块中执行的命令都在同一事务中，调用 _Commit 后提交，否则回滚
		/// </summary>
		internal static IDisposable _Begin()
		{
			// Post-increment means only the call that finds depth 0 opens the connection and the
			// transaction. Nested calls only raise the count.
			if (nTransactionDepth++ == 0)
			{
				oTransactionConnection = _Open();
				oTransaction = oTransactionConnection.BeginTransaction();
			}
			return new _TransactionScope();
		}

		/// <summary>
		/// 提交最外层的事务
		/// </summary>
		internal static void _Commit()
		{
			// _Commit in an inner scope does nothing. For example, a _SaveMoney running inside
			// another _Begin commits only when the outer caller calls _Commit.
			if (nTransactionDepth == 1) oTransaction.Commit();
		}

		private class _TransactionScope : IDisposable
		{
			public void Dispose()
			{
				// Disposing the transaction without a commit rolls it back. Nulling the fields
				// lets the next _Begin on this thread start fresh.
				if (--nTransactionDepth > 0) return;
				oTransaction.Dispose();
				oTransactionConnection.Dispose();
				oTransaction = null;
				oTransactionConnection = null;
			}
		}

		/// <summary>
		/// 日期范围条件：strField 在参数 @p(nBegin) 那天和 @p(nBegin+1) 那天之间（都含）
		/// </summary>
		internal static string _DateWhere(string strField, int nBegin)
		{
			// _DateWhere("v.StopTime", 2) gives " AND v.StopTime >= date(@p2) AND v.StopTime <
			// date(@p3, '+1 day')". The caller must therefore pass the begin and end days as
			// values 2 and 3.
			return " AND " + strField + " >= date(@p" + nBegin + ") AND " + strField + " < date(@p" + (nBegin + 1) + ", '+1 day')";
		}

		/// <summary>
		/// 查询结果的第一行；没有该行（错误的请求）时结束页面
		/// </summary>
		internal static DataRow _TestRow(DataTable dtData)
		{
			if (dtData.Rows.Count == 0) VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
			return dtData.Rows[0];
		}

		/// <summary>
		/// 拒绝这次操作：提示 strInfo 后返回上一页，结束页面
		/// </summary>
		internal static void _Refuse(string strInfo)
		{
			VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("<script language=\"javascript\">alert('" + strInfo + "');history.back();</script>");
		}

		/// <summary>
		/// 当前登录的员工编号
		/// </summary>
		internal static int _EmployeeID
		{
			// Convert.ToInt32 turns a missing session value (null) into 0.
			get { return Convert.ToInt32(HttpContext.Current.Session["EmployeeID"]); }
		}

		/// <summary>
		/// 当前员工所在的分公司编号
		/// </summary>
		internal static int _FilialeID
		{
			get { return Convert.ToInt32(HttpContext.Current.Session["FilialeID"]); }
		}
	}
}
