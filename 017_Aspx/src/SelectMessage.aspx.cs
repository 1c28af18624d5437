/*
 * Writes the string from VALVIDEX.Class._OnlineMessage's _OnlineMessage_TestMessage as the raw
 * response body. It then calls Response.End so no page markup follows it. Response.Expires = 0
 * keeps browsers from reusing a cached answer.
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

public class Aspx_InfoFunction_OnlineMessages_SelectMessage : _Public_Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        this._FunctionID = FunctionIndex.ALL;
        this.Response.Expires = 0;

        VALVIDEX.Class._OnlineMessage om = new VALVIDEX.Class._OnlineMessage();
        Response.Write(om._OnlineMessage_TestMessage());
        this.Response.End();
    }
}
