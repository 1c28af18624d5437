/*
 * Shows a stock profit-and-loss request and lets a reviewer decide it. The bill id comes from the
 * query string. _BeginRun loads the applicant, remark, line items and any stored decision. When a
 * decision already exists, the approval controls are hidden and the result is rendered in their
 * place. Submit_ServerClick saves the yes-or-no choice and remark, then closes the window.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VALVIDEX.Class;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Storeroom
{
    public class Storeroom_ProfitAndLoss_ExamineLook : _Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        #region 控件定义
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlTextArea Remark;
        protected HtmlTableCell ApplyOpEmployeeName;
        protected GridView GridView_List;
        protected HtmlGenericControl ExamineList;
        protected HtmlButton Submit;
        protected HtmlGenericControl ExamineButton;
        protected HtmlForm Form1;
        #endregion

        #region 属性定义
        #region Profile
        /// <summary>
        /// Typed view of Context.Profile that hides the base member; the cast throws
        /// InvalidCastException if the profile is of another class.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
        #endregion

        #region 应用程序
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }


        #endregion
        #endregion

        #region 页面执行
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            this._FunctionID = FunctionIndex.Storeroom_ProfitAndLoss_Examine;
            if (Request.QueryString["ProfitAndLossBillID"] == null)
            {
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }

            this.Control_PageTitle._SetPageTitle =
                new string[] { "库存管理","库存损益申请查看审批" };
            this._BeginRun();
        }
        /// <summary>
        /// 开始执行
        /// </summary>
        private void _BeginRun()
        {
            int iProfitAndLossBillID = Convert.ToInt32(Request.QueryString["ProfitAndLossBillID"]);
            string sApplyOpEmployeeName = "", sRemark = "", sExamineOpEmployeeName = "", sExamineInfo = "";
            int iExamineInfo=0;
            DateTime examineTime=new DateTime();
            _Storeroom Storeroom = new _Storeroom();
            DataTable dt = Storeroom._ProfitAndLoss_ExamineLook(iProfitAndLossBillID,
                ref sApplyOpEmployeeName, ref sRemark, ref iExamineInfo, ref sExamineOpEmployeeName,
                ref sExamineInfo, ref examineTime);
            this.ApplyOpEmployeeName.InnerHtml = Server.HtmlEncode(sApplyOpEmployeeName);
            // Remark is a textarea, so the encoded text becomes the box's initial content.
            this.Remark.InnerHtml = Server.HtmlEncode(sRemark);
            this.GridView_List.DataSource = dt;
            this._GridViewStyle(GridView_List);
            this.GridView_List.DataBind();
            //判断审批状态是否已经审批
            if (iExamineInfo != -1)
            {
                // A value of -1 marks an undecided bill. Any other value hides ExamineButton and
                // fills ExamineList from _ExamineResult with the stored decision, reviewer, note
                // and time.
                ExamineButton.Visible = false;
                ExamineList.InnerHtml = this._ExamineResult(iExamineInfo, sExamineInfo, sExamineOpEmployeeName, examineTime);
            }
        }
        protected void Submit_ServerClick(object sender, EventArgs e)
        {
            int iProfitAndLossBillID = Convert.ToInt32(Request.QueryString["ProfitAndLossBillID"]);
            // Any nonzero Examine value counts as approval; "0" or a missing field gives false,
            // since Convert.ToInt32 maps null to 0.
            bool bExamine = Convert.ToInt32(Request.Form["Examine"]) != 0;
            // ExamineRemark must be posted; calling ToString on a missing field throws
            // NullReferenceException.
            string sExamineRemark =Request.Form["ExamineRemark"].ToString().Trim();
            _Storeroom Storeroom = new _Storeroom();
            Storeroom._ProfitAndLoss_ExamineSave(iProfitAndLossBillID,bExamine,sExamineRemark);
            // Sets window.returnValue to 'true' before closing, so an opener that reads it can
            // refresh its list.
            this.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }

        #endregion
    }
}
