/*
 * Moves part of one stock entry, given by the StoreroomID query value, to another storeroom
 * position. _BeginRun loads the entry's model, manufacturer, batch, envelope, current position and
 * quantity through ref parameters of _Storeroom_Look and shows the text HTML-encoded. It fills
 * DropDownList_Room with the target positions from the returned table. SubmitSave_ServerClick
 * sends the chosen position and quantity to _Storeroom_Save and closes the dialog with
 * window.returnValue set to 'true'.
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
    public class MoveWare_Storeroom_Move : PublicClass._Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlTableCell ModelName;
        protected HtmlTableCell ManufacturerName;
        protected HtmlTableCell BatchName;
        protected HtmlTableCell EnvelopName;
        protected HtmlTableCell OldPosition;
        protected HtmlTableCell NowNumber;
        protected DropDownList DropDownList_Room;
        protected HtmlInputText NewNumber;
        protected HtmlButton SubmitSave;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            _FunctionID = FunctionIndex.MoveWare_Storeroom_Move;
            if (Request.QueryString["StoreroomID"] == null)
            {
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求");
            }
            Control_PageTitle._SetPageTitle = new string[] { "调货管理", "货物库房调动操作" };
            _BeginRun();           
        }

        private void _BeginRun()
        {
            int nStoreroomID = Convert.ToInt32(Request.QueryString["StoreroomID"]);
            string strModelName = null, strManufacturer = null, strBatchName = null, strEnvelopName = null, strOldPosition = null;
            int nNowNumber = 0;
            Class._MoveWare _MoveWare = new VALVIDEX.Class._MoveWare();
            DataTable dtTemp = _MoveWare._Storeroom_Look(nStoreroomID,ref strModelName, 
                ref strManufacturer, ref strBatchName, ref strEnvelopName, ref strOldPosition, ref nNowNumber);
            
            ModelName.InnerHtml = HttpUtility.HtmlEncode(strModelName);
            ManufacturerName.InnerHtml = HttpUtility.HtmlEncode(strManufacturer);
            BatchName.InnerHtml = HttpUtility.HtmlEncode(strBatchName);
            EnvelopName.InnerHtml = HttpUtility.HtmlEncode(strEnvelopName);
            OldPosition.InnerHtml = HttpUtility.HtmlEncode(strOldPosition);
            NowNumber.InnerHtml = nNowNumber.ToString();

            DropDownList_Room.DataSource = dtTemp;
            DropDownList_Room.DataTextField = "NewPosition";
            DropDownList_Room.DataValueField = "StoreroomPositionID";
            DropDownList_Room.DataBind();

            // Passes the current quantity to the client-side MaxSizeSet check; with 12 on hand, it
            // renders MaxSizeSet(this,12). The handler below does no range check of its own.
            NewNumber.Attributes["onblur"] = "MaxSizeSet(this," + nNowNumber + ")";
        }

        /// <summary>
        /// Reads raw form values, so the dropdown rebinding that Page_Load does first on a postback
        /// does not change the posted selection.
        /// </summary>
        protected void SubmitSave_ServerClick(object sender, EventArgs e)
        {
            int nStoreroomID = Convert.ToInt32(Request.QueryString["StoreroomID"]);
            int nNewStoreroomRoomID = Convert.ToInt32(Request.Form["DropDownList_Room"]);
            // A blank or non-numeric NewNumber makes Convert.ToInt32 throw FormatException, and a
            // missing field converts to 0.
            int nNumber = Convert.ToInt32(Request.Form["NewNumber"]);
            VALVIDEX.Class._MoveWare _MoveWare = new VALVIDEX.Class._MoveWare();
            _MoveWare._Storeroom_Save(nStoreroomID, nNewStoreroomRoomID, nNumber);
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
