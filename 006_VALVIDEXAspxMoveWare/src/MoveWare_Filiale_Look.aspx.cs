/*
 * Shows the storerooms picked for a new branch-company move request and submits that request.
 * Page_Load requires the SelectStoreroomIDs query value and passes it unchanged to
 * _Filiale_OtherFilialeList_Look to fill GridView_List. SubmitInfo_ServerClick collects the posted
 * StoreroomID_ quantity fields and keeps the non-zero ones as Struct_MoveWareApplyInventory
 * entries. It sends them, together with the remark, to _Filiale_AddApply.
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
using System.Collections;

namespace VALVIDEX.Aspx.MoveWare
{
    public class MoveWare_Filiale_Look : PublicClass._Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected GridView GridView_List;
        protected HtmlButton SubmitInfo;
        protected HtmlForm Form1;
        protected HtmlButton BackSelect;

        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.MoveWare_Filiale_Look;
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] { "调货管理", "查看添加分公司调货申请" };
            if (Request.QueryString["SelectStoreroomIDs"] == null)
            {
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }

            _DefaultSet();
        }

        private void _DefaultSet()
        {
            string strStoreroomIDs =Request.QueryString["SelectStoreroomIDs"].ToString();
            VALVIDEX.Class._MoveWare _MoveWare = new VALVIDEX.Class._MoveWare();
            DataTable dtTemp = _MoveWare._Filiale_OtherFilialeList_Look(strStoreroomIDs);

            GridView_List.DataSource = dtTemp;
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();
        }

        /// <summary>
        /// On a postback, Page_Load and _DefaultSet have already rebound the grid before this
        /// handler runs.
        /// </summary>
        protected void SubmitInfo_ServerClick(object sender, EventArgs e)
        {
            string strRemark = Request.Form["Remark"].ToString();
            ArrayList _ArrayListStoreroom = new ArrayList();
            for (int i = 0; i < Request.Form.Keys.Count; i++)
            {
                string strKey = Request.Form.Keys[i].Trim();
                // Only keys starting with StoreroomID_ carry quantities, and the rest of the key
                // is the storeroom id. For example, StoreroomID_42 posted with 5 becomes storeroom
                // 42, quantity 5.
                if (strKey.IndexOf("StoreroomID_") == 0)
                {
                    int nStoreroomID = Convert.ToInt32(strKey.Replace("StoreroomID_", ""));
                    // A blank quantity counts as 0, while non-numeric text makes Convert.ToInt32
                    // throw FormatException.
                    int nHaveNumber = Request.Form[i].Trim() == "" ? 0 : Convert.ToInt32(Request.Form[i]);

                    // Zero quantities are dropped and negative ones are kept.
                    if (nHaveNumber != 0)
                    {
                        VALVIDEX.Class._MoveWare.Struct_MoveWareApplyInventory _Struct_MoveWareApplyInventory = new VALVIDEX.Class._MoveWare.Struct_MoveWareApplyInventory();
                        _Struct_MoveWareApplyInventory.nStoreroomID = nStoreroomID;
                        _Struct_MoveWareApplyInventory.nHaveNumber = nHaveNumber;

                        _ArrayListStoreroom.Add(_Struct_MoveWareApplyInventory);
                    }
                }
            }
            // This guard covers the case where every quantity was blank or zero.
            if (_ArrayListStoreroom.Count == 0)
            {
                PublicClass.Public_Function.ResponseWriteEnd("请求的调货数不能为空！");
            }

            VALVIDEX.Class._MoveWare _MoveWare = new VALVIDEX.Class._MoveWare();
            _MoveWare._Filiale_AddApply(strRemark, _ArrayListStoreroom);
            // Returns 'mytrue' rather than the 'true' that the examine and move dialogs return.
            ResponseWriteJavascriptEnd("window.returnValue='mytrue';window.close();");
        }
    }
}
