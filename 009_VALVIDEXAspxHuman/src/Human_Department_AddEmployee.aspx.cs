/*
 * Serves the form that creates a new employee inside the department given by the DepartmentID
 * query parameter. Page_Load tags the page with the save-employee function, disables caching, sets
 * the breadcrumb and rejects requests that have no DepartmentID. The save button's server click
 * then reads every field straight from Request.Form and passes them to
 * _Human._Employee_AddEmployee together with the department. It answers with script that shows an
 * alert, sets window.returnValue and closes the window.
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
	/// Human_Department_AddEmployee 的摘要说明。
	/// </summary>
	public partial class Human_Department_AddEmployee : _Public_Page
	{
		protected Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText Alias;
		protected System.Web.UI.HtmlControls.HtmlInputPassword Pass;
		protected System.Web.UI.HtmlControls.HtmlInputPassword Pass2;
		protected System.Web.UI.HtmlControls.HtmlInputText EmployeeName;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Sex1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Sex2;
		protected System.Web.UI.HtmlControls.HtmlInputText Birthday;
		protected System.Web.UI.HtmlControls.HtmlInputText School;
		protected System.Web.UI.HtmlControls.HtmlInputText Speciality;
		protected System.Web.UI.HtmlControls.HtmlInputText Knowledge;
		protected System.Web.UI.HtmlControls.HtmlInputText CoExtension;
		protected System.Web.UI.HtmlControls.HtmlInputText HomeTel;
		protected System.Web.UI.HtmlControls.HtmlInputText Mobile;
		protected System.Web.UI.HtmlControls.HtmlInputText IdCard;
		protected System.Web.UI.HtmlControls.HtmlInputText NowAddress;
		protected System.Web.UI.HtmlControls.HtmlButton SaveEmployeeInfo;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		///用于页面加载事件
		///</summary>
		protected void Page_Load(object sender, System.EventArgs e)
        {
            //定义模块标识
            _FunctionID = FunctionIndex.人事权限_保存人员;

            //清理页面缓存
            Response.Expires = 0;

            //填充导航栏
            Control_PageTitle._SetPageTitle = new string[] { "人事权限", "人员组织管理", "新增员工" };

            // Only a missing key is caught here; an empty or non-numeric DepartmentID passes this
            // check and then makes Convert.ToInt32 throw FormatException in the save handler.
            if (Request.QueryString["DepartmentID"] == null)
			{
				PublicClass.Public_Function.ResponseWriteEnd("错误的请求");
			}
        }

		/// <summary>
		/// 保存员工信息
		/// </summary>
		protected void SaveEmployeeInfo_ServerClick(object sender, System.EventArgs e)
		{
			int departmentID = Convert.ToInt32(Request.QueryString["DepartmentID"]);

			// Fields are read from the raw post by name rather than from the server controls; each
			// must be present, since calling ToString on a missing entry throws
			// NullReferenceException.
			string alias = Request.Form["Alias"].ToString();
			string pass = Request.Form["Pass"].ToString();
			string employeeName = Request.Form["EmployeeName"].ToString();
			// The radio pair is posted under the single name Sex: the value "1" gives true, and
			// any other value gives false.
			bool sex = (Request.Form["Sex"].ToString()=="1");
			string birthday = Request.Form["Birthday"].ToString();
			string school = Request.Form["School"].ToString();
			string speciality = Request.Form["Speciality"].ToString();
			string knowledge = Request.Form["Knowledge"].ToString();
			string coExtension = Request.Form["CoExtension"].ToString();
			string homeTel = Request.Form["HomeTel"].ToString();
			string mobile = Request.Form["Mobile"].ToString();
			string idCard = Request.Form["IdCard"].ToString();
			string nowAddress = Request.Form["NowAddress"].ToString();

			int employeeID;

			//---执行代码---
			_Human cls = new _Human();
			// The birthday is passed on as the posted text, without any parsing on this page.
			cls._Employee_AddEmployee(departmentID,out employeeID, alias, pass, employeeName, sex, birthday, school, speciality, knowledge, coExtension, homeTel, mobile, idCard, nowAddress );

			// window.returnValue is the result that a showModalDialog caller receives when the
			// window closes, so 'true' tells that caller the add succeeded.
			ResponseWriteJavascriptEnd("alert('添加成功，如当前帐户需马上使用，请在“人员限制设置”中设置人员的登录时间。');window.returnValue='true';window.close();");
		}
	}
}
