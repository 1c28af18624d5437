/*
 * Shows the stored currency types in a grid; this page has no handlers that change them.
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
    public partial class BasicParameterSet__MoneyType : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            _FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.BasicParameterSet__MoneyType;

            this.Control_PageTitle._SetPageTitle = new string[] { "设置帮助", "基本信息设置", "软件开关设置", "货币信息设置" };
            // The grid is rebound on every request, postbacks included, so a postback never finds
            // it without a data source.
            _BeginRun();
        }

        private void _BeginRun()
        {
            VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
            DataTable dtTemp = cSetHelp._BasicParameterSet__MoneyType_List();

            GridView_List.DataSource = dtTemp;
            this._GridViewStyle(GridView_List);
            GridView_List.DataBind();
        }
    }
}
