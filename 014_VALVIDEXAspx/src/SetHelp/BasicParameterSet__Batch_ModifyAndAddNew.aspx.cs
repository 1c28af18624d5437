/*
 * Serves one dialog for adding, modifying or deleting a batch record, keyed by the BatchID query
 * value, where -1 means a new record. The first load decides which buttons stay visible and fills
 * the fields for an existing batch. Each button then routes through _SetBatchInfo with its own
 * operation code, and the dialog closes with returnValue 'true'.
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
    public partial class BasicParameterSet__Batch_ModifyAndAddNew :VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            _FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.BasicParameterSet__Batch;

            if (Request.QueryString["BatchID"] == null)
            {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }

            this.Control_PageTitle._SetPageTitle = new string[] { "参数信息管理", "修改删除增加批号信息" };

            // Loading only on the first request keeps the user's edits in the boxes across
            // postbacks.
            if (!IsPostBack)
            {
                _BeginRun();
            }
        }

        private void _BeginRun()
        {
            int iBatchID = Convert.ToInt32(Request.QueryString["BatchID"]);

            // Example: BatchID=-1 leaves the fields empty and shows only AddInfo; BatchID=7 loads
            // record 7 and shows ModifyInfo and DelInfo.
            if (iBatchID == -1)
            {
                ModifyInfo.Visible = false;
                DelInfo.Visible = false;
                return;
            }

            string sBatchName, sBatchMemo;

            VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
            cSetHelp._BasicParameterSet__Batch_GetAInfo(iBatchID, out sBatchName, out sBatchMemo);

            BatchName.Value = sBatchName;
            BatchRemark.Value = sBatchMemo;

            AddInfo.Visible = false;
        }

        protected void AddInfo_ServerClick(object sender, EventArgs e)
        {
            _SetBatchInfo(2);
        }

        protected void ModifyInfo_ServerClick(object sender, EventArgs e)
        {
            _SetBatchInfo(1);
        }

        protected void DelInfo_ServerClick(object sender, EventArgs e)
        {
            _SetBatchInfo(3);
        }

        /// <summary>
        /// nSetTypeID is 2 from AddInfo, 1 from ModifyInfo and 3 from DelInfo. The ID, name and
        /// remark are always sent, so a delete still posts the box contents and an add sends -1 as
        /// the ID.
        /// </summary>
        private void _SetBatchInfo(int nSetTypeID)
        {
            int iBatchID = Convert.ToInt32(Request.QueryString["BatchID"]);
            string sBatchName = Request.Form["BatchName"].ToString();
            string sBatchRemark = Request.Form["BatchRemark"].ToString();

            VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
            cSetHelp._BasicParameterSet__Batch_SetInfo(nSetTypeID, iBatchID, sBatchName, sBatchRemark);

            base.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
