/*
 * Shows one stock record in detail. Page_Load requires StoreroomID in the query string. _BegunRun
 * passes it to _ListInfo_Look, which fills the header values through ref parameters and returns a
 * table that is bound to DataGrid_InOutInfo. Each header value goes to its own cell, with text
 * encoded and numbers formatted. The buy price is then masked for users who fail
 * _FunctionForBuyPrice.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VALVIDEX.Class;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Storeroom
{
    public class Storeroom_ListInfo_Look : _Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        #region 控件定义
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlTableCell ModelName;
        protected HtmlTableCell BatchName;
        protected HtmlTableCell InStoreroomTime;
        protected HtmlTableCell ManufacturerName;
        protected HtmlTableCell EnvelopName;
        protected HtmlTableCell InStoreroomEmployeeName;
        protected HtmlTableCell InStoreroomType;
        protected HtmlTableCell BuyEmployeeName;
        protected HtmlTableCell ExamineOpEmployeeName;
        protected HtmlTableCell Number;
        protected HtmlTableCell NowNumber;
        protected HtmlTableCell LockNumber;
        protected HtmlTableCell HouseRoomName;
        protected HtmlTableCell PositionName;
        protected HtmlTableCell Depositary;
        protected HtmlTableCell BuyPrice;
        protected HtmlTableCell AdvicePrice;
        protected HtmlTableCell MoneyTypeName;
        protected HtmlTableCell InStoreroomInfo;
        protected GridView DataGrid_InOutInfo;
        protected HtmlForm Form1;
        protected HtmlGenericControl MoveWareInfo;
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
            this._FunctionID = FunctionIndex.Storeroom_ListInfo;
            this.Control_PageTitle._SetPageTitle =
                new string[] { "库存管理", "查看库存信息", "查看库存详细信息" };
            if (Request.QueryString["StoreroomID"] == null)
            {
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }
            this._BegunRun();
        }
        /// <summary>
        /// 开始执行
        /// </summary>
        private void _BegunRun()
        {
            // Convert.ToInt32 throws FormatException when the query value is not a number.
            int iStoreroomID = Convert.ToInt32(Request.QueryString["StoreroomID"]);
            string sModelName = "", sBatchName = "", sManufacturerName = "", sEnvelopName = "",
                sInStoreroomEmployeeName = "", sInStoreroomType = "", sBuyEmployeeName = "",
                sExamineOpEmployeeName = "", sHouseRoomName = "", sPositionName = "",
                sDepositary = "", sMoneyTypeName = "", sInStoreroomInfo = "";
            // The ref locals start at defaults; if _ListInfo_Look leaves the time unset, the cell
            // shows DateTime.MinValue as 0001-01-01 00:00:00.
            DateTime dtInStoreroomTime = new DateTime();
            int iNumber=0,iNowNumber=0,iLockNumber=0;
            double dBuyPrice=0,dAdvicePrice=0;
            _Storeroom Storeroom = new _Storeroom();
            DataTable dt = Storeroom._ListInfo_Look(iStoreroomID,
                ref sModelName, ref sBatchName, ref sManufacturerName, ref sEnvelopName,
                ref sInStoreroomEmployeeName, ref sInStoreroomType, ref sBuyEmployeeName,
                ref sExamineOpEmployeeName, ref sHouseRoomName, ref sPositionName,
                ref sDepositary, ref sMoneyTypeName, ref sInStoreroomInfo, ref dtInStoreroomTime,
                ref iNumber, ref iNowNumber,ref iLockNumber, ref dBuyPrice, ref dAdvicePrice);
            this.DataGrid_InOutInfo.DataSource = dt;
            // Styled with the grid argument only, unlike the list pages, which also pass 20.
            this._GridViewStyle(DataGrid_InOutInfo);
            this.DataGrid_InOutInfo.DataBind();
            // Every text value is HTML-encoded before it goes into InnerHtml, while integers and
            // formatted prices are written as they are.
            this.ModelName.InnerHtml = Server.HtmlEncode(sModelName);
            this.BatchName.InnerHtml = Server.HtmlEncode(sBatchName);
            this.InStoreroomTime.InnerHtml = dtInStoreroomTime.ToString("yyyy-MM-dd HH:mm:ss");
            this.ManufacturerName.InnerHtml=Server.HtmlEncode(sManufacturerName);
            this.EnvelopName.InnerHtml=Server.HtmlEncode(sEnvelopName);
            this.InStoreroomEmployeeName.InnerHtml = Server.HtmlEncode(sInStoreroomEmployeeName);
            this.InStoreroomType.InnerHtml = Server.HtmlEncode(sInStoreroomType);
            this.BuyEmployeeName.InnerHtml=Server.HtmlEncode(sBuyEmployeeName);
            this.ExamineOpEmployeeName.InnerHtml=Server.HtmlEncode(sExamineOpEmployeeName);
            // Total, current and locked counts are shown as plain integers with no grouping.
            this.Number.InnerHtml = iNumber.ToString();
            this.NowNumber.InnerHtml = iNowNumber.ToString();
            this.LockNumber.InnerHtml = iLockNumber.ToString();
            this.HouseRoomName.InnerHtml=Server.HtmlEncode(sHouseRoomName);
            this.PositionName.InnerHtml=Server.HtmlEncode(sPositionName);
            // A trailing non-breaking space keeps the cell from collapsing when the value is
            // blank; InStoreroomInfo does the same.
            this.Depositary.InnerHtml = Server.HtmlEncode(sDepositary) + "&nbsp;";
            // Both prices use the four-decimal grouped format with the same money type name: 12.3
            // becomes "12.3000" followed by a space and the name.
            this.BuyPrice.InnerHtml=dBuyPrice.ToString("###,###,###,###,##0.0000")+" "+Server.HtmlEncode(sMoneyTypeName);
            this.AdvicePrice.InnerHtml=dAdvicePrice.ToString("###,###,###,###,##0.0000")+" "+Server.HtmlEncode(sMoneyTypeName);
            this.MoneyTypeName.InnerHtml = Server.HtmlEncode(sMoneyTypeName);
            this.InStoreroomInfo.InnerHtml = Server.HtmlEncode(sInStoreroomInfo) + "&nbsp;";
            // The buy price is written first and then replaced by "-" when _FunctionForBuyPrice
            // returns false; the advice price stays visible either way.
            if (!this._FunctionForBuyPrice())
            {
                this.BuyPrice.InnerHtml = "-";
            }
        }


        #endregion       
    }
}
