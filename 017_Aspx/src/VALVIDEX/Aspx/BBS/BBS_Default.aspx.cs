/*
 * Landing page of the employee forum. It only tags itself with FunctionIndex.EmployeeForum and
 * sets Response.Expires to 0 so the browser fetches a fresh copy.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VALVIDEX;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.BBS
{
    public class BBS_Default : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.EmployeeForum;
            this.Response.Expires = 0;
        }
    }
}
