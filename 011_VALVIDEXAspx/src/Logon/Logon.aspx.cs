/*
 * Renders the sign-in page and handles its submit. On each load, the title and footer change with
 * the base class's _TestRegister flag. When that flag is false, a client script defining
 * RegisterInfo is also registered so the footer link has a function to call. On submit, the posted
 * name and password, client address, weekday and clock time go to the base class's _UserLogon. A
 * non-empty message is shown as an alert and stops sign-in; otherwise the returned employee ID is
 * stored through _SetEmployeeID and the browser is redirected by desktop type.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

namespace VALVIDEX.Aspx.Logon
{
    public class VALVIDEX_Logon : VALVIDEX.PublicClass._Pulbic_Logon, IRequiresSessionState
    {
        protected HtmlGenericControl PageTitle;
        protected HtmlGenericControl SoftwareEdition;
        protected HtmlInputText Name;
        protected HtmlInputPassword Pass;
        protected HtmlButton Logon;
        protected Label SoftInfo;
        protected HtmlForm Form1;

        protected DefaultProfile Profile { get { return (DefaultProfile)(this.Context.Profile); } }
        protected HttpApplication ApplicationInstance { get { return (HttpApplication)(this.Context.ApplicationInstance); } }
        protected void Page_Load(object sender, EventArgs e)
        {
            // An expiry of zero marks the response stale at once, so the browser fetches the page
            // again instead of showing a cached copy.
            Response.Expires = 0;
			
			if (_TestRegister) {
            PageTitle.InnerHtml = _Register_CompanyName + "电子行业销售管理系统";
            SoftInfo.Text = "&copy;2003-2006 <a href=\"" + _VALVIDEX_WebSite + "\">" + _VALVIDEX_CompanyName + "</a>&nbsp;版权所有&nbsp;&nbsp;当前版本: " + _VALVIDEX_SoftwareEdition + "&nbsp;&nbsp;已经授权于“" + VALVIDEX.PublicClass._Pulbic_Logon._Register_CompanyName + "”使用";
			} else {
			PageTitle.InnerHtml = "[未注册]" + _Register_CompanyName + "电子行业销售管理系统";
			SoftInfo.Text = "&copy;2003-2006 <a href=\"" + _VALVIDEX_WebSite + "\">" + _VALVIDEX_CompanyName + "</a>&nbsp;版权所有&nbsp;&nbsp;当前版本: " + _VALVIDEX_SoftwareEdition + "&nbsp;&nbsp;<a href=\"javascript:RegisterInfo();\">未注册</a>";
			// Registered only in this branch, because only this footer contains the link that
			// calls RegisterInfo.
			Page.ClientScript.RegisterStartupScript(this.GetType(), "RegisterInfo", "<script language=\"javascript\">function RegisterInfo(){alert('未注册的用户将受到各个单据总数和库存总数的限制!');}</script>");
			}
			SoftwareEdition.InnerHtml = _VALVIDEX_SoftwareEdition + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
        }

        protected void Logon_ServerClick(object sender, EventArgs e)
        {
            string logonName;
            string logonPassword;
            string logonIP;
            string logonMessage;
            int logonEmployeeID;
            int logonDesktopType;
            int logonWeek;
            string logonTime;

            logonName = Request.Form["Name"].Trim();
            logonPassword = Request.Form["Pass"].Trim();
            logonIP = Request.UserHostAddress.ToString();
            // DayOfWeek counts Sunday as 0, and mapping it to 7 gives a Monday-to-Sunday range of
            // 1 to 7: Sunday yields 7, Monday 1, Saturday 6.
            logonWeek = ( Convert.ToInt32( System.DateTime.Now.DayOfWeek ) == 0 ? 7 : Convert.ToInt32( System.DateTime.Now.DayOfWeek ) );
            // Hours and minutes as four digits on a 24-hour clock, so 9:05 pm becomes "2105".
            logonTime = System.DateTime.Now.ToString("HHmm");
            _UserLogon(out logonMessage, out logonEmployeeID, out logonDesktopType, logonName, logonPassword, logonIP, logonWeek, logonTime);
            // _UserLogon signals failure through a non-empty message, and the employee ID and
            // desktop type are then not used.
            if (logonMessage != "")
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "LogonError", "<script language=\"javascript\">alert( '" + logonMessage + "' );</script>");
                return;
            }

            _SetEmployeeID = (short)logonEmployeeID;

            // Type 2 opens the Amity desktop, while type 1 and any other value fall back to the
            // Speciality desktop.
            switch (logonDesktopType)
			{
                case 1:
                    Response.Redirect("Aspx/Default_DesktopSpeciality.aspx");
                    break;
                case 2:
                    Response.Redirect("Aspx/Default_DesktopAmity.aspx");
                    break;
                default:
                    Response.Redirect("Aspx/Default_DesktopSpeciality.aspx");
                    break;
			}
		}
    }
}
