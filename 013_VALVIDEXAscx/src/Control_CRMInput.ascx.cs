/*
 * Fills a block of customer contact fields from one linkman record, in either an editable or a
 * read-only form. On load, `_BeginRun` fetches twelve text values through `_GetCRMValue` by `ref`,
 * using the ID set with `_GetDefaultCrmLinkmanID`. In editable mode with a nonzero ID, it emits a
 * script that copies each value into a form input, escaping each value with `_JsEncode`. In
 * read-only mode, it writes the values HTML-encoded into table cells instead. Both setters are
 * write-only and are read during this control's Load, so callers must set them before then.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

namespace VALVIDEX.Ascx
{
	/// <summary>
	///		Control_CRMInput 的摘要说明。
	/// </summary>
	public class Control_CRMInput : VALVIDEX.PublicClass._Public_Control
	{
		#region 任务定义区

		protected System.Web.UI.HtmlControls.HtmlTableCell CrmCompanyNameHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmLinkmanNameHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmTelHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmEnglishNameHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmMobileHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmOtherTelHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmEmailHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmWebSiteHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmFaxHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmAddressHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmZipCodeHtml;
		protected System.Web.UI.HtmlControls.HtmlTableCell CrmPositionNameHtml;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DefaultValue;

		/// <summary>
		/// Selects which branch of `_BeginRun` runs: false fills inputs by script, true writes
		/// plain text into the table cells.
		/// </summary>
		bool bReadonly=false;//[非必须] 是否根据readonly的属性将该Input框设置为只读状态
		
		#endregion

		#region 继承一些变量
		/// <summary>
		/// Hides the inherited member so code in this control sees the profile as `DefaultProfile`;
		/// the cast fails at runtime if the configured profile is another type.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get{ return (System.Web.Profile.DefaultProfile)Context.Profile; } 
		}
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get{ return this.Context.ApplicationInstance; } 
		}
		#endregion


		protected System.Web.UI.HtmlControls.HtmlTableCell CrmCompanyNameHtml2;
		protected System.Web.UI.HtmlControls.HtmlTableCell SexHtml;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			Response.Expires = 0;

			_BeginRun();
		}


		#region 外部属性
		/// <summary>
		/// Left at 0 when never set; `_GetCRMValue` is still called with 0, but no fill script is
		/// emitted for it.
		/// </summary>
		private int nDefaultCrmLinkmanID;
		//设置默认的客户ID，用来获得默认值
		public int _GetDefaultCrmLinkmanID
		{
			set{ nDefaultCrmLinkmanID = (int)value; }
		}

		//允许设置为Readonly
		public bool _SetInputReadonly
		{
			set{ bReadonly = (bool)value; }
		}

		#endregion


		#region 私有方法
		private void _BeginRun()
		{
			//本类使用接口
			VALVIDEX.Class._Public_RequestPage VALVIDEX_Class = new VALVIDEX.Class._Public_RequestPage();

			//取的客户的相关信息
			string CrmCompanyName=null,CrmTel=null,CrmOtherTel=null,CrmLinkmanName=null,CrmFax=null;
			string CrmAddress=null,CrmZipCode=null,CrmEnglishName=null,CrmWebSite=null;
			string CrmEmail=null,CrmMobile=null,CrmPositionName=null;
			// Each argument goes in as null and comes back with whatever `_GetCRMValue` assigns,
			// so a value it does not assign stays null.
			VALVIDEX_Class._GetCRMValue(	nDefaultCrmLinkmanID,		ref CrmCompanyName,	
									ref CrmEnglishName,			ref CrmWebSite,
									ref CrmEmail,				ref CrmTel,			
									ref CrmOtherTel,			ref CrmFax,			
									ref CrmAddress,				ref CrmZipCode,		
									ref CrmLinkmanName,			ref CrmMobile,
									ref CrmPositionName);


			//只有客户ID有值且允许可写模式的时候才使用Javascript
			if ( nDefaultCrmLinkmanID != 0 )
				if ( !bReadonly )
				{
					System.Text.StringBuilder strJavascriptCode = new StringBuilder();
					// Each value sits inside a single-quoted literal, so `_JsEncode` must escape
					// quotes and backslashes. `document.all` finds the inputs by their name or id
					// in the page.
					strJavascriptCode.Append("document.all.CrmCompanyName.value  = '" +_JsEncode(CrmCompanyName)+ "';");
					strJavascriptCode.Append("document.all.CrmEnglishName.value  = '" +_JsEncode(CrmEnglishName)+ "';");
					strJavascriptCode.Append("document.all.CrmWebSite.value\t\t= '" +_JsEncode(CrmWebSite)+ "';");
					strJavascriptCode.Append("document.all.CrmEmail.value\t\t= '" +_JsEncode(CrmEmail)+ "';");
					strJavascriptCode.Append("document.all.CrmLinkmanName.value  = '" +_JsEncode(CrmLinkmanName)+ "';");
					strJavascriptCode.Append("document.all.CrmTel.value          = '" +_JsEncode(CrmTel)+ "';");
					strJavascriptCode.Append("document.all.CrmMobile.value       = '" +_JsEncode(CrmMobile)+ "';");
					strJavascriptCode.Append("document.all.CrmFax.value          = '" +_JsEncode(CrmFax)+ "';");
					strJavascriptCode.Append("document.all.CrmOtherTel.value     = '" +_JsEncode(CrmOtherTel)+ "';");
					strJavascriptCode.Append("document.all.CrmAddress.value      = '" +_JsEncode(CrmAddress)+ "';");
					strJavascriptCode.Append("document.all.CrmZipCode.value      = '" +_JsEncode(CrmZipCode)+ "';");
					strJavascriptCode.Append("document.all.CrmPositionName.value = '" +_JsEncode(CrmPositionName)+ "';");
					// The whole script replaces the inner markup of `DefaultValue`, so the inputs
					// are filled when the browser runs this block.
					DefaultValue.InnerHtml = "<script language=\"javascript\">" + strJavascriptCode.ToString() + "</script>";
				}


			//设置为只读状态
			if ( bReadonly )
			{
				// An empty string becomes `&nbsp;` so the cell still shows; any other value is
				// HTML-encoded so markup in the data is shown as text.
				CrmCompanyNameHtml.InnerHtml  = (CrmCompanyName==""?"&nbsp;":HttpUtility.HtmlEncode(CrmCompanyName));
				CrmEnglishNameHtml.InnerHtml  = (CrmEnglishName==""?"&nbsp;":HttpUtility.HtmlEncode(CrmEnglishName));
				CrmEmailHtml.InnerHtml		  = (CrmEmail==""?"&nbsp;":HttpUtility.HtmlEncode(CrmEmail));
				CrmWebSiteHtml.InnerHtml	  = (CrmWebSite==""?"&nbsp;":HttpUtility.HtmlEncode(CrmWebSite));
				CrmLinkmanNameHtml.InnerHtml  = (CrmLinkmanName==""?"&nbsp;":HttpUtility.HtmlEncode(CrmLinkmanName));
				CrmTelHtml.InnerHtml          = (CrmTel==""?"&nbsp;":HttpUtility.HtmlEncode(CrmTel));
				CrmMobileHtml.InnerHtml       = (CrmMobile==""?"&nbsp;":HttpUtility.HtmlEncode(CrmMobile));
				CrmFaxHtml.InnerHtml          = (CrmFax==""?"&nbsp;":HttpUtility.HtmlEncode(CrmFax));
				CrmOtherTelHtml.InnerHtml     = (CrmOtherTel==""?"&nbsp;":HttpUtility.HtmlEncode(CrmOtherTel));
				CrmAddressHtml.InnerHtml      = (CrmAddress==""?"&nbsp;":HttpUtility.HtmlEncode(CrmAddress));
				CrmZipCodeHtml.InnerHtml      = (CrmZipCode==""?"&nbsp;":HttpUtility.HtmlEncode(CrmZipCode));
				CrmPositionNameHtml.InnerHtml = (CrmPositionName==""?"&nbsp;":HttpUtility.HtmlEncode(CrmPositionName));
			}
		}

		//转换为Javascript字符串内容
		private static string _JsEncode(string strValue)
		{
			// Null becomes an empty string, so an unset field produces `''` in the script.
			if ( strValue == null ) return "";
			System.Text.StringBuilder sb = new StringBuilder(strValue.Length);
			foreach ( char c in strValue )
			{
				if ( c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c < 0x20 || c == '\u2028' || c == '\u2029' )
					sb.AppendFormat("\\u{0:x4}", (int)c);
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		#endregion
	}
}
