/*
 * Counts the current employee's unread online messages (HaveRead 0, addressed to them) and returns
 * the number as text.
 */
using System;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 在线消息
	/// </summary>
	public class _OnlineMessage
	{
		/// <summary>
		/// 当前员工还没有读的在线消息数（桌面定时查询）
		/// </summary>
		public string _OnlineMessage_TestMessage()
		{
			return _DataAccess._Scalar("SELECT COUNT(*) FROM OnlineMessage WHERE ReceiveEmployeeID=@p0 AND HaveRead=0", _DataAccess._EmployeeID).ToString();
		}
	}
}
