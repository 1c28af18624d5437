/*
 * Shows one personal contact for editing and offers three actions on it. On every request
 * Page_Load checks MyAddressPersonId. _BeginRun then fills the inputs from _Address_GetPersonInfo
 * and the group dropdown from _Address_GetMyGroup. Modify writes the posted fields back, Move sets
 * the contact's group to the dropdown choice, and DelInfo makes the same group call with 0. Each
 * action closes the dialog with returnValue 'true'.
 */
using System;
using System.Web.SessionState;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Address
{
	/// <summary>
	/// Address_MyList_Set 通讯簿查阅他的个人信息
	/// </summary>
	public  partial class Address_MyList_Set : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
	{
		protected void Page_Load(object sender, EventArgs e)
		{
            //没有缓存
            this.Response.Expires = 0;
            //当前页的模块索引
            _FunctionID = FunctionIndex.UserAddress;

            if (Request.QueryString["MyAddressPersonId"]==null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }
            // There is no IsPostBack check, so the controls are refilled on postbacks too. The
            // click handlers read Request.Form directly, and this rebinding does not alter those
            // values.
            _BeginRun();

		}
      
        /// <summary>
        /// 开始输出信息
        /// </summary>
        private void _BeginRun()
        {
            //显示他的信息
            int MyAddressPersonId=Convert.ToInt32(Request.QueryString["MyAddressPersonId"]);
            int Sex;
            string _PersonName,_Email,_BirthDay,_Tel,_HomeTel,_Mobile,_MessageTel,_Fax;
            string _HomePage,_MessageTool,_HomeAddress,_NowAddress,_MyMemo;
            string _ErectTime;
            VALVIDEX.Class._Address myadd=new VALVIDEX.Class._Address ();
            myadd._Address_GetPersonInfo(MyAddressPersonId,out _PersonName,out _Email,out Sex,out _BirthDay,out _Tel,
                out _HomeTel,out _Mobile,out _MessageTel,out _Fax,out _HomePage,out _MessageTool,
                out _HomeAddress,out _NowAddress,out _MyMemo,out _ErectTime);
            // Only 1 checks Sex1; every other value checks Sex0.
            if (Sex==1)
            {
                Sex1.Checked=true;
            }
            else
            {
                Sex0.Checked=true;
            }
       
            PersonName.Value    = _PersonName;
            // Formats as a four-digit year, a two-digit month and a two-digit day, each followed
            // by 年, 月 and 日.
            ErectTime.InnerHtml = Convert.ToDateTime(_ErectTime).ToString("yyyy年MM月dd日");
            Email.Value         = _Email;
            Tel.Value           = _Tel;
            HomeTel.Value       = _HomeTel;
            Mobile.Value        = _Mobile;
            MessageTel.Value    = _MessageTel;
            Fax.Value           = _Fax;
            HomePage.Value      = _HomePage;
            MessageTool.Value   = _MessageTool;
            HomeAddress.Value   = _HomeAddress;
            NowAddress.Value    = _NowAddress;
            MyMemo.Value        = _MyMemo;

            // An empty birthday leaves the field blank instead of being parsed, since
            // Convert.ToDateTime on an empty string throws FormatException.
            if (_BirthDay != "")
            {
                BirthDay.Value  = Convert.ToDateTime(_BirthDay).ToString("yyyy年MM月dd日");
            }
            //申明标题信息
            Control_PageTitle._SetPageTitle = new string[] { "信息功能", "通讯录", "查看[" + _PersonName + "]详细信息" };
            //输出文件夹信息
            AddressMyFolder.DataSource = myadd._Address_GetMyGroup(); 
            // The dropdown shows GroupName and posts AddressGroupID, which Move_ServerClick reads
            // as the target group.
            AddressMyFolder.DataTextField = "GroupName";
            AddressMyFolder.DataValueField = "AddressGroupID";
            AddressMyFolder.DataBind();
        }
        /// <summary>
        /// 修改个人资料
        /// </summary>
        protected void Modify_ServerClick(object sender, EventArgs e)
        {
            int MyAddressPersonId = Convert.ToInt32(Request.QueryString["MyAddressPersonId"]);
            
            // As on the add page, every field must be posted or Trim throws, and a missing Sex
            // becomes 0.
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

            if( PersonName == "" )
            {
                ResponseWriteJavascript( "alert('联系人名称不能为空！');" );
                return;
            }

            VALVIDEX.Class._Address myadd=new VALVIDEX.Class._Address ();
            // Email precedes Sex and BirthDay follows it, matching the add call's order rather
            // than the form order.
            myadd._Address_SetAMyInfo(MyAddressPersonId,PersonName,Email,Sex,BirthDay,
                Tel,HomeTel,Mobile,MessageTel,Fax,HomePage,MessageTool,HomeAddress,NowAddress,MyMemo);
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }


        /// <summary>
        /// 移动联系人到新的文件夹
        /// </summary>
        protected void Move_ServerClick(object sender, EventArgs e)
        {
            int MyAddressPersonId=Convert.ToInt32(Request.QueryString["MyAddressPersonId"]);
            // AddressMyFolder posts the selected AddressGroupID from the dropdown bound in
            // _BeginRun.
            int GroupId=Convert.ToInt32(Request.Form["AddressMyFolder"]);
            VALVIDEX.Class._Address myadd=new VALVIDEX.Class._Address ();
            myadd._Address_PathSet(MyAddressPersonId,GroupId);
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }

        /// <summary>
        /// Reuses _Address_PathSet with group ID 0 rather than a separate delete call; what 0 does
        /// is decided inside _Address_PathSet.
        /// </summary>
        protected void DelInfo_ServerClick(object sender, EventArgs e)
        {
            int MyAddressPersonId=Convert.ToInt32(Request.QueryString["MyAddressPersonId"]);
            VALVIDEX.Class._Address myadd=new VALVIDEX.Class._Address ();
            myadd._Address_PathSet(MyAddressPersonId,0);
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
