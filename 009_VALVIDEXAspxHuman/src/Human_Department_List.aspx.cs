/*
 * Shows and edits one employee's record, identified by EmployeeID in the query string, within the
 * department given by DepartmentID. On the first request, _BeginRun loads the stored record
 * through _Human._Employee_GetInfo and copies it into the form controls. The save and delete
 * buttons each re-check the save-employee right, read their values from Request.Form or the query
 * string, and call _Employee_SaveInfo or _Employee_Del. Users without that right get the same page
 * with the buttons hidden and every field read-only.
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
    /// Human_Department_List 的摘要说明。
    /// </summary>
    public partial class Human_Department_List : _Public_Page
    {
        protected Control_PageTitle Control_PageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputText EmployeeName;
        protected System.Web.UI.HtmlControls.HtmlTableCell Alias;
        protected System.Web.UI.HtmlControls.HtmlTableCell CreateTime;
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
        protected System.Web.UI.HtmlControls.HtmlTextArea HomeMemo;
        protected System.Web.UI.HtmlControls.HtmlTextArea Symptom;
        protected System.Web.UI.HtmlControls.HtmlTextArea WorkMemo;
        protected System.Web.UI.HtmlControls.HtmlTextArea Exigence;
        protected System.Web.UI.HtmlControls.HtmlTextArea Memo;
        protected System.Web.UI.HtmlControls.HtmlButton SaveEmployeeInfo;
        protected System.Web.UI.HtmlControls.HtmlButton DelEmployeeEvent;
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
                // Hiding EventButton and calling AllReadonly only change what is rendered; the
                // click handlers below still call _FunctionEnd with the same right before changing
                // anything.
                EventButton.Visible = false;
                AllReadonly();
            }


            //清理页面缓存
            Response.Expires = 0;

            //填充导航栏
            Control_PageTitle._SetPageTitle = new string[] { "人事权限", "人员组织管理" , "人员管理" };


            //判断请求是否合法
            if (Request.QueryString["EmployeeID"] == null || Request.QueryString["DepartmentID"] == null)
            {
                // Both IDs are required because the delete handler needs DepartmentID as well as
                // EmployeeID.
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }


            // Loading only on the first request keeps the values the user just posted in the
            // controls, so a postback does not overwrite the edits with stored data.
            if (!IsPostBack)
            {
                _BeginRun();
            }
        }


        #region "private void _BeginRun() 开始运行程序"
        /// <summary>
        /// 用于开始运行程序
        /// </summary>
        private void _BeginRun()
        {
            //获取页面GET参数
            int empLoyeeID = Convert.ToInt32(Request.QueryString["EmployeeID"]);

            //=====载入参数信息=====
            bool sex;
            DateTime createTime;

            string employeeName, alias, school, speciality, knowledge, homeMemo, symptom, workMemo, exigence;
            string memo;

            string coExtension, homeTel, mobile, idCard, nowAddress;

            string birthday;

            _Human cls = new _Human();
            // Every value comes back through out parameters; the birthday arrives as text, while
            // the creation time arrives as a DateTime.
            cls._Employee_GetInfo(empLoyeeID, out alias, out employeeName, out sex, out birthday, out school, out speciality, out knowledge, out coExtension, out homeTel, out mobile, out idCard, out nowAddress, out homeMemo, out symptom, out workMemo, out exigence, out memo, out createTime);


            //填充数据
            EmployeeName.Value = employeeName;
            // Alias and the creation time go into table cells, so they are display-only and are
            // never posted back; the save handler leaves them unchanged.
            Alias.InnerText = alias;
            // The format gives a four-digit year, two-digit month and day with the 年/月/日
            // characters, and a 24-hour time with seconds.
            CreateTime.InnerHtml = createTime.ToString("yyyy年MM月dd日 HH:mm:ss");

            // A stored true checks Sex1 and false checks Sex2, which matches the save handler
            // treating a posted "1" as true.
            if (sex)
            {
                Sex1.Checked = true;
            }
            else
            {
                Sex2.Checked = true;
            }


            // An empty birthday stays empty, and any other text is parsed with Convert.ToDateTime
            // and rewritten as yyyy-MM-dd. Text that does not parse throws FormatException, and a
            // null value parses to DateTime.MinValue and shows as 0001-01-01.
            Birthday.Value = (birthday == "") ? "" : Convert.ToDateTime(birthday).ToString("yyyy-MM-dd");

            School.Value = school;
            Speciality.Value = speciality;
            Knowledge.Value = knowledge;

            CoExtension.Value = coExtension;
            HomeTel.Value = homeTel;
            Mobile.Value = mobile;
            IdCard.Value = idCard;
            NowAddress.Value = nowAddress;

            HomeMemo.Value = homeMemo;
            Symptom.Value = symptom;
            WorkMemo.Value = workMemo;

            Exigence.Value = exigence;
            Memo.Value = memo;
        }
        #endregion


        /// <summary>
        /// 保存员工信息
        /// </summary>
        protected void SaveEmployeeInfo_ServerClick(object sender, System.EventArgs e)
        {
            //===权限判断===
            _FunctionEnd(FunctionIndex.人事权限_保存人员);

            // The employee comes from the query string, not the form, so the record saved is the
            // one the page was opened for.
            int employeeID = Convert.ToInt32(Request.QueryString["EmployeeID"]);

            // Only the editable fields are read; each must be posted, as ToString on a missing
            // entry throws NullReferenceException.
            string employeeName = Request.Form["EmployeeName"].ToString();
            bool sex = (Request.Form["Sex"].ToString() == "1");
            string birthday = Request.Form["Birthday"].ToString();
            string school = Request.Form["School"].ToString();
            string speciality = Request.Form["Speciality"].ToString();
            string knowledge = Request.Form["Knowledge"].ToString();
            string coExtension = Request.Form["CoExtension"].ToString();
            string homeTel = Request.Form["HomeTel"].ToString();
            string mobile = Request.Form["Mobile"].ToString();
            string idCard = Request.Form["IdCard"].ToString();
            string nowAddress = Request.Form["NowAddress"].ToString();
            string homeMemo = Request.Form["HomeMemo"].ToString();
            string symptom = Request.Form["Symptom"].ToString();
            string workMemo = Request.Form["WorkMemo"].ToString();
            string exigence = Request.Form["Exigence"].ToString();
            string memo = Request.Form["Memo"].ToString();

            // DropDownList_Domain is optional: when no such field is posted, an empty domain ID is
            // passed to _Employee_SaveInfo.
            string domainID = "";
            if(Request.Form["DropDownList_Domain"]!=null)
            {
                domainID = Request.Form["DropDownList_Domain"].ToString();
            }

            //执行人员数据保存操作
            _Human cls = new _Human();
            // Unlike delete, saving writes no script, so the same page is rendered again showing
            // the posted values.
            cls._Employee_SaveInfo(employeeID, employeeName, sex, birthday, school, speciality, knowledge, coExtension, homeTel, mobile, idCard, nowAddress, homeMemo, symptom, workMemo, exigence, memo, domainID);
        }

        /// <summary>
        /// 删除一个员工事件
        /// </summary>
        protected void DelEmployeeEvent_ServerClick(object sender, System.EventArgs e)
        {
            //===权限判断===
            _FunctionEnd(FunctionIndex.人事权限_保存人员);


            int empLoyeeID = Convert.ToInt32(Request.QueryString["EmployeeID"]);
            // The department ID is passed along with the employee ID to _Employee_Del.
            int departmentID = Convert.ToInt32(Request.QueryString["DepartmentID"]);

            _Human cls = new _Human();
            cls._Employee_Del(departmentID, empLoyeeID);

            // Assigning the parent window's href to itself reloads the page that hosts this one,
            // so its lists are rebuilt without the deleted employee.
            ResponseWriteJavascriptEnd("parent.location.href=parent.location.href;");
        }
    }
}
