//历史收付凭证明细

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using VALVIDEX;
using VALVIDEX.Ascx;
using VALVIDEX.Class;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Finance
{
    public class Finance_HistoryVoucher_Look : _Public_Page
    {
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }


        /// <summary>
        /// Runs on every request, postbacks included, and sets the function ID, the cache expiry
        /// and the title trail before any voucher data is loaded.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = _Public_Page.FunctionIndex._对帐管理_基本操作_查询历史收付凭证;

            Response.Expires = 0;

            Control_PageTitle._SetPageTitle = new string[] { "财务管理", "查询历史收付凭证", "查看历史收付凭证详细信息" };

            // Both VoucherID and VoucherType must be present before _BeginRun parses them; a
            // non-numeric value would make Convert.ToInt32 throw a FormatException there.
            if (Request.QueryString["VoucherID"] == null || Request.QueryString["VoucherType"] == null) Public_Function.ResponseWriteEnd("错误的请求！");

            _BeginRun();
        }


        //开始
        private void _BeginRun()
        {
            //主键
            int _VoucherID = Convert.ToInt32(Request.QueryString["VoucherID"]);
            //类型
            bool _VoucherType = (Convert.ToInt32(Request.QueryString["VoucherType"]) == 1);

            // These defaults are passed by ref to _HistoryVoucher_Look, and whatever values that
            // call leaves in them are the ones rendered below.
            string _BillCode = null;
            string _BillTypeName = null;
            string _CompanyName = null;
            string _OpEmployeeName = null;
            string _CurrencyName = null;
            string _HaveSplitName = null;
            string _Remark = null;
            DateTime _CreateTime = DateTime.Now;
            DateTime _StopTime = DateTime.Now;
            double _AllMoney = 0;


            // The single lookup call returns the detail rows for the grid and, through its ref
            // arguments, the header fields.
            _Finance Class_Finance = new _Finance();


            //查出历史收付凭证
            DataTable DataTable_Voucher = Class_Finance._HistoryVoucher_Look(_VoucherID, _VoucherType, ref _BillCode, ref _BillTypeName, ref _CreateTime, ref _CompanyName, ref _OpEmployeeName, ref _StopTime, ref _AllMoney, ref _CurrencyName, ref _HaveSplitName, ref _Remark);


            //不分页
            GridView_List.DataSource = DataTable_Voucher;

            //传入要绑定的GridView实例
            _GridViewStyle(GridView_List);

            //绑定
            GridView_List.DataBind();


            // InnerText HTML-encodes the text values, while the formatted dates below are written
            // through InnerHtml.
            BillCode.InnerText = _BillCode;

            BillTypeName.InnerText = _BillTypeName;

            CreateTime.InnerHtml = _CreateTime.ToString("yyyy-MM-dd HH:mm:ss");

            CompanyName.InnerText = _CompanyName;

            OpEmployeeName.InnerText = _OpEmployeeName;

            StopTime.InnerHtml = _StopTime.ToString("yyyy-MM-dd HH:mm:ss");

            // The format adds group separators and four decimals, so 1234.5 becomes "1,234.5000",
            // and 0 becomes "0.0000" because of the trailing zeros.
            AllMoney.InnerText = _AllMoney.ToString("###,###,###,###,##0.0000") + " " + _CurrencyName;

            // VoucherType=1 in the query string gives true and shows 收款 (receipt); any other
            // number, such as 2, shows 付款 (payment).
            VoucherType.InnerHtml = (_VoucherType ? "收款" : "付款");

            HaveSplitName.InnerText = _HaveSplitName;

            BillCodeRemark.Value = _Remark;

        }


        /// <summary>
        /// Standard ASP.NET code-behind fields that match server controls with the same IDs in the
        /// markup; _BeginRun fills them.
        /// </summary>
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlTableCell BillCode;
        protected HtmlTableCell BillTypeName;
        protected HtmlTableCell CreateTime;
        protected HtmlTableCell CompanyName;
        protected HtmlTableCell OpEmployeeName;
        protected HtmlTableCell StopTime;
        protected HtmlTableCell AllMoney;
        protected HtmlTableCell VoucherType;
        protected HtmlTableCell HaveSplitName;
        protected HtmlTextArea BillCodeRemark;
        protected System.Web.UI.WebControls.GridView GridView_List;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;


    }

}
