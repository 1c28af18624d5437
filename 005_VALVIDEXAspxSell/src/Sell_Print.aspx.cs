/*
 * Builds a printable sales bill for the SellBillID in the query string. _BeginRun loads the bill
 * header and both parties' details through the out parameters of _Sell._Sell_PrintGetInfo and
 * writes them into the page controls. It passes the returned item rows to _GetModels, which
 * renders the goods table as an HTML string with line amounts and the grand total, both in figures
 * and through _ReplaceChinaMoney. A zero-size OBJECT element is registered as startup script on
 * each request.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.PublicClass;
using System.Text;
using VALVIDEX.Class;
namespace VALVIDEX.Aspx.Sell
{
    public partial class Sell_Print : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.Sell_SellList;
            Response.Expires = 0;
            // A missing SellBillID is answered with an error message through ResponseWriteEnd,
            // while one that is present but not numeric makes Convert.ToInt32 in _BeginRun throw.
            if (Request.QueryString["SellBillID"] == null)
            {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }

            _BeginRun();
        }
        private void _BeginRun()
        {
            // The element is registered under the key "PrintObj", so registering it again in the
            // same request adds it only once.
            ClientScript.RegisterStartupScript(GetType(), "PrintObj", "<OBJECT  id=WebBrowser  classid=CLSID:8856F961-340A-11D0-A96B-00C04FD705A2  height=0  width=0 VIEWASTEXT></OBJECT>");
            int nSellBillID = Convert.ToInt32(Request.QueryString["SellBillID"]);

            DateTime dtToDate;
            string strCrmCompanyName, strCrmTel, strCrmFax, strCrmBank, strCrmBankNumber, strCrmTaxNumber, strCrmAddress, strCrmZipCode, strCrmOther1, strCrmOther2;
            string strFilialeTel, strFilialeFax, strFilialeBank, strFilialeBankNumber, strFilialeTaxNumber, strFilialeAddress, strFilialeZipCode, strFilialeOther;
            string strMoneyTypeName, strContract, strBillCode;

            VALVIDEX.Class._Sell Sell = new _Sell();

            // All out values come from this one call; the returned DataTable holds the item rows,
            // and _GetModels reads its ModelName, ManuFacturername, Number, Price and Remark
            // columns.
            DataTable dtData = Sell._Sell_PrintGetInfo(nSellBillID,
                                                        out dtToDate,
                                                        out strMoneyTypeName,
                                                        out strCrmCompanyName, out strCrmAddress, out strCrmTel, out strCrmFax, out strCrmBank, out strCrmBankNumber, out strCrmTaxNumber, out strCrmZipCode, out strCrmOther1, out strCrmOther2,
                                                        out strFilialeAddress, out strFilialeTel, out strFilialeFax, out strFilialeBank, out strFilialeBankNumber, out strFilialeTaxNumber, out strFilialeZipCode, out strFilialeOther,
                                                        out strContract, out strBillCode);
            BillXF.Text = strCrmCompanyName;
            // The seller name is _Register_CompanyName followed by strNowFilialeName, and it is
            // used both here and in FilialeCompanyName.
            BillGF.Text = Public_Function._Register_CompanyName + Public_Function.strNowFilialeName;
            BillCode.Text = strBillCode;
            CreateTime.Text = dtToDate.ToString("yyyy-MM-dd");
            // Customer and branch fields set through InnerHtml go through Server.HtmlEncode, so
            // stored text is shown literally.
            CrmCompanyName.InnerHtml = Server.HtmlEncode(strCrmCompanyName);
            FilialeCompanyName.InnerHtml = Server.HtmlEncode(Public_Function._Register_CompanyName + Public_Function.strNowFilialeName);

            CrmAddress.InnerHtml = Server.HtmlEncode(strCrmAddress);
            FilialeAddress.InnerHtml = Server.HtmlEncode(strFilialeAddress);
            CrmTel.InnerHtml = Server.HtmlEncode(strCrmTel);
            FilialeTel.InnerHtml = Server.HtmlEncode(strFilialeTel);
            CrmFax.InnerHtml = Server.HtmlEncode(strCrmFax);
            FilialeFax.InnerHtml = Server.HtmlEncode(strFilialeFax);
            CrmBank.InnerHtml = Server.HtmlEncode(strCrmBank);
            FilialeBank.InnerHtml = Server.HtmlEncode(strFilialeBank);
            CrmBankNumber.InnerHtml = Server.HtmlEncode(strCrmBankNumber);
            FilialeBankNumber.InnerHtml = Server.HtmlEncode(strFilialeBankNumber);
            CrmTaxNumber.InnerHtml = Server.HtmlEncode(strCrmTaxNumber);
            FilialeTaxNumber.InnerHtml = Server.HtmlEncode(strFilialeTaxNumber);
            CrmZipCode.InnerHtml = Server.HtmlEncode(strCrmZipCode);
            FilialeZipCode.InnerHtml = Server.HtmlEncode(strFilialeZipCode);
            Models.Text = _GetModels(dtData, strMoneyTypeName);
            // Encoding comes first so that the <br> and &nbsp; added afterwards stay markup;
            // reversing the order would print them as text. Newlines become line breaks and each
            // space becomes a non-breaking space, which keeps the contract text's layout.
            Contract.InnerHtml = Server.HtmlEncode(strContract).Replace("\n", "<br>").Replace(" ", "&nbsp;");
        }
        /// <summary>
        /// Returns a bordered table with a header row, one row per item and two total rows; for an
        /// empty table only the header and totals of 0.00 appear.
        /// </summary>
        private string _GetModels(DataTable dtDATA, string strMoneyTypeName)
        {
            string strStyleBorder_Right = "border-right:'#000000 1px solid';";
            string strStyleBorder_Bottom = "border-bottom:'#000000 1px solid';";
            // Running grand total, increased once per item by price times quantity.
            double dMoney = 0;

            StringBuilder _Build = new StringBuilder();
            _Build.Append("<table cellpadding=\"3\" cellspacing=\"0\" width=\"100%\" style=\"font-size:14px;border-top:'#000000 1px solid';border-left:'#000000 1px solid';\" >");
            _Build.Append("<tr align=\"center\">");
            _Build.Append("<td style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">&nbsp;</td>");
            _Build.Append("<td width=\"24%\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">规格型号</td>");
            _Build.Append("<td width=\"9%\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">品牌</td>");
            _Build.Append("<td width=\"14%\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">数量</td>");
            _Build.Append("<td width=\"13%\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">单价</td>");
            _Build.Append("<td width=\"17%\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">金额</td>");
            _Build.Append("<td width=\"17%\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">备注</td>");
            _Build.Append("</tr>");
            // The loop has no increment clause: i is advanced by ++i inside the row-number cell,
            // after all values for row i have been read, which also makes the printed numbers
            // start at 1. Moving the reads below that cell would shift every row by one.
            for (int i = 0; i < dtDATA.Rows.Count; )
            {
                string strModelName = Server.HtmlEncode(dtDATA.Rows[i]["ModelName"].ToString());
                string strManuFacturername = Server.HtmlEncode(dtDATA.Rows[i]["ManuFacturername"].ToString());
                // Number and Price must convert, so a DBNull in either makes Convert throw.
                int nNumber = Convert.ToInt32(dtDATA.Rows[i]["Number"]);
                double dPrice = Convert.ToDouble(dtDATA.Rows[i]["Price"]);
                // The trailing &nbsp; keeps the cell non-empty when Remark is blank.
                string strRemark = Server.HtmlEncode(dtDATA.Rows[i]["Remark"].ToString()) + "&nbsp;";

                _Build.Append("<tr>");
                _Build.Append("<td align=\"center\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">" + (++i) + "</nobr></td>");
                _Build.Append("<td style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\"><nobr>" + strModelName + "</nobr></td>");
                _Build.Append("<td style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\"><nobr>" + strManuFacturername + "</nobr></td>");
                _Build.Append("<td style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\"><nobr>" + nNumber + "</nobr></td>");
                // Prices and line amounts use four decimals with thousands separators; for
                // example, Number 3 and Price 1234.5 give 1,234.5000 and 3,703.5000.
                _Build.Append("<td style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\" align=\"right\"><nobr>" + dPrice.ToString("###,###,###,###,##0.0000") + "</nobr></td>");
                _Build.Append("<td style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\" align=\"right\"><nobr>" + (nNumber * dPrice).ToString("###,###,###,###,##0.0000") + "</nobr></td>");
                _Build.Append("<td style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\"><nobr>" + strRemark + "</nobr></td>");
                _Build.Append("</tr>");

                dMoney += dPrice * nNumber;
            }
            _Build.Append("<tr>");
            _Build.Append("<td align=\"center\" colspan=\"2\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">" + Server.HtmlEncode(strMoneyTypeName) + "金额合计(小写)</td>");
            // The total uses two decimals, so a single line of 3,703.5000 totals as 3,703.50.
            _Build.Append("<td colspan=\"5\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">" + dMoney.ToString("###,###,###,###,##0.00") + " (" + Server.HtmlEncode(strMoneyTypeName) + ")</td>");
            _Build.Append("</tr>");
            _Build.Append("<tr>");
            _Build.Append("<td align=\"center\" colspan=\"2\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">" + Server.HtmlEncode(strMoneyTypeName) + "金额合计(大写)</td>");
            // _ReplaceChinaMoney receives the same double total and its result is inserted as
            // returned, while the currency name is encoded.
            _Build.Append("<td colspan=\"5\" style=\"" + strStyleBorder_Right + strStyleBorder_Bottom + "\">" + _ReplaceChinaMoney(dMoney) + " (" + Server.HtmlEncode(strMoneyTypeName) + ")</td>");
            _Build.Append("</tr>");
            _Build.Append("</table>");
            return _Build.ToString();
        }
    }
}
