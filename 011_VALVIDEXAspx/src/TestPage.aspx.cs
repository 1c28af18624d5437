/*
 * Test page that, on load, writes an HTML-encoded sample value into a raw input tag. On button
 * click, it converts the posted number, passes it to the base class's _ReplaceChinaMoney and
 * writes the result.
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

namespace VALVIDEX.Aspx
{
    public class VALVIDEX_TestPage : PublicClass._Public_Page, IRequiresSessionState
    {
        protected TextBox TextBox1;
        protected Button Button1;
        protected HtmlForm Form1;
        protected HtmlGenericControl Statistics;

        protected DefaultProfile Profile { get { return (DefaultProfile)(this.Context.Profile); }}
        protected HttpApplication ApplicationInstance { get { return (HttpApplication)(this.Context.ApplicationInstance); } }
		protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.NoSet;
            Response.Expires = 0;

            TextBox1.Text = "\"12\"<>";
            // HtmlEncode turns the quotes and angle brackets into entities, so "12" with its
            // quotes and <> becomes &quot;12&quot;&lt;&gt; and stays inside the value attribute.
            String TT = Server.HtmlEncode( TextBox1.Text );
            Response.Write("<input value=\"" + TT + "\">");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Write(_ReplaceChinaMoney(Convert.ToDouble(Request.Form["TextBox1"])));
        }
    }
}
