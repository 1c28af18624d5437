/*
 * Lists the forum topics of one board, filtered by date range, title text and an only-my-replies
 * flag, and deletes a topic when the query string asks for it. Page_Load chooses the path: a
 * request with both DelBBSTitleID and BbsSortID goes to the delete handler and returns, otherwise
 * BbsSortID is required and the list is built. After a delete the handler redirects back here with
 * only the board ID, so the listing path runs next.
 */
namespace VALVIDEX.Aspx.BBS
{
    using VALVIDEX.Ascx;
    using VALVIDEX.Class;
    using VALVIDEX.PublicClass;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class BBS_List : _Public_Page, IRequiresSessionState
    {
        protected Control_PageTitle Control_PageTitle;
        protected HtmlInputText BeginTime;
        protected HtmlInputText EndTime;
        protected HtmlInputText Title;
        protected HtmlInputCheckBox OnlyMyReply;
        protected GridView GridView_List;
        protected HtmlForm Form1;
        protected HtmlInputText CreateEmployee;

        /// <summary>
        /// Hides the base Profile member and returns the context profile cast to the typed
        /// DefaultProfile.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.FUN_BBS;
            // An expiry of zero asks the browser not to reuse a cached copy, so a revisit fetches
            // a fresh list.
            Response.Expires = 0;
            if (Request.QueryString["DelBBSTitleID"] != null && Request.QueryString["BbsSortID"] != null)
            {
                _DeleteBBSTitleEvent();
                return;
            }
            if (Request.QueryString["BbsSortID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误得请求!");
            }
            _BeginRun();
        }
        /// <summary>
        /// 开始进行操作
        /// </summary>
        private void _BeginRun()
        {
            //开始进行操作
            string TimeStart, TimeEnd, Title;
            bool OnlyMyReply;
            int BbsSortId;
            _BBS _BbsManage = new _BBS();
            string BbsSortName = null;
            DataTable _Dt;
            if (!IsPostBack)
            {
                // First load only: the boxes show one month ago through today; on postback they
                // keep what the user entered.
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
            // The same defaults apply when a field is missing from the posted form, as on the
            // first GET, so the first query matches the dates shown in the boxes.
            TimeStart = Request.Form["BeginTime"] != null ? Request.Form["BeginTime"].ToString() : DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
            TimeEnd = Request.Form["EndTime"] != null ? Request.Form["EndTime"].ToString() : DateTime.Now.ToString("yyyy-MM-dd");
            Title = Request.Form["Title"] != null ? Request.Form["Title"].ToString() : "";
            // Browsers post a checkbox only when it is checked, so the field being present means
            // true.
            OnlyMyReply = Request.Form["OnlyMyReply"] != null ? true : false;
            // Page_Load already confirmed this key is present, but a non-numeric value makes
            // Convert.ToInt32 throw a FormatException.
            BbsSortId = Convert.ToInt32(Request.QueryString["BbsSortID"]);
            // BbsSortName is filled through ref and becomes the second part of the page title.
            _Dt = _BbsManage._TitleInfoList(BbsSortId, ref BbsSortName, TimeStart, TimeEnd, Title, OnlyMyReply);
            Control_PageTitle._SetPageTitle = new string[2] { "员工交流论坛", BbsSortName };
            GridView_List.DataSource = _Dt;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
            if (!_Function(FunctionIndex.FUN_BBSManage))
            {
                GridView_List.Columns[6].Visible = false;
            }
        }

        /// <summary>
        /// 删除论坛
        /// </summary>
        private void _DeleteBBSTitleEvent()
        {
            if (!_Function(FunctionIndex.FUN_BBSManage))
            {
                Public_Function.ResponseWriteEnd("您不能修改论坛信息，请确认！");
            }
            int _BBSTitleID = Convert.ToInt32(Request.QueryString["DelBBSTitleID"]);
            // Query string lookup ignores case, so this reads the same value Page_Load checked as
            // BbsSortID.
            int _BBSSortId = Convert.ToInt32(Request.QueryString["BBSSortID"]);
            _BBS _bbsManage = new _BBS();
            _bbsManage._DeleteEvent(_BBSTitleID, 2);//删除
            // The redirect URL carries only the board ID and drops DelBBSTitleID, so refreshing
            // the resulting page lists topics rather than deleting again.
            Response.Redirect("BBS_List.aspx?BBSSortID=" + _BBSSortId);
        }
    }
}
