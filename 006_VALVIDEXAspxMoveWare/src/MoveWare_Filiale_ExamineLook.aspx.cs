/*
 * Shows one branch-company move request, picked by the MoveWareApplyFilialeID query value, and
 * records this side's decision on it. On every load, _BeginRun reads the request's header fields
 * through ref parameters of _Filiale_ExamineLook and HTML-encodes the text. It then binds the item
 * rows and the fee-type list and fills two panels: the other party's status, and this party's own
 * form or result. bThisExamine tells which side the viewer is on, and that decides which status
 * code and which fields feed each panel. Submit_ServerClick sends the decision and an optional
 * extra fee to _Filiale_ExamineSave.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VALVIDEX;

namespace VALVIDEX.Aspx.MoveWare
{
    public class MoveWare_Filiale_ExamineLook : PublicClass._Public_Page
    {
        protected HtmlTextArea ThisExamine;
        protected HtmlTableCell ThisButtonTD1;
        protected HtmlTableCell MyExamineTD;
        protected HtmlButton ThisButton;
        protected HtmlInputText OtherMoney;
        protected HtmlTableCell ToButtonTD2;
        protected HtmlTableCell ToExamineTD;
        protected HtmlButton ToButton;
        protected HtmlTextArea ToExamineRemark;
        protected DropDownList DropDownList1;
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlTableCell OpEmployeeName;
        protected HtmlTableCell OpTime;
        protected HtmlTableCell ThisFilialeName;
        protected HtmlTableCell ToFilialeName;
        protected HtmlTableCell Remark;
        protected GridView GridView_List;
        protected HtmlGenericControl TheOtherMoveWareTitle;
        protected HtmlGenericControl TheOtherMoveWareInfo;
        protected HtmlGenericControl MoveWareTitle;
        protected DropDownList MoneyType;
        /// <summary>
        /// Extra-fee entry table, made visible only when bThisExamine is false.
        /// </summary>
        protected HtmlTable MoveWareMoneyRemark;
        protected HtmlGenericControl MoveWareInfo;
        protected HtmlButton Submit;
        /// <summary>
        /// Holds the decision controls and is hidden when a decision already settles the request
        /// for this viewer; see the two status blocks in _BeginRun.
        /// </summary>
        protected HtmlGenericControl ButtonEvent;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.MoveWare_Filiale_Examine;
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] { "调货管理", "审批调货申请" };
            // Guard for a missing id. _BeginRun and Submit_ServerClick both read this same query
            // value, and Convert.ToInt32 turns a null string into 0.
            if (Request.QueryString["MoveWareApplyFilialeID"] == null)
            {
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }

            _BeginRun();
        }

        private void _BeginRun()
        {
            DateTime dt = new DateTime(), ThisDateTime = new DateTime(), OtherDateTime = new DateTime();
            string strEmployeeName = null, strThisFilialeName = null, strToFilialeName = null, strRemark = null, strMoneyRemark = null,
                strMoveWareRemark = null, strThisRemark = null, strToRemark = null, strThisEmployeeName = null, strToEmployeeName = null;
            bool bThisExamine = false;
            double Money = 0;
            int nThisStatusID = 0, nMoneyTypeID = 0, nToStatusID = 0;
            int nMoveWareApplyFilialeID = Convert.ToInt32(Request.QueryString["MoveWareApplyFilialeID"]);
            Class._Public_RequestPage _Class = new VALVIDEX.Class._Public_RequestPage();
            Class._MoveWare MoveWare = new VALVIDEX.Class._MoveWare();
            // Every header field comes back through ref parameters. Status codes are 1 for agreed,
            // 0 for refused and -1 for not yet examined, as the switch cases below show.
            DataTable dtMoveWare = MoveWare._Filiale_ExamineLook(nMoveWareApplyFilialeID,
            ref strEmployeeName,ref dt,ref strThisFilialeName,ref strToFilialeName,ref strRemark,
            ref bThisExamine,ref Money,ref nMoneyTypeID,ref strMoneyRemark,ref strMoveWareRemark,
            ref nToStatusID,ref strThisRemark,ref strToEmployeeName,ref ThisDateTime,ref nThisStatusID,
            ref strToRemark, ref strThisEmployeeName, ref OtherDateTime);
            // Each text value is HTML-encoded here because InnerHtml below writes its concatenated
            // string without escaping.
            strEmployeeName = HttpUtility.HtmlEncode(strEmployeeName);
            strThisFilialeName = HttpUtility.HtmlEncode(strThisFilialeName);
            strToFilialeName = HttpUtility.HtmlEncode(strToFilialeName);
            strRemark = HttpUtility.HtmlEncode(strRemark);
            strMoneyRemark = HttpUtility.HtmlEncode(strMoneyRemark);
            strMoveWareRemark = HttpUtility.HtmlEncode(strMoveWareRemark);
            strThisRemark = HttpUtility.HtmlEncode(strThisRemark);
            strToRemark = HttpUtility.HtmlEncode(strToRemark);
            strThisEmployeeName = HttpUtility.HtmlEncode(strThisEmployeeName);
            strToEmployeeName = HttpUtility.HtmlEncode(strToEmployeeName);
            MoneyType.DataSource = _Class._GetMoneyTypeList();
            MoneyType.DataTextField = "MoneyTypeName";
            MoneyType.DataValueField = "MoneyTypeID";
            MoneyType.DataBind();

            OpEmployeeName.InnerHtml = strEmployeeName;
            OpTime.InnerHtml = dt.ToString();
            ThisFilialeName.InnerHtml = strThisFilialeName;
            ToFilialeName.InnerHtml = strToFilialeName;
            // The trailing &nbsp; stops the cell rendering empty when the remark is null or blank.
            Remark.InnerHtml = strRemark + "&nbsp;";

            GridView_List.DataSource = dtMoveWare;
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();
            // When bThisExamine is true, the viewer acts as the requesting side. The other panel
            // then reports the supplying side's status nToStatusID, and the fee table stays
            // hidden.
            if (bThisExamine)
            {
                TheOtherMoveWareTitle.InnerHtml = "被调方的审批情况";
                MoveWareTitle.InnerHtml = "主调方审批申请";
                MoveWareMoneyRemark.Visible = false;
                // A status outside 1, 0 and -1 matches no case, so the panel keeps its authored
                // markup.
                switch (nToStatusID)
                {
                    case 1:
                        // In this branch, the supplying side's name, time and remark come from
                        // strToEmployeeName, ThisDateTime and strThisRemark, the same pairing the
                        // later else block uses. The pattern groups thousands and fixes four
                        // decimals, so 1234.5 shows as 1,234.5000 and 0 shows as 0.0000.
                        TheOtherMoveWareInfo.InnerHtml = "被调方公司 " + strToEmployeeName + " 已经于 "
                                + ThisDateTime.ToString() + " <font color=red>同意</font> 该调货申请.<br>该调货共需要其他费用为: "
                                + Money.ToString("###,###,###,###,##0.0000") + " " + strMoneyRemark + " 描述:"
                                + strMoveWareRemark + "<br>描述:" + strThisRemark;
                        break;
                    case 0:
                        TheOtherMoveWareInfo.InnerHtml = "被调方公司 " + strToEmployeeName + " 已经于 "
                                + ThisDateTime.ToString() + " <font color=#FF0000>拒绝</font> 该调货申请.<br>描述:"
                                + strThisRemark;
                        // A refusal by the other side ends the request, so this side's decision
                        // controls are hidden.
                        MoveWareInfo.InnerHtml = "因为被调公司拒绝，该调货已经被中止 ... ...";
                        ButtonEvent.Visible = false;
                        break;
                    case -1:
                        TheOtherMoveWareInfo.InnerHtml = "被调方公司还未审批当前申请 ... ...";
                        break;
                }

            }
            else
            {
                // Otherwise the viewer is the supplying side. The other panel reports
                // nThisStatusID using strThisEmployeeName, OtherDateTime and strToRemark, and the
                // fee table is shown.
                TheOtherMoveWareTitle.InnerHtml = "主调方的审批情况";
                MoveWareTitle.InnerHtml = "被调方审批申请";
                MoveWareMoneyRemark.Visible = true;
                switch (nThisStatusID)
                {
                    case 1:
                        TheOtherMoveWareInfo.InnerHtml = "主调方公司 " + strThisEmployeeName + " 已经于 "
                                + OtherDateTime.ToString() + " <font color=red>同意</font> 该调货申请.<br>描述:"
                                + strToRemark;
                        break;
                    case 0:
                        TheOtherMoveWareInfo.InnerHtml = "主调方公司 " + strThisEmployeeName + " 已经于 "
                                + OtherDateTime.ToString() + " <font color=#FF0000>拒绝</font> 该调货申请.<br>描述:"
                                + strToRemark;
                        MoveWareInfo.InnerHtml = "因为主调公司拒绝，该调货已经被中止 ... ...";
                        ButtonEvent.Visible = false;
                        break;
                    case -1:
                        TheOtherMoveWareInfo.InnerHtml = "主调方公司还未审批当前申请 ... ...";
                        break;
                }

            }
            // This block runs after the status switch. When this side has already decided, its
            // message replaces any abort text set in a case 0 above, and the buttons are hidden
            // either way.
            if (bThisExamine)
            {
                if (nThisStatusID != -1)
                {
                    // Any decided status other than 1 is rendered as refused.
                    string strStatus = nThisStatusID == 1 ? "<font color=red>同意</font>" : "<font color=red>拒绝</font>";
                    MoveWareInfo.InnerHtml = strThisEmployeeName + " 已经于 " + OtherDateTime.ToString()
                        + " " + strStatus + " 该调货申请.<br>描述:" + strToRemark;
                    ButtonEvent.Visible = false;
                }
            }
            else
            {
                if (nToStatusID != -1)
                {
                    string strStatus = nToStatusID == 1 ? "<font color=red>同意</font>" : "<font color=red>拒绝</font>";
                    MoveWareInfo.InnerHtml = strToEmployeeName + " 已经于 " + ThisDateTime.ToString()
                        + " " + strStatus + " 该调货申请.<br>";
                    // The fee line appears only when the supplying side agreed. For example,
                    // status 1 with Money 50 adds 50.0000 followed by the fee-type and fee
                    // remarks.
                    if (nToStatusID == 1)
                    {
                        MoveWareInfo.InnerHtml += "该调货共需要其他费用为: " + Money.ToString("###,###,###,###,##0.0000") + " " + strMoneyRemark + " 描述:" + strMoveWareRemark + "<br>";
                    }
                    MoveWareInfo.InnerHtml += "描述:" + strThisRemark;
                    ButtonEvent.Visible = false;
                }
                
            }
        }

        /// <summary>
        /// On a postback, Page_Load has already run _BeginRun and rebound the page before this
        /// handler saves the decision.
        /// </summary>
        protected void Submit_ServerClick(object sender, EventArgs e)
        {
            int nMoveWareApplyFilialeID = Convert.ToInt32(Request.QueryString["MoveWareApplyFilialeID"]);
            // Money and nMoneyTypeID keep -1 and bEmptyMoney stays true when no fee fields are
            // posted.
            double Money = -1;
            int nMoneyTypeID = -1;
            string strMoneyRemark = "";
            bool bEmptyMoney = true;
            // An Examine value of 0 means refuse, and any other integer, such as 1, means agree. A
            // missing field converts to 0.
            bool bExamine = Convert.ToInt32(Request.Form["Examine"]) == 0 ? false : true;
            string strExamineRemark = Request.Form["ExamineRemark"].ToString().Trim();

            // The fee is read only when all three fee fields are posted; a partial set is treated
            // as no fee.
            if (Request.Form["Money"] != null && Request.Form["MoneyType"] != null && Request.Form["MoneyRemark"] != null)
            {
                // A blank amount is parsed as 0, so an empty box is not an error. Text such as abc
                // fails TryParse and triggers the alert and history.back script.
                if (!double.TryParse(Request.Form["Money"].Trim() == "" ? "0" : Request.Form["Money"], out Money))
                {
                    ResponseWriteJavascriptEnd("alert('其他费用必须是数字！');history.back();");
                }
                nMoneyTypeID = Convert.ToInt32(Request.Form["MoneyType"]);
                strMoneyRemark = Request.Form["MoneyRemark"].ToString();
                bEmptyMoney = false;
            }
            VALVIDEX.Class._MoveWare _MoveWare = new VALVIDEX.Class._MoveWare();
            // bEmptyMoney tells _Filiale_ExamineSave whether the fee values came from the form or
            // are the -1 defaults.
            _MoveWare._Filiale_ExamineSave(nMoveWareApplyFilialeID,
                bEmptyMoney,Money,nMoneyTypeID,strMoneyRemark,bExamine,strExamineRemark);
            // Sets window.returnValue to 'true' for the page that opened this dialog, then closes
            // the window.
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
