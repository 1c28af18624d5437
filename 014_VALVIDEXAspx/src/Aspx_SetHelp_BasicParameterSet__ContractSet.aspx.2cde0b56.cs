/*
 * Edits or deletes one contract record, named by the ContractID query value, in a dialog window
 * that reports back to the page that opened it. Each load fills the title and memo boxes from the
 * stored record. Saving posts the trimmed form text back under the same ID, and deleting removes
 * that ID. Both actions then answer with script that sets window.returnValue to 'true' and closes
 * the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public class Aspx_SetHelp_BasicParameterSet__ContractSet : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
{

    protected System.Web.UI.HtmlControls.HtmlHead Head1;

    protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;

    protected System.Web.UI.HtmlControls.HtmlInputText ContractTitle;

    protected System.Web.UI.HtmlControls.HtmlTextArea ContractMemo;

    protected System.Web.UI.HtmlControls.HtmlButton ADDNew;

    protected System.Web.UI.HtmlControls.HtmlButton Button1;

    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Exposes the request's profile as DefaultProfile; the cast throws InvalidCastException if the
    /// context holds any other profile type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Response.Expires = 0;
        _FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.BasicParameterSet__Contract;

        // Only a missing ContractID is caught here; a value that is present but not numeric passes
        // this check and makes Convert.ToInt32 throw further down.
        if (Request.QueryString["ContractID"] == null)
        {
            VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
        }

        this.Control_PageTitle._SetPageTitle = new string[] { "设置帮助", "基本信息设置", "软件开关设置", "修改合同信息" };
        // This runs on postbacks too, so the stored values are written back into the controls
        // before any click handler runs.
        _DefaultSet();
    }

    private void _DefaultSet()
    {
        int iContractID = Convert.ToInt32(Request.QueryString["ContractID"]);
        string sContractTitle, sContractMemo;

        VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
        cSetHelp._BasicParameterSet__Contract_GetAInfo(iContractID, out sContractTitle, out sContractMemo);

        ContractTitle.Value = sContractTitle;
        ContractMemo.Value = sContractMemo;
    }

    protected void ADDNew_ServerClick(object sender, EventArgs e)
    {
        int iContractID = Convert.ToInt32(Request.QueryString["ContractID"]);
        // Reads the raw posted field rather than ContractTitle.Value, because _DefaultSet has
        // already overwritten the control with the stored title on this same request.
        string sContractTitle = this.Request.Form["ContractTitle"].ToString().Trim();
        string sContractMemo = this.Request.Form["ContractMemo"].ToString().Trim();

        VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
        cSetHelp._BasicParameterSet__Contract_Save(iContractID, sContractTitle, sContractMemo);

        base.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
    }

    protected void Button1_ServerClick(object sender, EventArgs e)
    {
        int iContractID = Convert.ToInt32(Request.QueryString["ContractID"]);

        VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
        cSetHelp._BasicParameterSet__Contract_Del(iContractID);

        base.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
    }
}
