/*
 * Adds a storage position under a storeroom chosen from a drop-down. Each load rebinds the list
 * from the second table of the storeroom DataSet, showing HouseRoomName as the text and using
 * StoreroomHouseID as the value. When that table has no rows, the window shows an alert and
 * closes. Save sends the name, the remark and the selected storeroom ID.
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
    public partial class BasicParameterSet__Storeroom_PositionAdd :VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            _FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.BasicParameterSet__Storeroom;

            this.Control_PageTitle._SetPageTitle = new string[] { "设置帮助", "存放信息操作" };
            _BeginRun();
        }

        private void _BeginRun()
        {
            VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
            DataSet dsTemp = cSetHelp._BasicParameterSet__Storeroom_List();

            if (dsTemp.Tables[1].Rows.Count == 0)
                base.ResponseWriteJavascriptEnd("alert('还没任何库房，请先添加库房!');window.close();");

            DDL_Storeroom.DataSource = dsTemp.Tables[1];
            DDL_Storeroom.DataTextField = "HouseRoomName";
            DDL_Storeroom.DataValueField = "StoreroomHouseID";
            DDL_Storeroom.DataBind();
        }

        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            // The posted value of the select is the StoreroomHouseID of the chosen item. If no
            // field of this name arrives, Convert.ToInt32 of null gives 0.
            int iStoreroomHouseID = Convert.ToInt32(Request.Form["DDL_Storeroom"]);
            string sPositionName = Request.Form["PositionName"].Trim();
            string sRemark = Request.Form["Remark"].Trim();

            VALVIDEX.Class._SetHelp cSetHelp = new VALVIDEX.Class._SetHelp();
            cSetHelp._BasicParameterSet__Storeroom_AddNew(sPositionName, sRemark, iStoreroomHouseID, 2);

            base.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
