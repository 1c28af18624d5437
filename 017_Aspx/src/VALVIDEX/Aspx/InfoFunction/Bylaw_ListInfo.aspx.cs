/*
 * Renders one regulation, chosen by the BylawID query string, as read-only HTML in the Info label.
 * _BeginRun fetches the title, text, author and time through _Bylaw._Bylaw_Look. It builds a
 * centered heading, a time-and-author line and the formatted body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using VALVIDEX;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.InfoFunction 
{
    public class Bylaw_ListInfo : _Public_Page
    {
        protected Label Info;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            this._FunctionID = FunctionIndex.ManagerForum;

            // Without BylawID the page answers with an error message through
            // Public_Function.ResponseWriteEnd.
            if (Request.QueryString["BylawID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");

            }

            _BeginRun();
        }

        /// <summary>
        /// 子容！
        /// </summary>
        private void _BeginRun()
        {
            Int32 BylawID = Convert.ToInt32(Request.QueryString["BylawID"]);
            string Title, Info, EmployeeName;
            DateTime Time;

            Class._Bylaw _BY = new VALVIDEX.Class._Bylaw();
            _BY._Bylaw_Look(BylawID, out Title, out Info, out EmployeeName, out Time);
            // The body is HTML-encoded before spaces become &nbsp; and newlines become <br />, so
            // the added tags are not themselves encoded. For example, "a b\nc" turns into
            // a&nbsp;b<br />c.
            Info = Server.HtmlEncode(Info).Replace(" ", "&nbsp;").Replace("\n", "<br />"); 
            StringBuilder strInfo = new  StringBuilder();
            strInfo.Append("<div align=\"center\" style=\"font-size:20px;\"><h2>" + Server.HtmlEncode(Title) + "</h2></div>");
            strInfo.Append("<div align=\"center\">" + Time.ToString("yyyy年MM月dd日 HH:mm:ss") + "&nbsp;&nbsp;" + Server.HtmlEncode(EmployeeName) + "<br /><br /></div>");
            strInfo.Append("<div style=\"font-size:14px;LINE-HEIGHT: 16pt;\">" + Info + "</div>");
            this.Info.Text = strInfo.ToString();
        }
    }
}
