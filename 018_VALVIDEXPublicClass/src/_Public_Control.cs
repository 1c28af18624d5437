/*
 * Gives user controls the same site root path and current branch name as pages by forwarding to
 * _Public_Page and Public_Function.
 */
using System;
using System.Web.UI;

namespace VALVIDEX.PublicClass
{
	/// <summary>
	/// 所有用户控件的基类
	/// </summary>
	public class _Public_Control : UserControl
	{
		public static string strWebPath
		{
			get { return _Public_Page.strWebPath; }
		}

		public static string strNowFilialeName
		{
			get { return Public_Function.strNowFilialeName; }
		}
	}
}
