using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.PublicClass;
using VALVIDEX.Ascx;
namespace VALVIDEX.Aspx.Set_Help
{
public class Help_About : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected HtmlTableCell CopyRight;
	protected HtmlTableCell RegisterNumber;
	protected HtmlTableCell AccreditInfo;
	protected HtmlTableCell CompanyWebSite;
	protected HtmlTableCell HelpEmail;
	protected HtmlTextArea SoftInfo;
	protected HtmlForm Form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._0000000_Main;
		Control_PageTitle._SetPageTitle=new string[]{"关于IC管理软件"};
		_BeginRun();
	}
	////////////////////////////////////////////////////////////////
	private void _BeginRun()
	{
		// The URL and names are concatenated into InnerHtml without encoding, so the constants
		// themselves must be valid HTML.
		CopyRight.InnerHtml						=@"&copy;2003-2006 <a href=""" + Public_Function._VALVIDEX_WebSite + @""">" + Public_Function._VALVIDEX_CompanyName + @"</a>";
		RegisterNumber.InnerHtml				=Public_Function._VALVIDEX_SoftwareEdition;
		// _HaveRegister comes from the base page. When it is false, a fixed not-registered message
		// is shown instead of the licensee's name.
		AccreditInfo.InnerHtml					=_HaveRegister?Public_Function._Register_CompanyName:"本软件还未注册";
		// Only the displayed link text is lower-cased; the href keeps the constant's original
		// case.
		CompanyWebSite.InnerHtml				=@"<a href=""" + Public_Function._VALVIDEX_WebSite + @""">" + Public_Function._VALVIDEX_WebSite.ToLower() + @"</a>";
		HelpEmail.InnerHtml						=@"<a href=""mailto:" + Public_Function._VALVIDEX_CompanyMail + @""">" + Public_Function._VALVIDEX_CompanyMail.ToLower() + @"</a>";
		SoftInfo.Value							="本软件是由" + Public_Function._VALVIDEX_CompanyName + "独立开发完成。\n未经" + Public_Function._VALVIDEX_CompanyName + "的授权许可不得擅自发布该软件。\n警告: 本计算机程序受著作权法和国际公约的保护，未经授权擅自复制或散布本程序的部分或全部，将承受严厉的民事和刑事处罚，对已知的违反者将给予法律范围内的全面制裁。";
	}
}
}
