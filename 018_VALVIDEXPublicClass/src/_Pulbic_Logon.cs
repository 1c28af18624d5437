/*
 * Base class for the login page. It exposes the product and registered-company strings to the
 * markup, reports whether the install is registered, and hands credential checking and session
 * setup to _PublicDesktop. _UserLogon reports success by leaving strMessage empty, and
 * _SetEmployeeID then takes the returned employee number.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace VALVIDEX.PublicClass
{
	/// <summary>
	/// 登录页的基类：检查登录名、密码和登录限制，保存登录的员工
	/// </summary>
	public class _Pulbic_Logon : System.Web.UI.Page, IRequiresSessionState
	{
		public static string _Register_CompanyName
		{
			get { return Public_Function._Register_CompanyName; }
		}
		protected string _VALVIDEX_WebSite { get { return Public_Function._VALVIDEX_WebSite; } }
		protected string _VALVIDEX_CompanyName { get { return Public_Function._VALVIDEX_CompanyName; } }
		protected string _VALVIDEX_SoftwareEdition { get { return Public_Function._VALVIDEX_SoftwareEdition; } }

		/// <summary>
		/// 软件是否已经注册
		/// </summary>
		protected bool _TestRegister
		{
			get { return VALVIDEX.Class._Public_Register._HaveRegister; }
		}

		/// <summary>
		/// 检查登录：成功时 strMessage 为空，并返回员工编号和桌面类型；否则 strMessage 是拒绝的原因
		/// </summary>
		/// <param name="nWeek">星期几，1 为星期一，7 为星期日</param>
		/// <param name="strTime">当前时间 HHmm</param>
		protected void _UserLogon(out string strMessage, out int nEmployeeID, out int nDesktopType, string strName, string strPassword, string strIP, int nWeek, string strTime)
		{
			// Passes the client IP, the weekday (1 to 7) and the HHmm time through unchanged, so
			// the login-restriction check works on the values the caller supplies.
			VALVIDEX.Class._PublicDesktop._UserLogon(out strMessage, out nEmployeeID, out nDesktopType, strName, strPassword, strIP, nWeek, strTime);
		}

		/// <summary>
		/// 保存登录成功的员工，并进入他上次登录的分公司
		/// </summary>
		protected short _SetEmployeeID
		{
			// The property is write-only and typed short, so the int employee number from
			// _UserLogon must be cast when it is assigned.
			set { VALVIDEX.Class._PublicDesktop._SetLogonEmployee(value); }
		}
	}
}
