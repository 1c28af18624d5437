using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Aspx_Storeroom_Storeroom_BatchInInfo_UpDateFile : VALVIDEX.PublicClass._Public_Page
{
    /// <summary>
    /// Passed by ref to each _Storeroom call, which overwrites it; each caller checks it right
    /// after its own call.
    /// </summary>
    private string strMessage;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Expires = 0;
        this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.BatchIn;
        Control_PageTitle._SetPageTitle = new string[] { "库存管理功能", "批量上传库存", "第二步操作" };

        // The lists are filled only on the first request; postbacks go through the event handlers,
        // which redraw the preview themselves.
        if (!IsPostBack)
        {
            this._BeginRun();
        }
    }
    private void _BeginRun()
    {
        // Needs the key set by the upload page; if it is absent, ToString on null throws.
        string ThisFilePathName = Session["ThisFilePathName"].ToString();
        VALVIDEX.Class._Storeroom objStoreroom = new VALVIDEX.Class._Storeroom();
        // The returned table has a TABLE_NAME column, used both as value and text of the table
        // drop-down.
        DataTable dtExcelTableName = objStoreroom._BatchInInfo_GetExcelTable(ref strMessage, ThisFilePathName);
        if (strMessage != "")
        {
            this.ResponseWriteJavascript("alert(\"" + Server.HtmlEncode(strMessage) + "\")");
            return;
        }
        Select_TableName.DataSource = dtExcelTableName;
        Select_TableName.DataValueField = "TABLE_NAME";
        Select_TableName.DataTextField = "TABLE_NAME";
        Select_TableName.DataBind();

        VALVIDEX.Class._Public_RequestPage objPage = new VALVIDEX.Class._Public_RequestPage();
        DataTable dtPositionAddress = objPage._GetStoreroomInfo();
        PositionAddress.DataSource = dtPositionAddress;
        PositionAddress.DataTextField = "RoomPosition";
        PositionAddress.DataValueField = "StoreroomPositionID";
        PositionAddress.DataBind();

        // Previews the first listed table, which matches the drop-down's initial selection;
        // Rows[0] requires the workbook to have at least one table.
        this._SetTableInfo(dtExcelTableName.Rows[0]["TABLE_NAME"].ToString().Trim());
    }

    /// <summary>
    /// 根据提供进来的表名的值，从EXCEL文件中获取所有的数据，并显示入网页中
    /// </summary>
    /// <param name="strTableName">在EXCEL文件中的表名</param>
    private void _SetTableInfo(string strTableName)
    {
        string ThisFilePathName = Session["ThisFilePathName"].ToString();
        VALVIDEX.Class._Storeroom objStoreroom = new VALVIDEX.Class._Storeroom();
        int nMaxRecordCount;
        // The preview reads with 5 here, while SaveInfo_ServerClick reads with -1. nMaxRecordCount
        // receives the record total printed in the footer row.
        DataTable dtUpFile = objStoreroom._BatchInInfo_GetUpFile(ref strMessage, ThisFilePathName, 5, strTableName, out nMaxRecordCount);
        if (strMessage != "")
        {
            this.ResponseWriteJavascript("alert(\"" + Server.HtmlEncode(strMessage) + "\")");
            return;
        }

        System.Text.StringBuilder strXlsString = new System.Text.StringBuilder();
        strXlsString.Append("<table cellspacing=\"0\" cellpadding=\"2\" rules=\"all\" bordercolorlight=\"#AAAAAA\" bordercolordark=\"#FFFFFF\" width=\"100%\" border=\"1\">");

        strXlsString.Append("<tr align=\"center\" style=\"color:#000000;background-color:#E2E5D7;height:23px;\">");
        int i;
        for (i = 0; i < dtUpFile.Columns.Count; i++)
        {
            strXlsString.Append("<th scope=\"col\">" + Server.HtmlEncode(dtUpFile.Columns[i].ColumnName) + "</th>");
        }
        strXlsString.Append("</tr>");

        // The second row holds one mapping drop-down per column. Width comes from integer
        // division, so 6 columns give 16% each.
        strXlsString.Append("<tr align=\"center\" style=\"color:#000000;background-color:#F1F7DD;height:35px;\">");
        int nCount = dtUpFile.Columns.Count;
        for (i = 0; i < nCount; i++)
        {
            // Drop-down ids are 1-based (Select_1, Select_2, …), and the column count goes to the
            // client-side SetInfo handler.
            strXlsString.Append("<td width=\"" + (100 / nCount) + "%\">" + _GetSelect(dtUpFile.Columns[i].ColumnName, nCount, i + 1) + "</td>");
        }
        strXlsString.Append("</tr>");

        int j;
        string strT;
        for (i = 0; i < dtUpFile.Rows.Count; i++)
        {
            // Odd-indexed rows are tinted and even ones white, so row 0 is white.
            strXlsString.Append("<tr style=\"color:#000000;background-color:#" + (i % 2 != 0 ? "EFF3F7" : "FFFFFF") + ";height:25px;\">");
            for (j = 0; j < dtUpFile.Columns.Count; j++)
            {
                strT = Server.HtmlEncode(dtUpFile.Rows[i][j].ToString());
                // An empty cell gets &nbsp; so that it still renders with a border.
                if (strT == "") { strT = "&nbsp;"; }
                strXlsString.Append("<td>" + strT + "</td>");
            }
            strXlsString.Append("</tr>");
        }
        strXlsString.Append("<tr style=\"color:#000000;background-color:#EEEEEE;height:25px;\">");
        // The footer spans the column count plus one.
        strXlsString.Append("<td colspan=\"" + (dtUpFile.Columns.Count + 1) + "\" align=\"center\" valign=\"bottom\">以上只列出了部分信息，用于选择字段。当前表“<font color=red>" + Server.HtmlEncode(strTableName) + "</font>” 共有<font color=red>" + nMaxRecordCount + "</font>条数据信息。</td>");
        strXlsString.Append("</tr>");

        strXlsString.Append("</table>");
        // The text is written as raw markup, which is why every column name, cell value and table
        // name above is HTML-encoded.
        XLSInfo.Text = strXlsString.ToString();

    }
    /// <summary>
    /// Each select's name is "NodeTypeName_" plus the column name, and its posted value is the
    /// chosen field or "0" for none. _GetNodeName strips that prefix to get back the column name
    /// that _GetCellValue indexes by.
    /// </summary>
    private string _GetSelect(string strSelectTypeName, int nMaxCount, int nThisNumber)
    {
        System.Text.StringBuilder strOption = new System.Text.StringBuilder();
        strOption.Append("<select style=\"width:100%;\" onchange=\"SetInfo( this, " + nMaxCount + " )\" id=\"Select_" + nThisNumber + "\" name=\"NodeTypeName_" + Server.HtmlEncode(strSelectTypeName) + "\">");
        strOption.Append("<option value=\"0\">---</option>");
        strOption.Append("<option value=\"型号\">型号</option>");
        strOption.Append("<option value=\"厂商\">厂商</option>");
        strOption.Append("<option value=\"批号\">批号</option>");
        strOption.Append("<option value=\"封装\">封装</option>");
        strOption.Append("<option value=\"数量\">数量</option>");
        strOption.Append("<option value=\"进价\">进价</option>");
        strOption.Append("<option value=\"建议价\">建议价</option>");
        strOption.Append("<option value=\"货币类型\">货币类型</option>");
        strOption.Append("<option value=\"是否含税\">是否含税</option>");
        strOption.Append("<option value=\"描述\">描述</option>");
        strOption.Append("</select>");

        return strOption.ToString();
    }
    protected void Select_TableName_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The table name is taken from the posted form value and trimmed before the preview is
        // rebuilt for it.
        string strSelectTableName = Request.Form["Select_TableName"].Trim();
        this._SetTableInfo(strSelectTableName);
    }
    protected void SaveInfo_ServerClick(object sender, EventArgs e)
    {
        // Each call returns the column name mapped to the field, or "" when no column chose it, in
        // which case that attribute is written empty.
        string strModeName = this._GetNodeName("型号");
        string strManufacturerName = this._GetNodeName("厂商");
        string strBatchName = this._GetNodeName("批号");
        string strEnvelopName = this._GetNodeName("封装");
        string strAmount = this._GetNodeName("数量");
        string strBuyPrice = this._GetNodeName("进价");
        string strAdvicePrice = this._GetNodeName("建议价");
        string strMoneyTypeName = this._GetNodeName("货币类型");
        string strIsTariff = this._GetNodeName("是否含税");
        string strInfo = this._GetNodeName("描述");

        System.Text.StringBuilder sbXMLDocument = new System.Text.StringBuilder();

        VALVIDEX.Class._Storeroom objStoreroom = new VALVIDEX.Class._Storeroom();
        string ThisFilePathName = Session["ThisFilePathName"].ToString();
        string strSelectTableName = Request.Form["Select_TableName"].Trim();

        int nMaxRecordCount;
        // The save path reads with -1 instead of the preview's 5.
        DataTable dtUpFile = objStoreroom._BatchInInfo_GetUpFile(ref strMessage, ThisFilePathName, -1, strSelectTableName, out nMaxRecordCount);
        if (strMessage != "")
        {
            this.ResponseWriteJavascript("alert(\"" + Server.HtmlEncode(strMessage) + "\");");
            return;
        }

        sbXMLDocument.Append("<批量上传得数据>");
        int i;
        for (i = 0; i < dtUpFile.Rows.Count; i++)
        {
            sbXMLDocument.Append("<数据 ");
            // Spreadsheet row numbers start at 2 because row 1 holds the headers, so DataTable row
            // 0 is numbered 2 and row 9 is numbered 11.
            sbXMLDocument.Append("编号=\"" + (i + 2) + "\" "); //EXCEL第一行为列字段名，所有数据，从第二行开始！
            // Encoding turns quotes and ampersands into entities, so cell text cannot break out of
            // the attribute value.
            sbXMLDocument.Append("型号=\"" + Server.HtmlEncode(_GetCellValue(dtUpFile.Rows[i], strModeName)) + "\" ");
            sbXMLDocument.Append("厂商=\"" + Server.HtmlEncode(_GetCellValue(dtUpFile.Rows[i], strManufacturerName)) + "\" ");
            sbXMLDocument.Append("批号=\"" + Server.HtmlEncode(_GetCellValue(dtUpFile.Rows[i], strBatchName)) + "\" ");
            sbXMLDocument.Append("封装=\"" + Server.HtmlEncode(_GetCellValue(dtUpFile.Rows[i], strEnvelopName)) + "\" ");
            sbXMLDocument.Append("数量=\"" + Server.HtmlEncode(_GetCellValue(dtUpFile.Rows[i], strAmount)) + "\" ");
            sbXMLDocument.Append("进价=\"" + Server.HtmlEncode(_GetCellValue(dtUpFile.Rows[i], strBuyPrice)) + "\" ");
            sbXMLDocument.Append("建议价=\"" + Server.HtmlEncode(_GetCellValue(dtUpFile.Rows[i], strAdvicePrice)) + "\" ");
            sbXMLDocument.Append("货币类型=\"" + Server.HtmlEncode(_GetCellValue(dtUpFile.Rows[i], strMoneyTypeName)) + "\" ");
            sbXMLDocument.Append("是否含税=\"" + Server.HtmlEncode(_GetCellValue(dtUpFile.Rows[i], strIsTariff)) + "\" ");
            sbXMLDocument.Append("描述=\"" + Server.HtmlEncode(_GetCellValue(dtUpFile.Rows[i], strInfo)) + "\" ");
            sbXMLDocument.Append("/>");
        }
        sbXMLDocument.Append("</批量上传得数据>");

        // Convert.ToInt32 returns 0 for a missing field and throws on non-numeric text.
        int nPositionID = Convert.ToInt32(Request.Form["PositionAddress"]);
        string strDepositary = Request.Form["Depositary"].Trim();
        string strInfoRemark = Request.Form["BatchInInfoRemark"].Trim();

        objStoreroom._BatchInInfo_AddNew(ref strMessage, nPositionID, strDepositary, strInfoRemark, sbXMLDocument.ToString());
        if (strMessage != "")
        {
            this.ResponseWriteJavascript("alert(\"" + Server.HtmlEncode(strMessage) + "\");");
        }
        else
        {
            this.ResponseWriteJavascript("alert(\"Excel文件中的表“" + Server.HtmlEncode(strSelectTableName) + "”已经上传成功，请勿重复上传。\");");
        }
        // Rebuilds the preview of the same table after the outcome message, whether the save
        // succeeded or failed.
        this._SetTableInfo(strSelectTableName);
    }

    /// <summary>
    /// 一行中该列的值；没有选择列的字段（列名为空）为空
    /// </summary>
    private string _GetCellValue(DataRow drRow, string strColumnName)
    {
        // An unmapped field ("") yields "" without touching the row; otherwise the named column is
        // read and trimmed, and a name the table lacks makes the indexer throw.
        return strColumnName == "" ? "" : drRow[strColumnName].ToString().Trim();
    }

    private string _GetNodeName(string strNodeTypeName)
    {
        // Stays "" when no posted drop-down has this field selected.
        string strNodeName = "";
        int i;
        for (i = 0; i < Request.Form.Count; i++)
        {
            // Looks for the first form entry whose value equals the field name and whose key
            // starts with the prefix. For example, key "NodeTypeName_Part" with value "型号" gives
            // "Part" for 型号. If two columns choose the same field, the earlier one in form order
            // wins.
            if (Request.Form[i].Trim() == strNodeTypeName && Request.Form.AllKeys[i].Trim().IndexOf("NodeTypeName_") == 0)
            {
                strNodeName = Request.Form.AllKeys[i].Trim().Replace("NodeTypeName_", "");
                break;
            }
        }
        // Registers a startup script that sets the drop-down back to this field, so the mapping
        // chosen before the postback shows again on the rebuilt preview.
        this.ClientScript.RegisterStartupScript(this.GetType(), "NodeTypeName_" + strNodeName, "<script language=\"javascript\">document.all['NodeTypeName_" + HttpUtility.JavaScriptStringEncode(strNodeName) + "'].value='" + strNodeTypeName + "';</script>");
        return strNodeName;
    }
}
