/*
 * Binds the table returned by _Storeroom._ProfitAndLoss_ListMyApply to GridView_List with the
 * shared grid style. It uses no query or form input, and runs on every request.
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
    public partial class Storeroom_ProfitAndLoss_ListMyInfo : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            Response.Expires = 0;
            this._FunctionID = PublicClass._Public_Page.FunctionIndex.StoreroomDataSelectPage;
            Control_PageTitle._SetPageTitle = new string[] {"库存管理","查看我添加的库存损益申请"};

            // Called on postbacks too, so the grid is rebound each time.
            this._BeginRun();
        }
        private void _BeginRun()
        {

            VALVIDEX.Class._Storeroom objExport = new VALVIDEX.Class._Storeroom();
            DataTable dtMyInfo = objExport._ProfitAndLoss_ListMyApply();

            GridView_List.DataSource = dtMyInfo;
            base._GridViewStyle(GridView_List,20);
            GridView_List.DataBind();

        }        
    }
}
