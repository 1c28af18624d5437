/*
 * Keeps the product's fixed name, site, mail and edition strings, plus two helpers for the current
 * request: one reads the current branch name from the session, and one writes text and then ends
 * the response. Pages, controls and the data classes reach all of these through static members.
 */
using System;
using System.Web;

namespace VALVIDEX.PublicClass
{
	/// <summary>
	/// 公共函数和软件信息
	/// </summary>
	public class Public_Function
	{
		public static string _VALVIDEX_CompanyName = "VALVIDEX";
		public static string _VALVIDEX_WebSite = "http://localhost/";
		public static string _VALVIDEX_CompanyMail = "support@localhost";
		public static string _VALVIDEX_SoftwareEdition = "V1.0";

		/// <summary>
		/// 注册用户的公司名称（未注册时为空）
		/// </summary>
		public static string _Register_CompanyName
		{
			get { return VALVIDEX.Class._Public_Register._Register_CompanyName; }
		}

		/// <summary>
		/// 当前登录员工所在的分公司名称
		/// </summary>
		public static string strNowFilialeName
		{
			get
			{
				HttpContext thisContext = HttpContext.Current;
				// Returns an empty string instead of failing when there is no HTTP context, no
				// session, or no FilialeName key in the session.
				return (thisContext == null || thisContext.Session == null || thisContext.Session["FilialeName"] == null) ? "" : thisContext.Session["FilialeName"].ToString();
			}
		}

		/// <summary>
		/// 输出一段文字，然后结束请求
		/// </summary>
		public static void ResponseWriteEnd(string strInfo)
		{
			HttpResponse thisResponse = HttpContext.Current.Response;
			thisResponse.Write(strInfo);
			// Response.End halts processing of the request, so callers depend on no code after
			// ResponseWriteEnd running.
			thisResponse.End();
		}
	}
}
