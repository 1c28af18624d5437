/*
 * Lists virtual stock records in a paged grid filtered by model text, batch name and a date range.
 * On every load, postback or not, the filters come from the posted form, with the same defaults
 * used when a field is absent. _Price_DummyStoreroom_List returns one page of 20 rows plus the
 * record total and page count by ref. The delete column is hidden for users without the edit
 * function.
 */
using System;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace VALVIDEX.Aspx.DummyStoreroom
{
    /// <summary>
    /// DummyStoreroom_Default.aspx 的摘要说明
    /// </summary>
    public class DummyStoreroom_Default : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlGenericControl MaxCount;
        protected HtmlInputText ModelName;
        protected HtmlInputText BatchName;
        protected HtmlInputText BeginTime;
        protected HtmlInputText EndTime;
        protected GridView GridView_List;
        protected HtmlForm Form1;

        /// <summary>
        /// 页面初始加载函数。
        /// 如果是PostBack，则重新设定查询条件，重载数据；如果第一次加载，则绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            ////设置页面不缓冲
            Response.Expires = 0;
            _FunctionID = FunctionIndex.Price_LookInfo_Dummy;
            Control_PageTitle._SetPageTitle = new string[] { "询价报价", "虚拟库存列表" };
            _BeginRun();
        }
        private void _BeginRun()
        {
            // Only the first load sets the defaults, so dates the user typed survive a postback.
            if (!IsPostBack)
            {
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }

            Int32 _RecordCount = 0;
            // On the first request the form is empty, so these defaults match the values just
            // placed in the inputs. AddMonths(-1) on a 31st clamps to the last day of a shorter
            // previous month.
            string _RequestPage_BeginTime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string _RequestPage_EndTime = Request.Form["EndTime"] == null ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
            // _RequestPage_BatcnName carries the ModelName field and _RequestPage_NeedName the
            // BatchName field. The model text is upper-cased, so "abc" is sent as "ABC".
            string _RequestPage_BatcnName = Request.Form["ModelName"] == null ? "" : Request.Form["ModelName"].ToUpper();
            string _RequestPage_NeedName = Request.Form["BatchName"] == null ? "" : Request.Form["BatchName"].ToString();
            // The page count starts at 1 and is passed by ref so the list call can return the real
            // page count for the pager.
            Int32 _TotalPageCount = 1;
            Int32 _PageSize = 20;
            Int32 _RequestCurrentPage = _GridViewStyle_RequestPage;

            VALVIDEX.Class._Price _Price = new VALVIDEX.Class._Price();
            System.Data.DataTable _DataSource_Table = _Price._Price_DummyStoreroom_List(ref _RecordCount, _RequestPage_BatcnName, _RequestPage_NeedName, _RequestPage_BeginTime, _RequestPage_EndTime,
                ref _TotalPageCount, _PageSize, _RequestCurrentPage);

            GridView_List.DataSource = _DataSource_Table;
            _GridViewStyle_StyleSet(GridView_List);
            _GridViewStyle_PageSet(GridView_List, _TotalPageCount, _PageSize, _RequestCurrentPage);
            GridView_List.DataBind();

            MaxCount.InnerHtml = "<span style=\"color:red\">" + _RecordCount + "</span>";

            //删除，考虑到了价格数据的完整性，设置没有删除权限，就看不到删除功能了
            if (!_Function(FunctionIndex.Price_EditTableSet_Dummy))
            {
                // Index 12 counts from zero, so this is the thirteenth column in the markup, and
                // adding or removing a column before it changes which one is hidden.
                GridView_List.Columns[12].Visible = false;
            }
        }
        /// <summary>
        /// 获取Profile信息。
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }
        /// <summary>
        /// 获取ApplicationInstance信息。
        /// </summary>
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
