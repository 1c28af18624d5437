/*
 * Shows one stock record, chosen by the StoreroomID query value, and saves changes to its
 * position, depositary and advice price. _ListInfo_ModifyLook returns the record's fields through
 * out parameters, and the table it returns fills the position list. The purchase price is masked
 * unless _FunctionForBuyPrice allows it. ModifyInfo_ServerClick passes the posted values to
 * _ListInfo_ModifySave, then sets window.returnValue to 'true' and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VALVIDEX;

namespace VALVIDEX.Aspx.Storeroom
{
    public partial class Storeroom_ListInfo_Modify : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            this._FunctionID = PublicClass._Public_Page.FunctionIndex.StoreroomInfo_Edit;
            Control_PageTitle._SetPageTitle = new string[] { "库存管理", "库存信息修改" };

            // Only the presence of StoreroomID is tested; a non-numeric value makes
            // Convert.ToInt32 in _BeginRun throw.
            if (Request.QueryString["StoreroomID"] == null)
            {
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }
            // Runs on every request, postbacks included, so the display and position list are
            // refilled before ModifyInfo_ServerClick runs.
            this._BeginRun();
        }
        private void _BeginRun()
        {
            int nStoreroomID = Convert.ToInt32(Request.QueryString["StoreroomID"]);

            string strModelName;
            string strBatchName;
            string strManufacturerName;
            string strEnvelopName;
            string strInStoreroomEmployeeName;
            string strDepositary;
            string strMoneyTypeName;
            string strInStoreroomInfo;
            DateTime dtInStoreroomTime;
            double dBuyPrice;
            double dAdvicePrice;

            VALVIDEX.Class._Storeroom objExport = new VALVIDEX.Class._Storeroom();
            DataTable dtPosition = objExport._ListInfo_ModifyLook(nStoreroomID,
                out strModelName, out strBatchName, out strManufacturerName, out strEnvelopName, out strInStoreroomEmployeeName,
                out strDepositary, out strMoneyTypeName, out strInStoreroomInfo, out dtInStoreroomTime, out dBuyPrice, out dAdvicePrice);

            ModelName.InnerHtml = Server.HtmlEncode(strModelName);
            BatchName.InnerHtml = Server.HtmlEncode(strBatchName);
            InStoreroomTime.InnerHtml = dtInStoreroomTime.ToString("yyyy-MM-dd HH:mm:ss");
            ManufacturerName.InnerHtml = Server.HtmlEncode(strManufacturerName);
            EnvelopName.InnerHtml = Server.HtmlEncode(strEnvelopName);
            InStoreroomInfo.InnerHtml = Server.HtmlEncode(strInStoreroomInfo) + "&nbsp;";
            // The format groups thousands and always shows four decimals, so 1234.5 becomes
            // "1,234.5000" and 0 becomes "0.0000"; the currency name follows.
            BuyPrice.InnerHtml = dBuyPrice.ToString("###,###,###,###,##0.0000") + " " + Server.HtmlEncode(strMoneyTypeName);
            MoneyTypeName.InnerHtml = Server.HtmlEncode(strMoneyTypeName);
            InStoreroomEmployeeName.InnerHtml = Server.HtmlEncode(strInStoreroomEmployeeName);
            Depositary.Value = strDepositary;
            AdvicePrice.Value = dAdvicePrice.ToString("###,###,###,###,##0.0000");

            DropDownList_Positon.DataSource = dtPosition;
            DropDownList_Positon.DataTextField = "PositionName";
            DropDownList_Positon.DataValueField = "StoreroomPositionID";
            DropDownList_Positon.DataBind();
            DropDownList_Positon.Attributes["style"] = "width:100%";

            // This runs after the price is filled, so a false result replaces it with "-".
            if (!this._FunctionForBuyPrice())
            {
                BuyPrice.InnerHtml = "-";
            }
        }
        protected void ModifyInfo_ServerClick(object sender, EventArgs e)
        {
            int nStoreroomID = Convert.ToInt32(Request.QueryString["StoreroomID"]);
            int nPositionID = Convert.ToInt32(Request.Form["DropDownList_Positon"]);
            string _Depositary = Request.Form["Depositary"].ToString().Trim();
            // A missing field gives 0; text that does not parse as a number throws.
            double dAdvicePrice = Convert.ToDouble(Request.Form["AdvicePrice"]);
            // A browser posts a checkbox only when it is checked, so absence means false.
            bool blSelectNextInfo = Request.Form["SelectAame"] == null ? false : true;

            VALVIDEX.Class._Storeroom objExport = new VALVIDEX.Class._Storeroom();
            objExport._ListInfo_ModifySave(nStoreroomID, nPositionID, _Depositary, dAdvicePrice, blSelectNextInfo);

            base.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
