/*
 * Shows one of two fixed contact lists, picked by the ValueID query value. Page_Load rejects
 * requests without ValueID and sets the title. _BeginRun then fetches the rows once and binds them
 * to the grid that matches the value.
 */
using System;
using System.Web.SessionState;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Address
{
	/// <summary>
	/// Address_List 这个页面主要是公司内部和客户信息的显示
	/// </summary>
	public partial class Address_List : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
		protected void Page_Load(object sender, EventArgs e)
		{
            //没有缓存
            this.Response.Expires = 0;
            //当前页模块的索引
            _FunctionID = FunctionIndex.UserAddress;
            // Only the presence of ValueID is checked here; a non-numeric ValueID makes
            // Convert.ToInt32 in _BeginRun throw FormatException.
            if (Request.QueryString["ValueID"]==null)
            {
                Public_Function.ResponseWriteEnd("错误得请求！");
            }
            //标题
            Control_PageTitle._SetPageTitle = new string[]{"我得信息功能","通讯簿"};

            //开始输出应该有的内容
            _BeginRun();
		}

        /// <summary>
        /// 开始输出内容
        /// </summary>
        private void _BeginRun()
        {
            int ValueID = Convert.ToInt32(Request.QueryString["ValueID"]);
            VALVIDEX.Class._Address myAddress = new  VALVIDEX.Class._Address ();
            System.Data.DataTable dt=myAddress._Address_GetAddress(ValueID);
            // -1 and -2 are the two fixed leaves that Address_Tree emits; -1 fills DataGrid_Co and
            // -2 fills Datagrid_Crm.
            switch (ValueID)
            {
                  case -1:
                        DataGrid_Co.DataSource=dt;
                        _GridViewStyle(DataGrid_Co,20); 
                        DataGrid_Co.DataBind();
                        break;
                  case -2:            
                        Datagrid_Crm.DataSource=dt;
                        _GridViewStyle(Datagrid_Crm,20);
                        Datagrid_Crm.DataBind();
                        break;
                  // Any other ID, including a personal group ID, binds nothing, although
                  // _Address_GetAddress has already run.
                  default:
                        break;
            }
        }
	}
}
