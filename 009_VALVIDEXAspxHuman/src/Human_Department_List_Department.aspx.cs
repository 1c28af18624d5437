/*
 * Shows and edits one department, identified by DepartmentID in the query string. The first
 * request loads the name, extension, phone, memo and employee count through
 * _Human._Department_GetInfo. The save and delete buttons re-check the save-employee right, call
 * _Department_SaveInfo or _Department_Del, and then reload the parent window. Without that right,
 * the buttons are hidden and the fields are made read-only.
 */
namespace VALVIDEX.Aspx.Human
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using VALVIDEX.PublicClass;
    using VALVIDEX.Class;
    using VALVIDEX.Ascx;

	/// <summary>
    /// Human_Department_List_Department 的摘要说明。
	/// </summary>
    public partial class Human_Department_List_Department : _Public_Page
	{
		protected Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText DepartmentName;
		protected System.Web.UI.HtmlControls.HtmlInputText CoExtension;
		protected System.Web.UI.HtmlControls.HtmlInputText Tel;
		protected System.Web.UI.HtmlControls.HtmlTextArea DepartmentMemo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl AllEmployeeCount;
		protected System.Web.UI.HtmlControls.HtmlButton SaveInfo;
		protected System.Web.UI.HtmlControls.HtmlButton DelDepartmentEvent;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EventButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		///用于页面加载事件
		///</summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//定义模块标识
            _FunctionID = FunctionIndex.人事权限_组织管理;

            //===权限判断===
            if (!_Function(FunctionIndex.人事权限_保存人员))
			{
				// Hiding the buttons only affects the output; both handlers call _FunctionEnd
				// again before writing anything.
				EventButton.Visible = false;
				AllReadonly();
			}


			//清理页面缓存
			Response.Expires = 0;

            //填充导航栏
            Control_PageTitle._SetPageTitle = new string[] { "人事权限", "人员组织管理", "部门管理" };


            //判断请求是否合法
            if (Request.QueryString["DepartmentID"] == null)
			{
				PublicClass.Public_Function.ResponseWriteEnd("错误的请求");
			}


			// Skipping the load on postback keeps the user's edits in the controls instead of
			// replacing them with stored values.
			if (!IsPostBack)
			{
				_BeginRun();
			}
        }

        #region "private void _BeginRun()	开始运行程序"
        /// <summary>
		/// 用于开始运行程序
		/// </summary>
		private void _BeginRun()
		{
			//获取页面GET参数
			int departmentID = Convert.ToInt32(Request.QueryString["DepartmentID"]);

			//---载入部门信息---
			string departmentName, coExtension, tel, memo;
			int allEmployeeCount;

			_Human cls = new _Human();
			cls._Department_GetInfo(departmentID ,out departmentName , out coExtension , out tel , out memo , out allEmployeeCount);

			DepartmentName.Value = departmentName;
			CoExtension.Value = coExtension;
			Tel.Value = tel;
			DepartmentMemo.Value = memo;
			// The employee count is shown as plain text, so it is never posted and SaveInfo does
			// not touch it.
			AllEmployeeCount.InnerHtml = allEmployeeCount.ToString();
        }
        #endregion

        /// <summary>
        /// 保存部门信息
        /// </summary>
        protected void SaveInfo_ServerClick(object sender, System.EventArgs e)
        {
            //===权限判断===
            _FunctionEnd(FunctionIndex.人事权限_保存人员);


            int departmentID = Convert.ToInt32(Request.QueryString["DepartmentID"]);
            string departmentName = Request.Form["DepartmentName"].ToString();
            string coExtension = Request.Form["CoExtension"].ToString();
            string tel = Request.Form["Tel"].ToString();
            // The memo is posted under the control name DepartmentMemo, which is why that key is
            // read here.
            string memo = Request.Form["DepartmentMemo"].ToString();

            //执行代码
            _Human cls = new _Human();
            cls._Department_SaveInfo(departmentID, departmentName, coExtension, tel, memo);

            // Save and delete both end by reloading the parent window through its own href, which
            // refreshes the page hosting this one.
            ResponseWriteJavascriptEnd("parent.location.href=parent.location.href;");
        }

        /// <summary>
        ///删除一个部门事件
        /// </summary>
        protected void DelDepartmentEvent_ServerClick(object sender, System.EventArgs e)
        {
            //===权限判断===
            _FunctionEnd(FunctionIndex.人事权限_保存人员);


            int departmentID = Convert.ToInt32(Request.QueryString["DepartmentID"]);

            //---执行部门删除代码---
            _Human cls = new _Human();
            cls._Department_Del(departmentID);

            ResponseWriteJavascriptEnd("parent.location.href=parent.location.href;");
        }
    }
}
