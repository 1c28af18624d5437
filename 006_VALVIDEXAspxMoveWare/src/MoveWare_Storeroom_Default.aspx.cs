/*
 * Lists stock that can be moved between storeroom positions, filtered by storeroom, model, batch
 * and date range. _DefaultSet runs on every load. It reads the posted filters, fills
 * DropDownList_Storeroom from _Storeroom_ListInfo and binds the result of _Storeroom_Select to
 * GridView_List. The dropdown's onchange script submits the form, so changing the storeroom runs
 * the search again.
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
    public class MoveWare_Storeroom_Default : PublicClass._Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected DropDownList DropDownList_Storeroom;
        protected HtmlInputText BeginTime;
        protected HtmlInputText EndTime;
        protected HtmlInputText ModelName;
        protected HtmlInputText BatchName;
        protected GridView GridView_List;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;

            _FunctionID = FunctionIndex.MoveWare_Storeroom_Move;
            Control_PageTitle._SetPageTitle = new string[] { "调货管理", "货物库房调动操作" };

            _DefaultSet();

            // The date boxes are set only on the first load. Later loads keep the posted values,
            // and _DefaultSet already uses the same one-month default when the fields are absent.
            if (!IsPostBack)
            {
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        private void _DefaultSet()
        {
            Class._MoveWare _MoveWare = new VALVIDEX.Class._MoveWare();
            // -1 is used when no storeroom has been posted, as on the first request.
            int nStoreroomHouseID = Request.Form["DropDownList_Storeroom"] == null ? -1 : Convert.ToInt32(Request.Form["DropDownList_Storeroom"]);
            string strModelName = Request.Form["ModelName"] == null ? "" : Request.Form["ModelName"].ToString().ToUpper();
            string strBatchName = Request.Form["BatchName"] == null ? "" : Request.Form["BatchName"].ToString();
            // Dates are passed on as posted strings without being parsed.
            string strBeginDate = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string strEndDate = Request.Form["EndTime"] == null ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();


            DropDownList_Storeroom.Attributes["onchange"] = "document.all.Form1.submit();DisabledButton();";

            DataTable dtTemp = _MoveWare._Storeroom_ListInfo(nStoreroomHouseID);

            DropDownList_Storeroom.DataSource = dtTemp;
            DropDownList_Storeroom.DataTextField = "HouseRoomName";
            DropDownList_Storeroom.DataValueField = "StoreroomHouseID";
            DropDownList_Storeroom.DataBind();
            // The grid query uses the first row's StoreroomHouseID rather than the posted value,
            // so the row order from _Storeroom_ListInfo decides the storeroom. An empty table
            // makes Rows[0] throw.
            nStoreroomHouseID = Convert.ToInt32(dtTemp.Rows[0]["StoreroomHouseID"]);

            GridView_List.DataSource = _MoveWare._Storeroom_Select(nStoreroomHouseID, strModelName, strBatchName, strBeginDate, strEndDate);
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
