/*
 * Lists the roles for one employee, identified by EmployeeID, with one checkbox per role, and
 * saves the ticked set. _BeginRun fetches the roles from _Human._Function_ListMyRole, adds a
 * RoleChecked column holding checkbox HTML, and binds the grid. SaveSet_ServerClick collects the
 * ticked boxes from the post, stores them with _Function_SaveMyRole, and calls _BeginRun again so
 * the grid shows the saved state.
 */
namespace VALVIDEX.Aspx.Human
{
    using System;
    using System.Data;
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
    /// Human_Function_List 的摘要说明。
    /// </summary>
    public partial class Human_Function_List : _Public_Page
    {
		protected Control_PageTitle Control_PageTitle;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlButton SaveSet;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EventButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		///用于页面加载事件
		///</summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//清理页面缓存
			Response.Expires = 0;

			//定义模块标识
            _FunctionID = FunctionIndex.人事权限_人员权限;


            //===权限判断===
            if(!_Function(FunctionIndex.人事权限_保存人员权限))
            {
                EventButton.Visible = false;
                AllReadonly();
            }

            //填充导航栏
            Control_PageTitle._SetPageTitle = new string[] { "人事权限", "人员权限管理" };


			if (Request.QueryString["EmployeeID"] == null) 
			{
				PublicClass.Public_Function.ResponseWriteEnd("错误的请求");
			}


			if (!IsPostBack)
			{
				_BeginRun();
			}
        }


        #region "private void  _BeginRun()	开始运行程序"
        /// <summary>
		/// 用于开始运行程序
		/// </summary>
		private void _BeginRun()
		{
			int employeeID = Convert.ToInt32(Request.QueryString["EmployeeID"]);

			//载入数据
			_Human cls = new _Human();
			DataTable DT = cls._Function_ListMyRole(employeeID);

			// RoleChecked is a new string column that the loop fills with ready-made checkbox
			// markup for each row.
			DT.Columns.Add("RoleChecked");

			string checkedHtml;
			for (int i = 0;i < DT.Rows.Count ;i++)
			{
				int temp_roleID = Convert.ToInt32(DT.Rows[i]["RoleID"]);
				bool temp_haveChild = Convert.ToBoolean(DT.Rows[i]["HaveChild"]);

				// HaveChild decides the initial tick: for RoleID 12 with HaveChild true, the cell
				// gets a checkbox named Role_12 with value 12 and the checked attribute set.
				checkedHtml = temp_haveChild? "checked":"";

				DT.Rows[i]["RoleChecked"] = "<input type=\"checkbox\" value=\"" + temp_roleID + "\" name=\"Role_" + temp_roleID + "\" " + checkedHtml + " style=\"border:0px\">";
			}

			GridView_List.DataSource = DT;
            _GridViewStyle(GridView_List);
			GridView_List.DataBind();
		}


		#endregion

		/// <summary>
		/// 保存人员权限设置
		/// </summary>
        protected void SaveSet_ServerClick(object sender, System.EventArgs e)
        {

            //===权限判断===
            _FunctionEnd(FunctionIndex.人事权限_保存人员权限);

            string roleID_All = "";

			int employeeID = Convert.ToInt32(Request.QueryString["EmployeeID"]);

			for (int i = 0;i < Request.Form.Keys.Count ;i++) 
			{
				// IndexOf returning 0 means the key starts with Role_. Browsers post only ticked
				// checkboxes, so only the chosen roles reach this branch.
				if (Request.Form.Keys[i].IndexOf("Role_") == 0) 
				{
					int temp_roleID = Convert.ToInt32(Request.Form[i]);
					// Example: ticked roles 12 and 15 give "12;15;" with a trailing semicolon, and
					// no ticks give an empty string. A non-numeric value throws FormatException.
					roleID_All =  roleID_All + temp_roleID + ";";
				}
			}


			//执行代码
			_Human cls = new _Human();
			cls._Function_SaveMyRole(employeeID, roleID_All);

			// Page_Load skips _BeginRun on postback, so this call is what rebuilds the grid after
			// saving.
			_BeginRun();
		}

    }
}
