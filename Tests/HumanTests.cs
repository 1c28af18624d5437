/*
 * Drives the human-resources pages of the running site over HTTP, mostly as the shared
 * administrator browser, and checks the returned HTML and, in places, rows queried straight from
 * the database. Each instance takes a six-character suffix from a new GUID and appends it to every
 * name it creates, so tests sharing one site and database never collide. The helpers create a
 * department, an employee or a role through the admin forms, then find the new numeric ID by
 * matching the created name in the tree or list page. Later requests address the created item by
 * that ID. The With extension appends extra name/value pairs to a list of form fields.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
    /// <summary>
    /// 人事权限：分公司、部门和员工、角色和权限、登录限制、采购价格授权、名称检查
    /// </summary>
    [Collection("Site")]
    public class HumanTests
    {
        /// <summary>
        /// Path prefix, relative to the site base, for every human-resources page used below.
        /// </summary>
        const string H = "Aspx/Human/";
        /// <summary>
        /// Page text shown when the logged-on employee lacks the right for a function; tests check
        /// for it as a substring.
        /// </summary>
        const string Refused = "对不起，您没有使用该功能的权限！";
        readonly SiteFixture site;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own suffix of six hex
        /// characters.
        /// </summary>
        readonly string u = Guid.NewGuid().ToString("N").Substring(0, 6);
        public HumanTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Returns the new department's ID. int.Parse gets an empty string and throws
        /// FormatException if the name is missing from the tree, so a failed add fails the test
        /// here.
        /// </summary>
        int AddDepartment(string name)
        {
            site.Admin.Post(H + "Human_Department_AddDepartment.aspx", "SaveInfo", "DepartmentName", name, "CoExtension", "801", "Tel", "", "DepartmentMemo", "");
            // Department nodes in the tree carry the key 'departmentID;0', and the capture takes
            // the number before ";0" in front of the exact name.
            return int.Parse(Regex.Match(site.Admin.Get(H + "Human_Department_Tree.aspx"), "'(\\d+);0', true\\)\">" + name + "<").Groups[1].Value);
        }

        int AddEmployee(int department, string alias, string name, string pass)
        {
            // The password is sent twice for the confirmation field. The birthday 1990-5-6 is
            // checked later in its reformatted form, 1990-05-06.
            string html = site.Admin.Post(H + "Human_Department_AddEmployee.aspx?DepartmentID=" + department, "SaveEmployeeInfo", "Alias", alias, "Pass", pass, "Pass2", pass, "EmployeeName", name,
                "Sex", "0", "Birthday", "1990-5-6", "School", "复旦", "Speciality", "", "Knowledge", "", "CoExtension", "", "HomeTel", "", "Mobile", "139", "IdCard", "", "NowAddress", "");
            Assert.Contains("添加成功", html);
            // Employee nodes carry the key 'departmentID;employeeID', so the department part
            // anchors the match to the node under this department.
            return int.Parse(Regex.Match(site.Admin.Get(H + "Human_Department_Tree.aspx"), "'" + department + ";(\\d+)', true\\)\">" + name + "<").Groups[1].Value);
        }

        int AddRole(string name)
        {
            // The role is later expected to show as the public role type (公共角色) on its modify
            // page.
            site.Admin.Post(H + "Human_Role_AddNew.aspx", "SubmitEvent", "RoleName", name, "RoleMemo", "说明" + name, "RoleTypeID", "1");
            // Singleline lets the lazy .*? cross line breaks from the name cell to the first Set
            // link after it, which is this role's row.
            return int.Parse(Regex.Match(site.Admin.Get(H + "Human_Role_List.aspx"), "<td>" + name + "</td>.*?Human_Role_Set.aspx\\?RoleID=(\\d+)", RegexOptions.Singleline).Groups[1].Value);
        }

        /// <summary>
        /// A fresh Browser carries no admin cookies, so each call is an independent logon attempt.
        /// </summary>
        string LogonMessage(string alias, string pass)
        {
            Browser browser = new Browser(site.BaseUrl);
            string html = browser.Post("Logon.aspx", "Logon", "Name", alias, "Pass", pass);
            // Returns an empty string when the logon lands on the desktop page. Otherwise it
            // returns the text of the JavaScript alert, and it also returns an empty string if the
            // page has no alert.
            return browser.LastUrl.Contains("Default_Desktop") ? "" : Regex.Match(html, "alert\\( '([^']*)' \\)").Groups[1].Value;
        }

        [Fact]
        public void FilialeAddListModifyAndItsManagerMayEnterIt()
        {
            // Adding a branch company also creates a storeroom and a storage position named in the
            // same form.
            string html = site.Admin.Post(H + "Human_FilialeManage_Add.aspx", "SaveFilialeInfo", "FilialeName", "分公司" + u, "FilialeAlias", "f" + u, "FilialeAddress", "上海" + u,
                "DefaultStoreroomAddress", "", "StoreroomHouse", "库房" + u, "PositionName", "位置" + u);
            Assert.Contains("window.close()", html);
            // Exactly one joined row proves the storeroom and position belong to the new branch.
            Assert.Equal(1L, site.Sql("SELECT COUNT(*) FROM StoreroomHouse h JOIN StoreroomPosition p ON p.StoreroomHouseID=h.StoreroomHouseID JOIN Filiale f ON f.FilialeID=h.FilialeID WHERE h.HouseRoomName='库房" + u + "' AND p.PositionName='位置" + u + "' AND f.FilialeName='分公司" + u + "'"));
            html = site.Admin.Get(H + "Human_FilialeManage_Default.aspx");
            // The alias entered as "f"+u is listed in upper case, and the manager column starts as
            // the system administrator.
            Match row = Regex.Match(html, "<td>分公司" + u + "</td><td>F" + u.ToUpper() + "</td><td>系统管理员</td><td>上海" + u + "</td><td>0</td><td>是</td>.*?FilialeID=(\\d+)'");
            Assert.True(row.Success);
            // A fresh admin logon is used so the desktop's branch switcher is built after the
            // branch exists.
            Assert.Contains(">分公司" + u + "</option>", site.Logon("admin", "admin").Get("Aspx/Default_DesktopAmity.aspx"));
            int manager = AddEmployee(AddDepartment("经理部门" + u), "m" + u, "经理" + u, "p");
            string set = H + "Human_FilialeManage_Set.aspx?FilialeID=" + row.Groups[1].Value;
            // Renaming the branch and naming the new employee as manager; after this the last list
            // column is expected to read 否 instead of 是.
            site.Admin.Post(set, "SaveFilialeInfo", "FilialeName", "新分公司" + u, "FilialeAlias", "g" + u, "FilialeAddress", "北京", "DefaultStoreroomAddress", "", "DropDownList_ManagerPerson", manager.ToString());
            Assert.Contains("<td>新分公司" + u + "</td><td>G" + u.ToUpper() + "</td><td>经理" + u + "</td><td>北京</td><td>0</td><td>否</td>", site.Admin.Get(H + "Human_FilialeManage_Default.aspx"));
            // The edit page must preselect the manager in its drop-down.
            Assert.Contains("<option selected=\"selected\" value=\"" + manager + "\">经理" + u + "</option>", site.Admin.Get(set));
        }

        [Fact]
        public void DepartmentsAndEmployeesInTheTreeWithPartTimePostsAndDeletes()
        {
            int department = AddDepartment("部门" + u);
            int employee = AddEmployee(department, "e" + u, "员工" + u, "p");
            string list = H + "Human_Department_List.aspx?DepartmentID=" + department + "&EmployeeID=" + employee;
            string html = site.Admin.Get(list);
            Assert.Contains("<td id=\"Alias\">e" + u + "</td>", html);
            // The birthday posted as 1990-5-6 is shown zero-padded.
            Assert.Contains("value=\"1990-05-06\"", html);
            // Sex "0" from AddEmployee renders as the radio with id Sex2.
            Assert.Contains("id=\"Sex2\" type=\"radio\" name=\"Sex\" checked=\"checked\"", html);
            site.Admin.Post(list, "SaveEmployeeInfo", "EmployeeName", "改名" + u, "Sex", "1", "Birthday", "", "School", "", "Speciality", "", "Knowledge", "", "CoExtension", "",
                "HomeTel", "", "Mobile", "", "IdCard", "", "NowAddress", "", "HomeMemo", "", "Symptom", "", "WorkMemo", "工作" + u, "Exigence", "", "Memo", "");
            html = site.Admin.Get(list);
            Assert.Contains("value=\"改名" + u + "\"", html);
            Assert.Contains(">工作" + u + "</textarea>", html);
            string departmentPage = H + "Human_Department_List_Department.aspx?DepartmentID=" + department;
            site.Admin.Post(departmentPage, "SaveInfo", "DepartmentName", "部门" + u, "CoExtension", "802", "Tel", "", "DepartmentMemo", "备注" + u);
            html = site.Admin.Get(departmentPage);
            Assert.Contains(">备注" + u + "</textarea>", html);
            // The department counts one employee, the one added above.
            Assert.Contains("<span id=\"AllEmployeeCount\">1</span>", html);

            int other = AddDepartment("兼岗部门" + u);
            string partTime = H + "Human_Department_EmployeePartTime.aspx?DepartmentId=" + other;
            // The part-time search by alias returns a script call carrying the employee's ID and
            // current (renamed) name.
            Assert.Contains("PartTimeEmployee( '" + employee + "', '改名" + u + "' )", site.Admin.Post(partTime, "Select", "Key", "e" + u));
            int quoted = AddEmployee(department, "q" + u, "O'Neil" + u, "p");
            Assert.Contains("PartTimeEmployee( '" + quoted + "', 'O\\u0027Neil" + u + "' )", site.Admin.Post(partTime, "Select", "Key", "q" + u));
            // Selected IDs are posted as a semicolon-terminated list.
            site.Admin.Post(partTime, "SaveInfo", "SelectEmployeeIDS", employee + ";");
            // The part-time post appears in the tree under the other department, with the name
            // followed by (兼).
            Assert.Contains("'" + other + ";" + employee + "', true)\">改名" + u + "(兼)<", site.Admin.Get(H + "Human_Department_Tree.aspx"));

            // Deleting the employee from the home department removes only that node. The part-time
            // node under the other department stays, as the next assertions check.
            site.Admin.Post(list, "DelEmployeeEvent");
            html = site.Admin.Get(H + "Human_Department_Tree.aspx");
            Assert.DoesNotContain("'" + department + ";" + employee + "'", html);
            Assert.Contains("'" + other + ";" + employee + "'", html);
            site.Admin.Post(H + "Human_Department_List_Department.aspx?DepartmentID=" + other, "DelDepartmentEvent");
            html = site.Admin.Get(H + "Human_Department_Tree.aspx");
            Assert.DoesNotContain("兼岗部门" + u, html);
            // After the employee's nodes and the part-time department are deleted, the alias check
            // reports the alias as free.
            Assert.Equal("", site.Admin.Get("Aspx/PublicPage/PublicPage_TestAlias.aspx?Alias=e" + u));
        }

        [Fact]
        public void RoleAddModifySetRightsAndDelete()
        {
            int role = AddRole("角色" + u);
            string html = site.Admin.Get(H + "Human_Role_InfoModify.aspx?RoleID=" + role);
            Assert.Contains("<nobr>公共角色</nobr>", html);
            site.Admin.Post(H + "Human_Role_InfoModify.aspx?RoleID=" + role, "SubmitEvent", "RoleName", "新角色" + u, "RoleMemo", "新说明");
            string set = H + "Human_Role_Set.aspx?RoleID=" + role;
            // Only the ticked function checkboxes are posted: functions 5 and 106.
            html = site.Admin.Post(set, "SaveFunction", "Function_5", "5", "Function_106", "106");
            Assert.Contains("checked onclick=\"ChangeFunction(this)\" id=\"Function_106\"", html);
            Assert.Contains("[授权人:系统管理员]", html);
            // Function 101 was not posted, so it must stay unticked.
            Assert.DoesNotContain("checked onclick=\"ChangeFunction(this)\" id=\"Function_101\"", html);
            Assert.Contains("<td>新角色" + u + "</td><td>公共角色</td><td>&nbsp;</td><td>新说明</td><td>0</td><td>2</td>", site.Admin.Get(H + "Human_Role_List.aspx"));
            // The role is deleted from its modify page; the list must then lose it.
            site.Admin.Post(H + "Human_Role_InfoModify.aspx?RoleID=" + role, "DelRole");
            Assert.DoesNotContain("角色" + u, site.Admin.Get(H + "Human_Role_List.aspx"));
        }

        [Fact]
        public void NewEmployeeHasNoRightsUntilGivenARoleAndLosesAPageWhenTheRightIsTakenAway()
        {
            int employee = AddEmployee(AddDepartment("权限部门" + u), "r" + u, "权限员工" + u, "p");
            Browser browser = site.Logon("r" + u, "p");
            // A new employee with no role is refused even the desktop.
            Assert.Contains(Refused, browser.Get("Aspx/Default_DesktopAmity.aspx"));
            int role = AddRole("组织角色" + u);
            site.Admin.Post(H + "Human_Role_Set.aspx?RoleID=" + role, "SaveFunction", "Function_5", "5", "Function_106", "106");
            // Ticking the role checkbox on the employee's function page assigns the role.
            string html = site.Admin.Post(H + "Human_Function_List.aspx?EmployeeID=" + employee, "SaveSet", "Role_" + role, role.ToString());
            Assert.Contains("name=\"Role_" + role + "\" checked", html);
            html = browser.Get("Aspx/Default_DesktopAmity.aspx");
            Assert.Contains("当前员工：权限员工" + u, html);
            Assert.Contains("Human/Human_Department_Default.aspx", html);
            // The menu lists only pages the employee's rights allow: the department pages but not
            // the role list.
            Assert.DoesNotContain("Human/Human_Role_List.aspx", html);
            Assert.Contains("权限部门" + u, browser.Get(H + "Human_Department_Tree.aspx"));
            Assert.Contains(Refused, browser.Get(H + "Human_Role_List.aspx"));
            // With only view rights, the department page renders without its edit button.
            Assert.DoesNotContain("id=\"EventButton\"", browser.Get(H + "Human_Department_List_Department.aspx?DepartmentID=1"));

            // Saving with only function 5 drops 106, so the set of ticked boxes replaces the
            // role's previous functions.
            site.Admin.Post(H + "Human_Role_Set.aspx?RoleID=" + role, "SaveFunction", "Function_5", "5");
            // The already logged-on browser is refused at once, so rights take effect on the
            // employee's next request.
            Assert.Contains(Refused, browser.Get(H + "Human_Department_Tree.aspx"));
            Assert.DoesNotContain("Human/Human_Department_Default.aspx", browser.Get("Aspx/Default_DesktopAmity.aspx"));
        }

        [Fact]
        public void LogonRestrictionsRefuseOutsideTheDayTimeOrWhenLockedAndPasswordAndHistory()
        {
            int employee = AddEmployee(AddDepartment("限制部门" + u), "l" + u, "限制员工" + u, "p");
            string set = H + "Human_LogonRestrict_Set.aspx?EmployeeID=" + employee;
            DateTime now = DateTime.Now;
            // Maps DayOfWeek (Sunday = 0) to 1–7 with Sunday = 7, e.g. Wednesday → 3, Sunday → 7.
            int today = now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)now.DayOfWeek;
            List<string> days = new List<string>();
            // Every weekday except today is ticked; unticked boxes are simply not sent.
            for (int i = 1; i <= 7; i++) if (i != today) days.AddRange(new[] { "Week" + i, "on" });
            site.Admin.Post(set, "SaveInfo", days.With("LogonBeginTime", "00:00", "LogonEndTime", "23:59"));
            Assert.Equal("今天不允许您登录系统！", LogonMessage("l" + u, "p"));
            // Today's checkbox is rendered without checked.
            Assert.Contains("id=\"Week" + today + "\" type=\"checkbox\" />", site.Admin.Get(set));

            // A window that ended an hour ago, e.g. at 14:30 → 00:00–13:30. Before 01:00 it uses
            // 23:00–23:59, which is still later than now.
            string[] window = now.Hour >= 1 ? new[] { "00:00", now.AddHours(-1).ToString("HH:mm") } : new[] { "23:00", "23:59" };
            site.Admin.Post(set, "SaveInfo", "Week" + today, "on", "LogonBeginTime", window[0], "LogonEndTime", window[1]);
            Assert.Equal("现在不是您的登录时间，不能登录！", LogonMessage("l" + u, "p"));
            Assert.Contains("_GetTime('LogonEndTime', '" + window[1] + "')", site.Admin.Get(set));
            // Same full-day window as before, but with Lock ticked.
            site.Admin.Post(set, "SaveInfo", "Week" + today, "on", "LogonBeginTime", "00:00", "LogonEndTime", "23:59", "Lock", "on");
            Assert.Equal("您的帐号已经被锁定，不能登录！", LogonMessage("l" + u, "p"));
            // The day column is seven digits with 1 only at today's position, e.g. today = 3 →
            // "0010000".
            Assert.Contains("<td>限制员工" + u + "</td><td>l" + u + "</td><td>" + "0000000".Remove(today - 1, 1).Insert(today - 1, "1") + "</td><td>00:00</td><td>23:59</td><td>锁定</td>",
                site.Admin.Get(H + "Human_LogonRestrict_Default.aspx"));

            // Saving again without Lock unlocks the account before the password test.
            site.Admin.Post(set, "SaveInfo", "Week" + today, "on", "LogonBeginTime", "00:00", "LogonEndTime", "23:59");
            site.Admin.Post(H + "Human_LogonRestrict_ChangePass.aspx?EmployeeID=" + employee + "&EmployeeName=x", "SavePass", "Password", "new");
            Assert.Equal("登录名或密码错误！", LogonMessage("l" + u, "p"));
            // An empty message means the logon reached the desktop.
            Assert.Equal("", LogonMessage("l" + u, "new"));
            // The history must hold today's logon from the loopback address used by the test
            // client.
            Assert.Matches("<td>" + DateTime.Now.ToString("yyyy-MM-dd") + " [0-9:]+</td><td>星期.</td><td>127.0.0.1</td>", site.Admin.Get(H + "Human_LogonRestrict_LogonHistory.aspx?EmployeeID=" + employee));
        }

        [Fact]
        public void PriceGrantIsGivenExactlyToTheTickedEmployees()
        {
            int employee = AddEmployee(AddDepartment("价格部门" + u), "b" + u, "价格员工" + u, "p");
            string page = H + "Human_PriceManage_Default.aspx";
            List<string> ticked = new List<string>();
            // Snapshot of the employees already granted. Substring(9) strips "Employee_" to give
            // the value, e.g. Employee_12 → 12.
            foreach (Match m in Regex.Matches(site.Admin.Get(page), "name=\"(Employee_\\d+)\" checked")) ticked.AddRange(new[] { m.Groups[1].Value, m.Groups[1].Value.Substring(9) });
            // Resubmitting the snapshot plus the new employee keeps existing grants and adds one.
            Assert.Contains("name=\"Employee_" + employee + "\" checked", site.Admin.Post(page, "SaveInfo", ticked.With("Employee_" + employee, employee.ToString())));
            // Employee 1's grant survives because it was part of the snapshot.
            Assert.Contains("name=\"Employee_1\" checked", site.Admin.Get(page));
            // Posting the snapshot alone leaves the new employee's box without checked, so the
            // grant matches exactly the ticked boxes.
            Assert.Contains("name=\"Employee_" + employee + "\"  style", site.Admin.Post(page, "SaveInfo", ticked.ToArray()));
        }

        [Fact]
        public void DuplicateNamesAreRefused()
        {
            int department = AddDepartment("重名部门" + u);
            AddEmployee(department, "d" + u, "重名员工" + u, "p");
            int role = AddRole("重名角色" + u);
            string check = "Aspx/PublicPage/PublicPage_";
            Assert.Contains("该登陆别名已经使用过", site.Admin.Get(check + "TestAlias.aspx?Alias=d" + u));
            // An ID of 0 checks a new record, so any existing department of that name is reported.
            Assert.Contains("该部门名称已经使用过", site.Admin.Get(check + "TestDepartmentName.aspx?DepartmentID=0&DepartmentName=重名部门" + u));
            // Passing the department's own ID excludes it, so its own name is not reported.
            Assert.Equal("", site.Admin.Get(check + "TestDepartmentName.aspx?DepartmentID=" + department + "&DepartmentName=重名部门" + u));
            Assert.Contains("该角色名称已经使用过", site.Admin.Get(check + "TestRole.aspx?RoleID=0&RoleName=重名角色" + u));
            Assert.Equal("", site.Admin.Get(check + "TestRole.aspx?RoleID=" + role + "&RoleName=重名角色" + u));
            // TestType 1 checks the company name, 2 its alias.
            Assert.Contains("该公司名称已经使用过", site.Admin.Get(check + "TestFiliale.aspx?FilialeID=0&TestType=1&FilialeName=总公司"));
            Assert.Contains("该公司别名已经使用过", site.Admin.Get(check + "TestFiliale.aspx?FilialeID=0&TestType=2&FilialeName=hq"));
            Assert.Equal("", site.Admin.Get(check + "TestFiliale.aspx?FilialeID=1&TestType=2&FilialeName=hq"));
            // A second employee with the same alias makes the helper throw, and the message must
            // carry the database's unique-constraint error.
            Exception refused = Assert.ThrowsAny<Exception>(() => AddEmployee(department, "d" + u, "第二个" + u, "p"));
            Assert.Contains("UNIQUE constraint failed: Employee.Alias", refused.Message);
            refused = Assert.ThrowsAny<Exception>(() => AddRole("重名角色" + u));
            Assert.Contains("UNIQUE constraint failed: Role.RoleName", refused.Message);
        }
    }

    /// <summary>
    /// Extension used to extend an alternating name/value field list.
    /// </summary>
    static class HumanTestsFields
    {
        /// <summary>
        /// 表单字段（名称、值交替）后面再加上一些字段
        /// </summary>
        public static string[] With(this List<string> fields, params string[] more)
        {
            // Copies first, so the caller's list is left unchanged and can be reused, as the price
            // test does with its snapshot.
            List<string> all = new List<string>(fields);
            all.AddRange(more);
            return all.ToArray();
        }
    }
}
