/*
 * Shows one virtual stock record read-only. Page_Load checks that the query string carries
 * DummyStoreroomID. _BeginRun converts it to an int and lets _Price_DummyStoreroom_GetABatchInInfo
 * fill sixteen ref variables. It writes them into table cells, HTML-encoding the text fields and
 * formatting the quantity, price and operation time.
 */
using System;
using System.Web.Profile;
using System.Web.UI.HtmlControls;

namespace VALVIDEX.Aspx.DummyStoreroom
{
    /// <summary>
    /// DummyStoreroom_LookInfo.aspx 的摘要说明
    /// </summary>
    public class DummyStoreroom_LookInfo : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlTableCell Model;
        protected HtmlTableCell ManufacturerName;
        protected HtmlTableCell BatchName;
        protected HtmlTableCell EnvelopName;
        protected HtmlTableCell Number;
        protected HtmlTableCell Price;
        protected HtmlTableCell Tax;
        protected HtmlTableCell MoneyTypeName;
        protected HtmlTableCell Remark;
        protected HtmlTableCell RemarkTime;
        protected HtmlTableCell Company;
        protected HtmlTableCell Tel;
        protected HtmlTableCell Fax;
        protected HtmlTableCell OpEmployeeName;
        protected HtmlTableCell OpTime;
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
            _FunctionID = FunctionIndex.Price_LookInfo_Dummy;
            // This checks presence only, and the value's format is checked by Convert.ToInt32 in
            // _BeginRun.
            if (Request.QueryString["DummyStoreroomID"] == null)
            {
                //如果出错了。
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！" );
            }
            Control_PageTitle._SetPageTitle = new string[] { "询价报价", "虚拟库存列表", "查看虚拟库存详细信息" };
            _BeginRun();
        }
        private void _BeginRun()
        {
            // Non-numeric text such as "abc", or an empty value, makes Convert.ToInt32 throw
            // FormatException.
            Int32 _DummyStoreroomID = Convert.ToInt32(Request.QueryString["DummyStoreroomID"]);
            string _Model = "", _ManufacturerName = "", _BatchName = "", _EnvelopName = "" ;
            // These defaults are shown if the loader leaves a value unchanged, so a quantity left
            // at 0 shows as "0".
            Int32 _Number =0,_MoneyTypeID = 1;
            double _Price = 0.00 ;
            string _Tax = "", _MoneyTypeName="", _Remark = "", _RemarkTime="", _Company="", _Tel="", _Fax="", _OpEmployeeName="" ;
            // new DateTime() is DateTime.MinValue, so an operation time the loader does not set
            // prints as the minimum date.
            DateTime _OpDateTime = new DateTime();


            VALVIDEX.Class._Price _VALVIDEX_CLASS = new VALVIDEX.Class._Price();
            _VALVIDEX_CLASS._Price_DummyStoreroom_GetABatchInInfo( _DummyStoreroomID,ref _Model,ref _ManufacturerName ,ref _BatchName,ref _EnvelopName,ref _Number,ref _Price ,                                        ref _Tax,ref _MoneyTypeName ,ref _Remark ,ref _RemarkTime ,ref _Company ,ref _Tel ,ref _Fax ,ref _OpEmployeeName ,ref _OpDateTime ,ref _MoneyTypeID );

            Model.InnerHtml = Server.HtmlEncode(_Model);
            ManufacturerName.InnerHtml =  Server.HtmlEncode(_ManufacturerName) ;
            BatchName.InnerHtml =  Server.HtmlEncode(_BatchName) ;
            EnvelopName.InnerHtml = Server.HtmlEncode(_EnvelopName);
            // An int renders only digits and a minus sign, so it needs no encoding.
            Number.InnerHtml=  _Number.ToString() ;

            // Commas in the pattern enable group separators and the four zeros fix four decimals,
            // using the current culture's symbols. So 1234567.5 shows as "1,234,567.5000" and 0 as
            // "0.0000".
            Price.InnerHtml=    _Price.ToString( "###,###,###,###,##0.0000") ;
            Tax.InnerHtml= Server.HtmlEncode(_Tax);
            MoneyTypeName.InnerHtml = Server.HtmlEncode(_MoneyTypeName);
            Remark.InnerHtml = Server.HtmlEncode(_Remark);
            RemarkTime.InnerHtml = Server.HtmlEncode(_RemarkTime);
            Company.InnerHtml = Server.HtmlEncode(_Company);
            Tel.InnerHtml = Server.HtmlEncode(_Tel);
            Fax.InnerHtml = Server.HtmlEncode(_Fax);
            OpEmployeeName.InnerHtml = Server.HtmlEncode(_OpEmployeeName);
            // The pattern prints year, month and day each followed by its Chinese character, then
            // a 24-hour time with seconds.
            OpTime.InnerHtml = _OpDateTime.ToString("yyyy年MM月dd日 HH:mm:ss");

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
