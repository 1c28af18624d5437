/*
 * Edits or deletes one storage position, named by the StoreroomPositionID query value, in a dialog
 * window. Every load, postbacks included, refills the name and remark boxes from storage. Save
 * sends the trimmed posted text back under that ID and delete removes it. Both actions then close
 * the window with returnValue 'true' for the opener.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace VALVIDEX.Aspx.SetHelp
{
    public partial class BasicParameterSet__Storeroom_ModifyPosition :VALVIDEX.PublicClass._Public_Page
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            _FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.BasicParameterSet__Storeroom;

            // A missing ID is answered with an error text. An ID that is present but not numeric
            // reaches Convert.ToInt32 in _BeginRun and throws FormatException.
            if (Request.QueryString["StoreroomPositionID"] == null)
            {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }

            this.Control_PageTitle._SetPageTitle = new string[] { "设置帮助", "存放位置设置" };
            _BeginRun();
        }

        private void _BeginRun()
        {
            int iStoreroomPositionID = Convert.ToInt32(Request.QueryString["StoreroomPositionID"]);
            string sPositionName, sRemark;

            VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
            cSetHelp._BasicParameterSet__Storeroom_GetPositionInfo(iStoreroomPositionID, out sPositionName, out sRemark);

            PositionName.Value = sPositionName;
            Remark.Value = sRemark;
        }

        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            int iStoreroomPositionID = Convert.ToInt32(Request.QueryString["StoreroomPositionID"]);
            // The posted fields are read directly because _BeginRun, run earlier in this request,
            // has already reset PositionName.Value and Remark.Value to the stored values.
            string sPositionName = Request.Form["PositionName"].Trim();
            string sRemark = Request.Form["Remark"].Trim();

            VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
            cSetHelp._BasicParameterSet__Storeroom_ModifyPositionInfo(iStoreroomPositionID, sPositionName, sRemark);

            base.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }

        protected void DelInfo_ServerClick(object sender, EventArgs e)
        {
            // Delete needs only the ID; the contents of the boxes are ignored.
            int iStoreroomPositionID = Convert.ToInt32(Request.QueryString["StoreroomPositionID"]);

            VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
            cSetHelp._BasicParameterSet__Storeroom_DelPositionInfo(iStoreroomPositionID);

            base.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
