/*
 * Shows and saves the logon restriction for one employee, identified by EmployeeID: the allowed
 * weekdays, a daily begin and end time, and a lock flag. _BeginRun runs on every request; it loads
 * the stored settings from _Human._LogonRestrict_GetAEmployeeSet and fills the cells and
 * checkboxes. The two times reach a client-side _GetTime call through script written into their
 * cells, with EncodeJsString escaping the text. SaveInfo_ServerClick reads the post, packs the
 * weekdays into a seven-character flag string, saves through _LogonRestrict_GetAEmployeeSave, and
 * closes the window.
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
    using System.Text;

	/// <summary>
    /// Human_LogonRestrict_Set 的摘要说明。
	/// </summary>
    public partial class Human_LogonRestrict_Set : _Public_Page
	{
		protected Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlTableCell EmployeeName;
		protected System.Web.UI.HtmlControls.HtmlTableCell LogonAlias;
		protected System.Web.UI.HtmlControls.HtmlTableCell LastRequestTime;
		protected System.Web.UI.HtmlControls.HtmlTableCell CreateTime;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Week1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Week2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Week3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Week4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Week5;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Week6;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Week7;
		protected System.Web.UI.HtmlControls.HtmlTableCell LogonBeginTime;
		protected System.Web.UI.HtmlControls.HtmlTableCell LogonEndTime;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Lock;
		protected System.Web.UI.HtmlControls.HtmlButton SaveInfo;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		///用于页面加载事件
		///</summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//清理页面缓存
			Response.Expires = 0;

			//定义模块标识
			_FunctionID = FunctionIndex.人事权限_登录限制;

			if (Request.QueryString["EmployeeID"] == null) 
			{
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求!");
			}

            //填充导航栏
            Control_PageTitle._SetPageTitle = new string[] { "人事权限", "员工登陆限制", "设置员工的登陆限制" };

			//=====开始程序====
			_BeginRun();
        }

        #region "private void  _BeginRun()	开始运行程序"
        /// <summary>
		/// 用于开始运行程序
		/// </summary>
		private void _BeginRun()
		{
			//载入数据
			int employeeID = Convert.ToInt32(Request.QueryString["EmployeeID"]);

			string employeeName, logonAlias, logonBeginTime, logonEndTime;
			DateTime lastRequestTime, createTime;

			// There are seven flags, one for each checkbox Week1 to Week7, in the same order that
			// the save handler packs them.
			bool week_1,week_2,week_3,week_4,week_5,week_6,week_7;
			bool _lock;

			_Human cls = new _Human();
			cls._LogonRestrict_GetAEmployeeSet(employeeID ,out employeeName,out logonAlias, out lastRequestTime , out createTime ,out week_1, out  week_2, out  week_3, out  week_4, out  week_5, out  week_6, out  week_7,out logonBeginTime,out logonEndTime,out _lock);


			EmployeeName.InnerText = employeeName;
			LogonAlias.InnerText = logonAlias;
			LastRequestTime.InnerHtml = lastRequestTime.ToString("yyyy年MM月dd日 HH:mm:ss");
			CreateTime.InnerHtml = createTime.ToString("yyyy年MM月dd日 HH:mm:ss");

			Week1.Checked = week_1;
			Week2.Checked = week_2;
			Week3.Checked = week_3;
			Week4.Checked = week_4;
			Week5.Checked = week_5;
			Week6.Checked = week_6;
			Week7.Checked = week_7;

			// The time goes inside a single-quoted JavaScript string within a script element, so
			// it is escaped first; otherwise a quote, backslash or < in the stored text would end
			// the literal or the element.
			LogonBeginTime.InnerHtml = "<script>_GetTime('LogonBeginTime', '" + EncodeJsString(logonBeginTime) + "');</script>";
			LogonEndTime.InnerHtml = "<script>_GetTime('LogonEndTime', '" + EncodeJsString(logonEndTime) + "');</script>";

			Lock.Checked = _lock;
        }

        /// <summary>
        /// 将文本编码为 JavaScript 字符串内容
        /// </summary>
        private static string EncodeJsString(string value)
        {
            // A null time renders as an empty string argument.
            if (value == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                // Letters and digits pass through, including non-Latin ones because
                // char.IsLetterOrDigit is Unicode-aware, and so do colon, space and hyphen. An
                // ordinary time such as 08:30 therefore stays unchanged.
                if (char.IsLetterOrDigit(c) || c == ':' || c == ' ' || c == '-')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                }
            }
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// 保存员工登陆设置
        /// </summary>
        protected void SaveInfo_ServerClick(object sender, System.EventArgs e)
        {
            // Page_Load has already run _BeginRun and reset the controls from stored data at this
            // point, so every value here must come from Request.Form rather than from the
            // controls.
            int employeeID = Convert.ToInt32(Request.QueryString["EmployeeID"]);

            // A checkbox is posted only when ticked, so a present key means 1 and a missing one
            // means 0.
            string week1Value = (Request.Form["Week1"]==null)?"0":"1";
            string week2Value = (Request.Form["Week2"]==null)?"0":"1";
            string week3Value = (Request.Form["Week3"]==null)?"0":"1";
            string week4Value = (Request.Form["Week4"]==null)?"0":"1";
            string week5Value = (Request.Form["Week5"]==null)?"0":"1";
            string week6Value = (Request.Form["Week6"]==null)?"0":"1";
            string week7Value = (Request.Form["Week7"]==null)?"0":"1";
            // Example: with Week1, Week3 and Week7 ticked, the result is "1010001". The string
            // always has seven characters, with Week1 first.
            string weekValue = week1Value +  week2Value +  week3Value +  week4Value +  week5Value +  week6Value +  week7Value;

            // The times come from posted fields named LogonBeginTime and LogonEndTime, not from
            // the table cells. Both must be posted, since ToString on a missing entry throws
            // NullReferenceException.
            string logonBeginTime = Request.Form["LogonBeginTime"].ToString();
            string logonEndTime = Request.Form["LogonEndTime"].ToString();

            // Lock follows the same rule as the weekday boxes: present in the post means locked.
            bool isLock = (Request.Form["Lock"]==null)?false:true;

            //执行操作
            _Human cls = new _Human();
            cls._LogonRestrict_GetAEmployeeSave(employeeID, weekValue, logonBeginTime, logonEndTime, isLock);

            //返回值
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
