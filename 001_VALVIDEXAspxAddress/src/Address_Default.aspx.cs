/*
 * Tags the address-book main page with the UserAddress module index for the shared base page, and
 * sets Response.Expires to 0 against caching.
 */
using System;
using System.Web.SessionState;

namespace VALVIDEX.Aspx.Address
{
    /// <summary>
    /// Address_Default 地址簿主程序
    /// </summary>
    public  partial class Address_Default : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //当前页的模块索引
            _FunctionID = FunctionIndex.UserAddress;
            //没有缓存
            this.Response.Expires = 0;
        }
    }
}
