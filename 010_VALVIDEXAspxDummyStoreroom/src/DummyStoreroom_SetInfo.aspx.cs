/*
 * Edits one virtual stock record. Each load reads the record named by the DummyStoreroomID query
 * value into text inputs, binds the currency list and registers a startup script that selects the
 * stored currency ID in the browser. The save click reads the posted fields by name and converts
 * quantity, price and currency ID. It passes them with the same ID to
 * _Price_DummyStoreroom_ModifyABatchInInfo, then answers with script that sets window.returnValue
 * to 'true' and closes the window.
 */
using System;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace VALVIDEX.Aspx.DummyStoreroom
{
    /// <summary>
    /// DummyStoreroom_SetInfo.aspx 的摘要说明
    /// </summary>
    public class DummyStoreroom_SetInfo : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlTableCell OpEmployeeName;
        protected HtmlTableCell OpTime;
        protected HtmlInputText Model;
        protected HtmlInputText ManufacturerName;
        protected HtmlInputText BatchName;
        protected HtmlInputText EnvelopName;
        protected HtmlInputText Tax;
        protected HtmlInputText RemarkTime;
        protected HtmlInputText Number;
        protected HtmlInputText Price;
        /// <summary>
        /// Option text comes from MoneyTypeName and each option's value from MoneyTypeID, and the
        /// selection is made by the startup script, not on the server.
        /// </summary>
        protected DropDownList MoneyType;
        protected HtmlInputText Remark;
        protected HtmlInputText Company;
        protected HtmlInputText Tel;
        protected HtmlInputText Fax;
        protected HtmlButton SaveInfo;
        protected HtmlForm Form1;

        /// <summary>
        /// 页面初始加载函数。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            ////设置页面不缓冲
            Response.Expires = 0;
            _FunctionID = FunctionIndex.Price_EditTableSet_Dummy;
            Control_PageTitle._SetPageTitle = new string[] { "询价报价", "虚拟库存列表", "修改虚拟库存详细信息" };
            // _BeginRun also runs on the save postback, but the click handler reads Request.Form,
            // so the values the user posted, not the reloaded ones, are saved.
            _BeginRun();
        }

        private void _BeginRun()
        {
            // A missing query value gives null, which Convert.ToInt32 turns into 0, while
            // non-numeric text throws FormatException.
            Int32 _DummyStoreroomID = Convert.ToInt32(Request.QueryString["DummyStoreroomID"]);

            string _Model = "", _ManufacturerName = "", _BatchName = "", _EnvelopName = "";
            Int32 _Number = 0, _MoneyTypeID = 1;
            double _Price = 0.00;
            string _Tax = "", _MoneyTypeName = "", _Remark = "", _RemarkTime = "", _Company = "", _Tel = "", _Fax = "", _OpEmployeeName = "";
            DateTime _OpDateTime = new DateTime();

            VALVIDEX.Class._Price _VALVIDEX_CLASS = new VALVIDEX.Class._Price();
            _VALVIDEX_CLASS._Price_DummyStoreroom_GetABatchInInfo(_DummyStoreroomID, ref _Model, ref _ManufacturerName, ref _BatchName,
                ref _EnvelopName, ref _Number, ref _Price, ref _Tax, ref _MoneyTypeName, ref _Remark, ref _RemarkTime, ref _Company,
                ref _Tel, ref _Fax, ref _OpEmployeeName, ref _OpDateTime, ref _MoneyTypeID);

            // Operator name and time are display-only cells, encoded or formatted, and are not
            // posted back.
            OpEmployeeName.InnerHtml = Server.HtmlEncode(_OpEmployeeName);
            OpTime.InnerHtml = _OpDateTime.ToString("yyyy年MM月dd日 HH:mm:ss");

            Model.Value = _Model;
            ManufacturerName.Value = _ManufacturerName;
            BatchName.Value = _BatchName;
            EnvelopName.Value = _EnvelopName;
            Number.Value = _Number.ToString();
            Price.Value = _Price.ToString("###,###,###,###,##0.0000");
            Tax.Value = _Tax;
            Remark.Value = _Remark;
            RemarkTime.Value = _RemarkTime;
            Company.Value = _Company;
            Tel.Value = _Tel;
            Fax.Value = _Fax;
            VALVIDEX.Class._Public_RequestPage _VALVIDEX_CLASS_PUBLIC = new VALVIDEX.Class._Public_RequestPage();
            // The returned table must have MoneyTypeName and MoneyTypeID columns for the two field
            // names set below.
            MoneyType.DataSource = _VALVIDEX_CLASS_PUBLIC._GetMoneyTypeList();
            MoneyType.DataTextField = "MoneyTypeName";
            MoneyType.DataValueField = "MoneyTypeID";
            MoneyType.DataBind();
            // _MoneyTypeID is an int, so it is written unquoted into the script, and ID 3 produces
            // document.all.MoneyType.value=3.
            this.ClientScript.RegisterStartupScript(this.GetType(), "MoneyTypeDefaultJs", "<script language=\"javascript\">document.all.MoneyType.value=" + _MoneyTypeID + ";</script>");

        }

        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            Int32 _DummyStoreroomID = Convert.ToInt32(Request.QueryString["DummyStoreroomID"]);
            // If a field is absent from the post, Request.Form returns null and Trim throws.
            string _Model = Request.Form["Model"].Trim();
            string _ManufacturerName = Request.Form["ManufacturerName"].Trim();
            string _BatchName = Request.Form["BatchName"].Trim();
            string _EnvelopName = Request.Form["EnvelopName"].Trim();
            // "12" converts to 12, while "12.5" or text with group separators such as "1,200"
            // throws FormatException.
            Int32 _Number = Convert.ToInt32(Request.Form["Number"].Trim());
            double _Price = Convert.ToDouble(Request.Form["Price"].Trim());
            string _Tax = Request.Form["Tax"].Trim();
            string _Remark = Request.Form["Remark"].Trim();
            string _RemarkTime = Request.Form["RemarkTime"].Trim();
            string _Company = Request.Form["Company"].Trim();
            string _Tel = Request.Form["Tel"].Trim();
            string _Fax = Request.Form["Fax"].Trim();
            // This value is not trimmed, and a missing value gives null, which converts to 0.
            int _MoneyTypeID = Convert.ToInt32(Request.Form["MoneyType"]);
            VALVIDEX.Class._Price _VALVIDEX_CLASS = new VALVIDEX.Class._Price();
            // Argument order differs from the Get call: the currency ID goes last, and no currency
            // name or operator fields are passed.
            _VALVIDEX_CLASS._Price_DummyStoreroom_ModifyABatchInInfo(_DummyStoreroomID, _Model, _ManufacturerName, _BatchName, _EnvelopName, _Number, _Price, _Tax, _Remark, _RemarkTime, _Company, _Tel, _Fax,_MoneyTypeID);

            // Sets window.returnValue to 'true' for the opening window, then closes this one.
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");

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
