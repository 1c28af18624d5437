/*
 * Lists the backup history in a grid and starts a backup to the path typed into the FilePath box.
 * After the backup call the page redirects to itself, so the following GET request rebinds the
 * history from storage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace VALVIDEX.Aspx.SetHelp
{
    public partial class DataBackup :VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            _FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.DataBackup;

            //每次请求都绑定：翻页回发时表格才有数据
            {
                _BeginRun();
            }
        }

        private void _BeginRun()
        {
            VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
            DataTable dtTemp = cSetHelp._DataBackup_History();

            GridView_List.DataSource = dtTemp;
            this._GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }

        protected void BackUp_ServerClick(object sender, EventArgs e)
        {
            // The text is only trimmed, so an empty box is still passed on to _DataBackup as an
            // empty string.
            string sFilePath = Request.Form["FilePath"].Trim();

            VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
            cSetHelp._DataBackup(sFilePath);

            Response.Redirect("DataBackup.aspx");
        }
    }
}
