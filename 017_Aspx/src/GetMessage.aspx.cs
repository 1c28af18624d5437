/*
 * Answers an ASP.NET client callback by echoing its argument. For each callback, the framework
 * first calls RaiseCallbackEvent with the client's string, which is stored in strAA. It then calls
 * GetCallbackResult, which hands that same string back to the browser script.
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

public class Aspx_InfoFunction_OnlineMessages_GetMessage : _Public_Page, System.Web.UI.ICallbackEventHandler
{
    protected HtmlTextArea MessageList;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        this._FunctionID = FunctionIndex.ALL;
        this.Response.Expires = 0;
    }

    private string strAA = "1212";

    #region ICallbackEventHandler 成员

    public string GetCallbackResult()
    {
        return strAA;
    }

    public void RaiseCallbackEvent(string eventArgument)
    {
        this.strAA = eventArgument;
    }

    #endregion
}
