/*
 * Adds a contact to the personal group named by the GroupID query value. Page_Load only checks
 * that GroupID is present and sets the title. On the Add click, the handler reads and trims the
 * posted fields and refuses an empty name with an alert. Otherwise it stores the contact and
 * closes the dialog.
 */
using System;
using System.Web.SessionState;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Address
{
	/// <summary>
	/// Address_MyList_Add 添加文件夹
	/// </summary>
	public  partial class Address_MyList_Add : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
	{
		protected void Page_Load(object sender, EventArgs e)
		{
            //没有缓存
            this.Response.Expires = 0;
            //当前页的模块索引
            _FunctionID = FunctionIndex.UserAddress;

            if (Request.QueryString["GroupID"]==null)
            {
                Public_Function.ResponseWriteEnd("错误的请求");
            }
            //标题
            Control_PageTitle._SetPageTitle = new string[]{"信息功能","通讯录","添加一个新的通讯录信息"};
        }

        /// <summary>
        /// 根据用户的请求，添加新的通讯信息
        /// </summary>
        protected void Add_ServerClick(object sender, EventArgs e)
        {
            // GroupID is read again from the query string on postback; a non-numeric value throws
            // FormatException here.
            int GroupID = Convert.ToInt32(Request.QueryString["GroupID"]);

            // Every posted field must exist, because Trim on a missing form value throws
            // NullReferenceException. Sex is not trimmed, and a missing Sex becomes 0 through
            // Convert.ToInt32.
            string PersonName = Request.Form["PersonName"].Trim();
            int Sex = Convert.ToInt32(Request.Form["Sex"]);
            string Email = Request.Form["Email"].Trim();
            string Tel = Request.Form["Tel"].Trim();
            string HomeTel = Request.Form["HomeTel"].Trim();
            string Mobile = Request.Form["Mobile"].Trim();
            string MessageTel = Request.Form["MessageTel"].Trim();
            string Fax = Request.Form["Fax"].Trim();
            string HomePage = Request.Form["HomePage"].Trim();
            string MessageTool = Request.Form["MessageTool"].Trim();
            string HomeAddress = Request.Form["HomeAddress"].Trim();
            string NowAddress = Request.Form["NowAddress"].Trim();
            string MyMemo = Request.Form["MyMemo"].Trim();
            string BirthDay = Request.Form["BirthDay"].Trim();

            if (PersonName == "")
            {
                ResponseWriteJavascript("alert('联系人名称不能为空！');");
                return;
            }

            VALVIDEX.Class._Address myadd=new VALVIDEX.Class._Address ();
            // The argument order differs from the reading order: Email comes before Sex, and
            // BirthDay follows Sex.
            myadd._Address_SetAddAMyInfo(GroupID,PersonName,Email,Sex,BirthDay,
                Tel,HomeTel,Mobile,MessageTel,Fax,HomePage,MessageTool,HomeAddress,NowAddress,MyMemo);
            // Hands the string 'true' back to the opener through window.returnValue, then closes
            // the window.
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");

        }
	}
}
