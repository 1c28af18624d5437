/*
 * Lists the contacts in one personal group. _BeginRun passes the ValueID query value to
 * _Address_GetMyInfo and binds the returned table to DataGridAddress. It then builds the page
 * title from the group name that the same call returns.
 */
using System;
using VALVIDEX.PublicClass;
using System.Web.SessionState;

namespace VALVIDEX.Aspx.Address
{
	/// <summary>
	/// Address_MyList 通讯录树的右边，查看每一个组中的人员列表
	/// </summary>
	public  partial class Address_MyList : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
	{
		protected void Page_Load(object sender, EventArgs e)
		{
            //没有缓存
            this.Response.Expires = 0;
            //当前页面的模块索引
            _FunctionID = FunctionIndex.UserAddress;
            // Only the presence of ValueID is checked; a non-numeric value throws in
            // Convert.ToInt32.
            if (Request.QueryString["ValueID"]==null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }
            _BeginRun();
		}

        /// <summary>
        /// 开始输出应有的信息
        /// </summary>
        private void _BeginRun()
        {
            string GroupName;
            //标示，是哪一个文件夹
            int ValueID=Convert.ToInt32(Request.QueryString["ValueID"]);
            //人员列表
            VALVIDEX.Class._Address myAddress = new VALVIDEX.Class._Address();
            // GroupName comes back as an out value from this same query, so the title can only be
            // set after this call.
            System.Data.DataTable dt=myAddress._Address_GetMyInfo (ValueID,out GroupName);
           
            DataGridAddress.DataSource=dt;
            _GridViewStyle(DataGridAddress,20);
            DataGridAddress.DataBind();

            //申明标题
            Control_PageTitle._SetPageTitle = new string[] { "信息功能", "通讯录",
                "我的个人通讯录 - [" + GroupName + "]" };

        }
	}
}
