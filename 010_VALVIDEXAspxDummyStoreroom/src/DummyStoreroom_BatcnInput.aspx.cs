/*
 * Shows the Excel column names currently mapped to each virtual stock field and accepts an .xls
 * upload for a batch load. Every load fetches the mapping from _Price through fourteen ref
 * strings, HTML-encodes it into table cells and clears the session key "UpNewFileName". On the
 * upload postback Page_Load runs before UpXls_ServerClick, so the key is cleared first. The
 * handler then sets it to the saved file's path just before redirecting to
 * DummyStoreroom_BatcnInput_Two.aspx, which reads that key.
 */
using System;
using System.Web.Profile;
using System.Web.UI.HtmlControls;

namespace VALVIDEX.Aspx.DummyStoreroom
{
    /// <summary>
    /// DummyStoreroom_BatcnInput.aspx 的摘要说明
    /// </summary>
    public class DummyStoreroom_BatcnInput : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        /// <summary>
        /// Each of these fourteen cells shows the column name mapped to one field, and _BeginRun
        /// fills them.
        /// </summary>
        protected HtmlTableCell ModelName;
        protected HtmlTableCell ManufacturerName;
        protected HtmlTableCell EnvelopName;
        protected HtmlTableCell BatchName;
        protected HtmlTableCell Number;
        protected HtmlTableCell Price;
        protected HtmlTableCell Tax;
        protected HtmlTableCell MoneyTypeName;
        protected HtmlTableCell Remark;
        protected HtmlTableCell Time;
        protected HtmlTableCell Company;
        protected HtmlTableCell Tel;
        protected HtmlTableCell Fax;
        protected HtmlTableCell TableName;
        /// <summary>
        /// The file is posted under the key "XLSFile", which UpXls_ServerClick reads from
        /// Request.Files.
        /// </summary>
        protected HtmlInputFile XLSFile;
        protected HtmlButton UpXls;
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
            // The edit pages in this folder set Price_EditTableSet_Dummy here, while the list and
            // detail pages set Price_LookInfo_Dummy.
            _FunctionID = FunctionIndex.Price_EditTableSet_Dummy;
            Control_PageTitle._SetPageTitle = new string[] { "询价报价信息", "批量上传虚拟库存信息" };
            _BeginRun();
        }
        private void _BeginRun()
        {
            // Clearing the key on every load means a path from an earlier upload cannot reach the
            // preview page unless this request's click handler sets a new one.
            Session["UpNewFileName"] = null;
            // Each value starts empty so it can be passed by ref, and a field the loader leaves
            // alone renders as an empty cell.
            string _ModelName = "", _ManufacturerName = "", _EnvelopName = "", _BatchName = "", _Number = "", _Price = "", _Tax = "", _MoneyTypeName = "", _Time = "", _Company = "", _Tel = "", _Fax = "", _Remark = "", _TableName = "";


            VALVIDEX.Class._Price _VALVIDEX_CLASS = new VALVIDEX.Class._Price();
            _VALVIDEX_CLASS._Price_DummyStoreroom_GetExcelFieldType(ref _ModelName, ref _ManufacturerName, ref _EnvelopName, ref _BatchName, 
                ref _Number, ref _Price, ref _Tax, ref _MoneyTypeName, ref _Time, ref _Company, ref _Tel, ref _Fax, ref _Remark, ref _TableName);


            // Encoding keeps characters such as < or & in a column name as visible text.
            ModelName.InnerHtml = Server.HtmlEncode(_ModelName);
            ManufacturerName.InnerHtml = Server.HtmlEncode(_ManufacturerName);
            EnvelopName.InnerHtml = Server.HtmlEncode(_EnvelopName);
            BatchName.InnerHtml = Server.HtmlEncode(_BatchName); ;
            Number.InnerHtml = Server.HtmlEncode(_Number); ;
            Price.InnerHtml = Server.HtmlEncode(_Price); ;
            Tax.InnerHtml = Server.HtmlEncode(_Tax);
            MoneyTypeName.InnerHtml = Server.HtmlEncode(_MoneyTypeName);
            Time.InnerHtml = Server.HtmlEncode(_Time);
            Company.InnerHtml = Server.HtmlEncode(_Company);
            Tel.InnerHtml = Server.HtmlEncode(_Tel);
            Fax.InnerHtml = Server.HtmlEncode(_Fax);
            Remark.InnerHtml = Server.HtmlEncode(_Remark);
            TableName.InnerHtml = Server.HtmlEncode(_TableName);

        }

        protected void UpXls_ServerClick(object sender, EventArgs e)
        {

            string _RequestFileName = Request.Files["XLSFile"].FileName.ToString();
            // A zero length means no file or an empty one. With the suffix test below, "Data.XLS"
            // passes after ToLower, while "Data.xlsx" and names shorter than four characters are
            // rejected. The length test comes first, so Substring never gets a negative start.
            int _RequestContentLength = Request.Files["XLSFile"].ContentLength;

            //首先判断是否选择了文件
            if (_RequestContentLength == 0 || _RequestFileName.Length < 4 || _RequestFileName.Substring(_RequestFileName.Length - 4, 4).ToLower() != ".xls")
            {
                //如果上传的文件为空或者不为XLS文件，则提示用户
                ResponseWriteJavascript("alert('上传的文件不合法！')");
                // Returning here leaves "UpNewFileName" null, so the preview page still refuses
                // the request.
                return;
            }
            //获取存储文件的路径。
            string _NewFileName = System.Web.HttpContext.Current.Server.MapPath("../../_UpDataFile/") + "[DummyStoreroom]" + DateTime.Now.ToString("yyyy年MM月dd日 HH.mm.ss").ToString() + ".xls";


            //开始通过HTTP写入的方式保存文件
            Request.Files["XLSFile"].SaveAs(_NewFileName);

            // The stored path is the only link between this page and the preview and save steps on
            // DummyStoreroom_BatcnInput_Two.aspx.
            Session["UpNewFileName"] = _NewFileName;

            Response.Redirect("DummyStoreroom_BatcnInput_Two.aspx");
        }

        /// <summary>
        /// 获取Profile信息。
        /// </summary>
        protected new DefaultProfile Profile
        {
            // The cast throws InvalidCastException if the context's profile is not a
            // DefaultProfile.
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
