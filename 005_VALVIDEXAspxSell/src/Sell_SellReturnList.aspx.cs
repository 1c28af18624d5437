/*
 * Lists sales return applications in a grid. Page_Load sets the Sell_New function index and the
 * title, then _BeginRun binds the table from _Sell_Retuan_List to GridView_List.
 */
using System;
using System.Web.SessionState;

namespace VALVIDEX.Aspx.Sell
{
    public partial class Sell_SellReturnList : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = PublicClass._Public_Page.FunctionIndex.Sell_New;
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] { "销售管理", "查看我的销售退货申请单" };
            _BeginRun();
        }

        private void _BeginRun()
        {
            Class._Sell SellInfo = new Class._Sell();
            System.Data.DataTable DataTable_List = SellInfo._Sell_Retuan_List();
            GridView_List.DataSource = DataTable_List;
            // The styling call receives an extra argument of 20 here and runs before DataBind.
            _GridViewStyle(GridView_List,20);
            GridView_List.DataBind();
        }
    }
}
