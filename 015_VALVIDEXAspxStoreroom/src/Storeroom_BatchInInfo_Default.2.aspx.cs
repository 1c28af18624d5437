/*
 * Checks an uploaded spreadsheet, saves it on the server and passes its path to the second step of
 * the batch stock upload. Page_Load only sets the function id and the page title.
 * UpXls_ServerClick first rejects the file by length and extension, then saves it. It then opens
 * the saved file through _Storeroom, and stores the path in session before redirecting. The next
 * page depends on that session key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VALVIDEX;

namespace VALVIDEX.Aspx.Storeroom
{
    public partial class Storeroom_BatchInInfo_Default : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Expires of 0 makes the page stale immediately, so the browser fetches it again
            // rather than showing a cached copy.
            Response.Expires = 0;
            this._FunctionID = PublicClass._Public_Page.FunctionIndex.BatchIn;
            Control_PageTitle._SetPageTitle = new string[] { "库存管理", "批量上传库存"  };

        }
        protected void UpXls_ServerClick(object sender, EventArgs e)
        {
            string strFileName = Request.Files["XLSFile"].FileName.ToString();
            string strMessage = null;
            int _ContentLength = Request.Files["XLSFile"].ContentLength; //获取文件的长度

            // Empty files and names whose last four characters are not ".xls" in any letter case
            // are rejected; "stock.XLS" passes, "a.xlsx" fails. The length test keeps Substring
            // from throwing on names shorter than four characters.
            if (_ContentLength == 0 || strFileName.Length < 4 || strFileName.Substring(strFileName.Length - 4, 4).ToLower() != ".xls")
            {
                this.ResponseWriteJavascript("alert('上传的文件不合法，必须是以.xls结尾的非空表！')");
                return;
            }

            string strPath = Server.MapPath("../../_UpDataFile/") + DateTime.Now.ToString("yyyy年MM月dd日 HH.mm.ss").ToString() + ".xls";
            Request.Files["XLSFile"].SaveAs(strPath);

            VALVIDEX.Class._Storeroom objStoreroom = new VALVIDEX.Class._Storeroom();
            // The returned table is ignored here; the call only checks that the saved file can be
            // read, and a non-empty strMessage means it could not.
            objStoreroom._BatchInInfo_GetExcelTable(ref strMessage, strPath);
            if (strMessage != "")
            {
                this.ResponseWriteJavascript("alert('" + Server.HtmlEncode(strMessage) + "')");
                return;
            }

            Session["ThisFilePathName"] = strPath;
            Response.Redirect("Storeroom_BatchInInfo_UpDateFile.aspx");

        }
    }
}
