/*
 * Lets the user edit the Excel column names that map an uploaded sheet to virtual stock fields.
 * Each load reads the current mapping from _Price through fourteen ref strings into text inputs.
 * The save click reads the posted inputs back by name, trims them and passes them in the same
 * order to _Price_DummyStoreroom_SaveExcelFieldType. It then answers with script that sets
 * window.returnValue to 'true' and closes the window, so the opening window can tell a save
 * happened.
 */
using System;
using System.Web.Profile;
using System.Web.UI.HtmlControls;

namespace VALVIDEX.Aspx.DummyStoreroom
{
    /// <summary>
    /// DummyStoreroom_BatcnInput_TableSet.aspx 的摘要说明
    /// </summary>
    public class DummyStoreroom_BatcnInput_TableSet : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        /// <summary>
        /// Each input's posted name must match the Request.Form key read in SaveInfo_ServerClick,
        /// such as "ModelName" for this one.
        /// </summary>
        protected HtmlInputText ModelName;
        protected HtmlInputText ManufacturerName;
        protected HtmlInputText EnvelopName;
        protected HtmlInputText BatchName;
        protected HtmlInputText Number;
        protected HtmlInputText Price;
        protected HtmlInputText Tax;
        protected HtmlInputText MoneyTypeName;
        protected HtmlInputText Remark;
        protected HtmlInputText Time;
        protected HtmlInputText Company;
        protected HtmlInputText Tel;
        protected HtmlInputText Fax;
        protected HtmlInputText TableName;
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
            Control_PageTitle._SetPageTitle = new string[] { "批量虚拟库存Excel设置" };
            // _BeginRun also runs on the save postback, but the click handler reads Request.Form
            // rather than these controls, so refilling them here does not change what gets saved.
            _BeginRun();
        }

        private void _BeginRun()
        {
            // Each value starts empty so it can be passed by ref, and a field the loader leaves
            // alone shows as an empty input.
            string _ModelName = "", _ManufacturerName = "", _EnvelopName = "", _BatchName = "", _Number = "", _Price = "", _Tax = "", _MoneyTypeName = "", _Time = "", _Company = "", _Tel = "", _Fax = "", _Remark = "", _TableName = "";
            VALVIDEX.Class._Price _VALVIDEX_CLASS = new VALVIDEX.Class._Price();
            _VALVIDEX_CLASS._Price_DummyStoreroom_GetExcelFieldType(ref _ModelName, ref _ManufacturerName, ref _EnvelopName, ref _BatchName,
                ref _Number, ref _Price, ref _Tax, ref _MoneyTypeName, ref _Time, ref _Company, ref _Tel, ref _Fax, ref _Remark, ref _TableName);

            // Values go in raw, since an input holds text for editing, unlike the read-only pages
            // that HtmlEncode into cells.
            ModelName.Value = _ModelName;
            ManufacturerName.Value = _ManufacturerName;
            EnvelopName.Value = _EnvelopName;
            BatchName.Value = _BatchName;
            Number.Value = _Number;
            Price.Value = _Price;
            Tax.Value = _Tax;
            MoneyTypeName.Value = _MoneyTypeName;
            Time.Value = _Time;
            Company.Value = _Company;
            Tel.Value = _Tel;
            Fax.Value = _Fax;
            Remark.Value = _Remark;
            TableName.Value = _TableName;
        }

        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {

            // Trim turns "  Model " into "Model". If a field is absent from the post, Request.Form
            // returns null and Trim throws, so all fourteen inputs must be posted.
            string _ModelName = Request.Form["ModelName"].Trim();
            string _ManufacturerName = Request.Form["ManufacturerName"].Trim();
            string _EnvelopName = Request.Form["EnvelopName"].Trim();
            string _BatchName = Request.Form["BatchName"].Trim();
            string _Number = Request.Form["Number"].Trim();
            string _Price = Request.Form["Price"].Trim();
            string _Tax = Request.Form["Tax"].Trim();
            string _MoneyTypeName = Request.Form["MoneyTypeName"].Trim();
            string _Time = Request.Form["Time"].Trim();
            string _Company = Request.Form["Company"].Trim();
            string _Tel = Request.Form["Tel"].Trim();
            string _Fax = Request.Form["Fax"].Trim();
            string _Remark = Request.Form["Remark"].Trim();
            string _TableName = Request.Form["TableName"].Trim();
            VALVIDEX.Class._Price _VALVIDEX_CLASS = new VALVIDEX.Class._Price();
            // Arguments follow the same field order as the Get call in _BeginRun, and swapping two
            // would store one column name under another field.
            _VALVIDEX_CLASS._Price_DummyStoreroom_SaveExcelFieldType(_ModelName, _ManufacturerName, _EnvelopName, _BatchName,
                _Number, _Price, _Tax, _MoneyTypeName, _Time, _Company, _Tel, _Fax, _Remark, _TableName);

            // Sets window.returnValue to the string 'true' for the window that opened this one,
            // then closes it.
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
