/*
 * Searches prices of several kinds at once by model, batch and date range, with a checkbox for
 * each kind, and shows the result in a grid. Page_Load prefills the date range on first load and
 * runs _BeginRun on every request. _BeginRun turns the posted fields and checkboxes into arguments
 * for _Price._SelectAllPrice. When a normal field was not posted, it takes the value from the
 * matching _Desktop-suffixed field and copies that value into the visible input.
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
    public class Price_SelectAllPrice : _Public_Page, IRequiresSessionState
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlInputText ModelName;
        protected HtmlInputText BatchName;
        protected HtmlInputText BeginTime;
        protected HtmlInputText EndTime;
        protected HtmlInputCheckBox QuotePrice;
        protected HtmlInputCheckBox AskPrice;
        protected HtmlInputCheckBox BuyPrice;
        protected HtmlGenericControl BuyPriceSpan;
        protected HtmlInputCheckBox SellPrice;
        protected HtmlInputCheckBox AdvicePrice;
        protected HtmlInputCheckBox DummyStoreroom;
        protected GridView GridView_List;
        protected HtmlForm Form1;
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
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;

            _FunctionID = FunctionIndex.con_Quotation46;

            Control_PageTitle._SetPageTitle = new string[] { "询价报价", "搜索全部价格" };

            if (!IsPostBack)
            {
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }

            _BeginRun();
        }

        private void _BeginRun()
        {
            // The buy-price option is shown only when _FunctionForBuyPrice allows it.
            BuyPriceSpan.Visible = base._FunctionForBuyPrice();

            string strModelName = Request.Form["ModelName"] == null ? "" : Request.Form["ModelName"].ToString().ToUpper();
            string strBatchName = Request.Form["BatchName"] == null ? "" : Request.Form["BatchName"].ToString();
            string strBeginTime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string strEndTime = Request.Form["EndTime"] == null ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();

            // Browsers post a checkbox only when it is ticked, so a null field means unchecked.
            bool bQuotePrice = !(Request.Form["QuotePrice"] == null);
            bool bAskPrice = !(Request.Form["AskPrice"] == null);
            bool bBuyPrice = !(Request.Form["BuyPrice"] == null);
            bool bSellPrice = !(Request.Form["SellPrice"] == null);
            bool bAdvicePrice = !(Request.Form["AdvicePrice"] == null);
            bool bDummyStoreroom = !(Request.Form["DummyStoreroom"] == null);

            // Nothing is posted on first load, so five kinds are switched on here. Buy price stays
            // false because its field is null.
            if (!IsPostBack)
            {
                bQuotePrice = true;
                bAskPrice = true;
                bSellPrice = true;
                bAdvicePrice = true;
                bDummyStoreroom = true;
            }

            // The _Desktop field is used only when the normal field is absent from the post, not
            // when it is empty. Its value is used as posted, without the upper-casing applied to
            // ModelName above.
            if ((Request.Form["ModelName"] == null) && (Request.Form["ModelName_Desktop"] != null))
            {
                strModelName = Request.Form["ModelName_Desktop"];
                ModelName.Value = strModelName;
            }

            if ((Request.Form["BatchName"] == null) && (Request.Form["BatchName_Desktop"] != null))
            {
                strBatchName = Request.Form["BatchName_Desktop"];
                BatchName.Value = strBatchName;
            }

            // Same fallback for the dates. On first load, when the _Desktop field is also missing,
            // the one-month-to-today defaults from above stay in place.
            if ((Request.Form["BeginTime"] == null) && (Request.Form["BeginTime_Desktop"] != null))
            {
                strBeginTime = Request.Form["BeginTime_Desktop"];
                BeginTime.Value = strBeginTime;
            }

            if ((Request.Form["EndTime"] == null) && (Request.Form["EndTime_Desktop"] != null))
            {
                strEndTime = Request.Form["EndTime_Desktop"];
                EndTime.Value = strEndTime;
            }

            // All ten values go to the query in one call, and the result is bound to the grid
            // styled through _GridViewStyle with 20.
            _Price ObjPrice = new _Price();
            DataTable dtAllPrice = ObjPrice._SelectAllPrice(strModelName, strBatchName, strBeginTime, strEndTime, bQuotePrice,
                bAskPrice, bBuyPrice, bSellPrice, bAdvicePrice, bDummyStoreroom);

            GridView_List.DataSource = dtAllPrice;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
