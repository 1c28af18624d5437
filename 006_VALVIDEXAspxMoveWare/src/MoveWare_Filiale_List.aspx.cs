/*
 * Searches other branch companies' stock. _BeginRun reads a packed NodeID and the model,
 * manufacturer, envelope and batch filters from the posted form and splits NodeID into an id and a
 * node type. It hands these to _GetFilialeList, which queries _Filiale_OtherFilialeList and binds
 * the result. The search runs on every load, so a first request with nothing posted searches with
 * node type 0 and empty filters.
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
    public class MoveWare_Filiale_List : PublicClass._Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlInputText ModelName;
        protected HtmlInputText ManufacturerName;
        protected HtmlInputText EnvelopName;
        protected HtmlInputText BatchName;
        protected HtmlInputText NodeID;
        protected GridView GridView_List;
        protected HtmlInputText SelectedValue;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.MoveWare_Filiale_List;
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] { "调货管理", "查看分公司库存" };
            

            _BeginRun();
        }

        private void _BeginRun()
        {
            // NodeID packs an id and its kind. 0 means no node (type 0). Values above 99999 carry
            // the id times 100000 (type 1). Negative values carry the negated id (type 2). Any
            // other positive value is used as is (type 3).
            int nNodeID = Request.Form["NodeID"] == null ? 0 : Convert.ToInt32(Request.Form["NodeID"]);
            int nNodeTypeID = 3;
            if (nNodeID == 0)
            {
                nNodeTypeID = 0;
            }
            if (nNodeID > 99999)
            {
                // Integer division drops the low five digits, so both 300000 and 345678 become id
                // 3.
                nNodeID = nNodeID / 100000;
                nNodeTypeID = 1;
            }
            if (nNodeID < 0)
            {
                // For example, -7 becomes id 7 with type 2.
                nNodeID = nNodeID * -1;
                nNodeTypeID = 2;
            }
            // Model names are upper-cased before the search. The other filters pass unchanged, and
            // an absent field becomes an empty string.
            string strModelName = Request.Form["ModelName"] == null ? "" : Request.Form["ModelName"].ToString().ToUpper();
            string strManufacturerName = Request.Form["ManufacturerName"] == null ? "" : Request.Form["ManufacturerName"].ToString();
            string strEnvelopName = Request.Form["EnvelopName"] == null ? "" : Request.Form["EnvelopName"].ToString();
            string strBatchName = Request.Form["BatchName"] == null ? "" : Request.Form["BatchName"].ToString();

            _GetFilialeList(nNodeID, nNodeTypeID, strModelName, strManufacturerName, strEnvelopName, strBatchName);
            
        }

        private void _GetFilialeList(int nNodeID, int nNodeTypeID, string strModelName, string strManufacturerName, string strEnvelopName, string strBatchName)
        {
            VALVIDEX.Class._MoveWare _MoveWare=new VALVIDEX.Class._MoveWare();
            DataTable dtTemp = _MoveWare._Filiale_OtherFilialeList(nNodeID, nNodeTypeID, strModelName, strManufacturerName, strEnvelopName, strBatchName);

            GridView_List.DataSource = dtTemp; 
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
