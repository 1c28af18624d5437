/*
 * Lists price entries from _Price._MyAsk_List in a grid, filtered by model, batch, company and a
 * date range. Page_Load sets the function ID and hides EventButton unless _Function grants
 * con_Price24. It then runs _BeginRun on every request, postbacks included, so the grid always
 * reflects the posted filters. _BeginRun reads the raw form values, fills in defaults for missing
 * ones, and passes them to the query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VALVIDEX.PublicClass;
using VALVIDEX.Class;
namespace VALVIDEX.Aspx.Price
{
    public class Price_MyAskPrice_List : _Public_Page, IRequiresSessionState
    {
        protected HtmlGenericControl EventButton;
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlInputText ModelName;
        protected HtmlInputText BatchName;
        protected HtmlInputText CompanyName;
        protected HtmlInputText BeginTime;
        protected HtmlInputText EndTime;
        protected GridView GridView_List;
        protected HtmlForm Form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.con_Price21;

            if (!_Function(FunctionIndex.con_Price24))
            {
                EventButton.Visible = false;
            }

            Response.Expires = 0;

            Control_PageTitle._SetPageTitle = new string[] { "询价报价", "我的价格信息列表" };

            _BeginRun();

            // _BeginRun has already run with its own fallback dates by this point. These
            // assignments only prefill the inputs on first load, using the same
            // one-month-back-to-today window, so the shown filter matches the query.
            if (!IsPostBack)
            {
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        private void _BeginRun()
        {
            // A field absent from the post, as on first load, falls back to the default. A posted
            // empty string is passed through as is, so an empty field is not the same as an absent
            // one.
            string strBeginTime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string strEndTime = Request.Form["EndTime"] == null ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
            string strCompanyName = Request.Form["CompanyName"] == null ? "" : Request.Form["CompanyName"].ToString();
            // Model names are upper-cased before the query, so 'ab12' is searched as 'AB12'. Batch
            // and company are passed unchanged.
            string strModelName = Request.Form["ModelName"] == null ? "" : Request.Form["ModelName"].ToString().ToUpper();
            string strBatchName = Request.Form["BatchName"] == null ? "" : Request.Form["BatchName"].ToString();

            _Price ObjPrice = new _Price();
            DataTable dtDATA = ObjPrice._MyAsk_List(strModelName, strBatchName, strBeginTime, strEndTime, strCompanyName);

            GridView_List.DataSource = dtDATA;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }

        /// <summary>
        /// Casts the context profile to DefaultProfile; a profile of any other type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)base.Context.Profile);
            }
        }

        protected HttpApplication ApplicationInstance
        {
            get
            {
                return base.Context.ApplicationInstance;
            }
        }
    }
}
