/*
 * Previews an uploaded sheet before it is imported as virtual stock. Page_Load refuses the request
 * when the session key "UpNewFileName", set by the upload page, is missing. Otherwise _BeginRun
 * shows the current column mapping, rows read from the saved file in GridView_List and the file's
 * record count. The save click reads the same session path, hands it to
 * _Price_DummyStoreroom_GetUpFile, then tells the user the save runs in the background and sends
 * the browser to DummyStoreroom_Default.aspx.
 */
using System;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace VALVIDEX.Aspx.DummyStoreroom
{
    /// <summary>
    /// DummyStoreroom_BatcnInput_Two.aspx 的摘要说明
    /// </summary>
    public class DummyStoreroom_BatcnInput_Two : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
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
        protected GridView GridView_List;
        /// <summary>
        /// This label receives raw markup with the record count, built in _BeginRun.
        /// </summary>
        protected Label ExcelCount;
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
            // The key is set by the upload handler on DummyStoreroom_BatcnInput, so a direct visit
            // without an upload finds it null.
            if (Session["UpNewFileName"] == null)
            {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }
            Control_PageTitle._SetPageTitle = new string[] { "询价报价", "虚拟库存添加", "查看上传整理后的信息" };
            // _BeginRun also runs on the save postback, so the mapping and preview are read again
            // from the file before SaveInfo_ServerClick.
            _BeginRun();
        }
        private void _BeginRun()
        {
            // Each value starts empty so it can be passed by ref, and a field the loader leaves
            // alone renders as an empty cell.
            string _ModelName = "", _ManufacturerName = "", _EnvelopName = "", _BatchName = "", _Number = "", _Price = "", _Tax = "", _MoneyTypeName = "", _Time = "", _Company = "", _Tel = "", _Fax = "", _Remark = "", _TableName = "";


            VALVIDEX.Class._Price _VALVIDEX_CLASS = new VALVIDEX.Class._Price();
            _VALVIDEX_CLASS._Price_DummyStoreroom_GetExcelFieldType(ref _ModelName, ref _ManufacturerName, ref _EnvelopName, ref _BatchName,
                ref _Number, ref _Price, ref _Tax, ref _MoneyTypeName, ref _Time, ref _Company, ref _Tel, ref _Fax, ref _Remark, ref _TableName);


            // Column names are encoded so any markup characters in them show as text.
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
            //获取文件存放位置。注意，这里是接收加载页面中的程序。
            string _ByOtherPageString = Session["UpNewFileName"].ToString().Trim();

            // This is filled by ref with the file's total record count, so a sheet of 250 records
            // prints 250 in the message whatever number of rows the returned table holds.
            int _RecordCount = 0;
            //读入的文件使用的是“将Excel文件的前10条记录读入数据集”

            System.Data.DataTable _DataSource_Table = _VALVIDEX_CLASS._Price_DummyStoreroom_GetSomeInfo(_ByOtherPageString, ref _RecordCount);

            GridView_List.DataSource = _DataSource_Table;
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();

            // The count is an int, so concatenating it into this markup needs no encoding.
            ExcelCount.Text = "<div align=\"center\" style=\"color:red\">提示：当前上传的Excel文件共有" + _RecordCount + "条记录，以上显示的是前10条记录，请核实字段名称是否正确！</div>";


        }
        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            // Uses the same stored path as the preview, so the file the user checked is the one
            // imported.
            string _UpFilePath = Session["UpNewFileName"].ToString().Trim();
            VALVIDEX.Class._Price _VALVIDEX_CLASS = new VALVIDEX.Class._Price();
            _VALVIDEX_CLASS._Price_DummyStoreroom_GetUpFile(_UpFilePath);
            // This is written as a raw script block, and the alert shows before location.href
            // moves the browser to the list page.
            Response.Write("<script language=\"javascript\">alert('保存工作将在后台运作，根据您的文件大小稍后查看数据。');location.href='DummyStoreroom_Default.aspx';</script>");
            // Response.End stops the page here so no page markup follows the script.
            Response.End();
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
