/*
 * Shows one purchase return, named by BuyBackBillID, so it can be approved, and records the
 * decision. _BeginRun loads the item rows and header values through _Buy_BuyReturn_ExamineALook.
 * If the return has already been examined, it hides the button and shows the stored result.
 * Submit_ServerClick saves the decision. Only when _Buy_BuyReturn_ExamineSave returns true does it
 * run _Buy_BuyReturn_Flow for the same bill, and then it closes the dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.Ascx;
using VALVIDEX.Class;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Buy
{
    public partial class Buy_Return_ExamineLook : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex._采购退货审批;

            Response.Expires = 0;

            // A missing ID is answered with an error message through
            // Public_Function.ResponseWriteEnd.
            if (Request.QueryString["BuyBackBillID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }


            Control_PageTitle._SetPageTitle = new string[] { "采购管理", "审批采购申请" };
            _BeginRun();
        }

        private void _BeginRun()
        {
            int iID = Convert.ToInt32(Request.QueryString["BuyBackBillID"]);

            string sOpEmployeeName;
            string sCompanyName;
            string sCrmLinkmanName;
            string sRemark;
            int nExamine;
            string strExamineRemark;
            string sExamineEmployeeName;
            DateTime datetime;


            _Buy myClass = new _Buy();
            DataTable myDataTable = myClass._Buy_BuyReturn_ExamineALook(iID, out sOpEmployeeName, out sCompanyName, out sCrmLinkmanName,
          out sRemark, out nExamine, out strExamineRemark, out sExamineEmployeeName, out datetime);


            // Employee, company and contact names are HTML-encoded before going into the labels.
            OpEmployeeName.InnerHtml = HttpUtility.HtmlEncode(sOpEmployeeName);
            CompanyName.InnerHtml = HttpUtility.HtmlEncode(sCompanyName);
            LinkManName.InnerHtml = HttpUtility.HtmlEncode(sCrmLinkmanName);
            Remark.Value = sRemark;

            GridView_List.DataSource = myDataTable;
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();


            // -1 means not examined yet. Any other value hides the button and renders the earlier
            // decision through _ExamineResult.
            if (nExamine != -1)
            {
                ExamineButton.Visible = false;
                ExamineList.InnerHtml = _ExamineResult(nExamine, strExamineRemark, sExamineEmployeeName, datetime);
            }
        }

        protected void Submit_ServerClick(object sender, EventArgs e)
        {
            int iID = Convert.ToInt32(Request.QueryString["BuyBackBillID"]);


            // Any nonzero posted "Examine" value is approval, and 0 is rejection. The remark is
            // trimmed before saving.
            bool bExamine = (Convert.ToInt32(Request.Form["Examine"]) == 0) ? false : true;
            string ExamineRemark = Request.Form["ExamineRemark"].ToString().Trim();


            _Buy myClass = new _Buy();
            bool bExamineResult = myClass._Buy_BuyReturn_ExamineSave(iID, bExamine, ExamineRemark);

            // The flow step runs only after a successful save. If the save returns false, the flow
            // step is skipped, but the dialog still closes with returnValue 'true'.
            if (bExamineResult)
            {
                myClass._Buy_BuyReturn_Flow(iID);
            }

            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
