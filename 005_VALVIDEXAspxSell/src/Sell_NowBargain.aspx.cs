/*
 * Lists running contracts without search filters: on every request, postbacks included, _BeginRun
 * queries _Sell._Sell_NowBargainList, adds the formatted ThisConsignDAy column and binds
 * GridView_List.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.PublicClass;
using VALVIDEX.Class;

namespace VALVIDEX.Aspx.Sell
{
    public partial class Sell_NowBargain : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.Sell_NowBargain;
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] { "销售管理", "查看运行中的合同" };
            _BeginRun();
        }
        /// <summary>
        /// 程序开始
        /// </summary>
        private void _BeginRun()
        {
            // The same flag is passed to the query and, when false, hides the grid column at index
            // 10 after binding.
            bool bIsShowDepartment = _Function(FunctionIndex.Sell_History);
            VALVIDEX.Class._Sell Sell = new _Sell();

            DataTable _dtData = Sell._Sell_NowBargainList(bIsShowDepartment);
            _dtData.Columns.Add("ThisConsignDAy");
            for (int i = 0; i < _dtData.Rows.Count; i++)
            {
                // Empty ConsignDAy values show as "-", and the rest use the pattern yyyy年MM月dd日.
                _dtData.Rows[i]["ThisConsignDAy"] = (_dtData.Rows[i]["ConsignDAy"] == DBNull.Value ? "-" : Convert.ToDateTime(_dtData.Rows[i]["ConsignDAy"]).ToString("yyyy年MM月dd日"));
            }
            GridView_List.DataSource = _dtData;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();

            if (!bIsShowDepartment)
            {
                GridView_List.Columns[10].Visible = false;
            }
        }

    }
}
