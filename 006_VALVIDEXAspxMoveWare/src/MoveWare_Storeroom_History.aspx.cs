/*
 * Shows the history of stock moves between storeroom positions. Each load, postback or not, reads
 * _Storeroom_History from a _MoveWare object and binds it to GridView_List after _GridViewStyle
 * styles the grid. It uses the MoveWare_Storeroom_Move function id, like the storeroom move and
 * listing pages.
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
    public class MoveWare_Storeroom_History : PublicClass._Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected GridView GridView_List;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;

            _FunctionID = FunctionIndex.MoveWare_Storeroom_Move;
            Control_PageTitle._SetPageTitle = new string[] { "调货管理", "货物库房调动操作历史记录" };

            _BeginRun();
        }

        private void _BeginRun()
        {
            Class._MoveWare _MoveWare = new VALVIDEX.Class._MoveWare();
            DataTable dtTemp =_MoveWare._Storeroom_History();
            GridView_List.DataSource = dtTemp;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
