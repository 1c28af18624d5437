/*
 * xUnit tests that drive the address-book pages through logged-in Browser sessions from the shared
 * "Site" fixture, posting forms and checking the returned HTML with substring and regex matches.
 * AddFolder creates a folder on the tree-settings page and reads its id back from the response.
 * Person builds a complete contact form, and AddPerson posts it and then reads the new contact's
 * id from the folder's list page. Each test makes its own folders and contacts with Unique names,
 * so its assertions only find rows it created itself.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
    /// <summary>
    /// 通讯簿：树和列表、文件夹设置、联系人
    /// </summary>
    [Collection("Site")]
    public class AddressTests
    {
        /// <summary>
        /// Relative prefix joined to every address-book page URL.
        /// </summary>
        const string Dir = "Aspx/Address/";
        readonly SiteFixture site;
        public AddressTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Appends the low eight digits of the current tick count, e.g. ticks ending in …0012345678
        /// give name + "12345678", so each run gets names that earlier rows on the shared site
        /// don't contain.
        /// </summary>
        static string Unique(string name) { return name + DateTime.Now.Ticks % 100000000; }

        /// <summary>
        /// 在文件夹设置中添加一个文件夹，返回它的编号
        /// </summary>
        static string AddFolder(Browser browser, string name)
        {
            // Posts the Add action with GroupName; the response is the refreshed folder table.
            string html = browser.Post(Dir + "Address_Tree_Set.aspx", "Add", "GroupName", name);
            // The id is the value just before the cell holding the name. The name goes into the
            // pattern as is, so it must not contain regex metacharacters. No match yields "",
            // which callers assert against.
            return Regex.Match(html, "value=\"(\\d+)\" /></td><td>" + name + "</td>").Groups[1].Value;
        }

        /// <summary>
        /// 联系人表单的全部字段，后面的名称、值对覆盖默认值
        /// </summary>
        static string[] Person(params string[] values)
        {
            // Every field starts empty and Sex starts as "0", so each post carries the whole form.
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string field in new string[] { "PersonName", "Email", "Tel", "HomeTel", "Mobile", "MessageTel", "Fax", "HomePage", "MessageTool", "HomeAddress", "NowAddress", "MyMemo", "BirthDay" })
                form[field] = "";
            form["Sex"] = "0";
            // Arguments are read as name/value pairs, and a later pair overrides the default. A
            // name not in the default list, such as AddressMyFolder, is added. An odd count throws
            // at values[i + 1].
            for (int i = 0; i < values.Length; i += 2) form[values[i]] = values[i + 1];
            List<string> fields = new List<string>();
            // Flattens the dictionary back into the alternating name, value array that Post takes.
            foreach (KeyValuePair<string, string> pair in form) { fields.Add(pair.Key); fields.Add(pair.Value); }
            return fields.ToArray();
        }

        /// <summary>
        /// 添加一个联系人，返回它的编号
        /// </summary>
        static string AddPerson(Browser browser, string groupID, params string[] values)
        {
            string html = browser.Post(Dir + "Address_MyList_Add.aspx?GroupID=" + groupID, "Add", Person(values));
            // Success is recognised by the script the page returns to close its dialog.
            Assert.Contains("window.returnValue='true';window.close();", html);
            html = browser.Get(Dir + "Address_MyList.aspx?ValueID=" + groupID);
            // values[1] is taken as the contact name, so callers must pass PersonName first. The
            // id comes from the link that opens the contact dialog.
            return Regex.Match(html, "MyAddressPersonId=(\\d+)', 600, 500\\)\">" + values[1] + "</a>").Groups[1].Value;
        }

        [Fact]
        public void MenuFrameTreeAndListsShowStaffAndCustomers()
        {
            Assert.Contains("'Address/Address_Default.aspx')\">通讯簿</a>", site.Admin.Get("Aspx/Default_DesktopAmity.aspx"));
            string html = site.Admin.Get(Dir + "Address_Default.aspx");
            Assert.Contains("src=\"Address_Tree.aspx\"", html);
            Assert.Contains("src=\"Address_List.aspx?ValueID=-1\"", html);
            html = site.Admin.Get(Dir + "Address_Tree.aspx");
            Assert.Contains("PublicTree_Click(this, '-1', true)\">[公司内部人员]</a>", html);
            Assert.Contains("PublicTree_Click(this, '-2', true)\">[我的客户信息]</a>", html);
            html = site.Admin.Get(Dir + "Address_List.aspx?ValueID=-1");
            Assert.Contains("<td>系统管理员</td><td>admin</td><td>管理部</td><td>总公司</td>", html);
            // The list page without ValueID returns its error text instead of a list.
            Assert.Contains("错误得请求！", site.Admin.Get(Dir + "Address_List.aspx"));
        }

        [Fact]
        public void FoldersAreAddedRenamedAndDeleted()
        {
            string name = Unique("同学"), newName = Unique("老同学");
            string id = AddFolder(site.Admin, name);
            Assert.NotEqual("", id);
            Assert.Contains("PublicTree_Click(this, '" + id + "', true)\">" + name + "</a>", site.Admin.Get(Dir + "Address_Tree.aspx"));
            string html = site.Admin.Post(Dir + "Address_Tree_Set.aspx", "Modify", "GroupID", id, "GroupName", newName);
            Assert.Contains("<td>" + newName + "</td>", html);
            Assert.DoesNotContain("<td>" + name + "</td>", html);
            // The folder is given a contact before it is deleted, so the last assertion shows that
            // contacts go with their folder.
            AddPerson(site.Admin, id, "PersonName", Unique("删除的"));
            html = site.Admin.Post(Dir + "Address_Tree_Set.aspx", "Del", "GroupID", id);
            Assert.DoesNotContain(newName, html);
            Assert.DoesNotContain(newName, site.Admin.Get(Dir + "Address_Tree.aspx"));
            Assert.DoesNotContain("删除的", site.Admin.Get(Dir + "Address_MyList.aspx?ValueID=" + id));
        }

        [Fact]
        public void ContactsAreAddedListedViewedEditedMovedAndDeleted()
        {
            string folder = AddFolder(site.Admin, Unique("客户")), other = AddFolder(site.Admin, Unique("朋友"));
            string name = Unique("张三");
            // A name of a single space is rejected as empty.
            Assert.Contains("联系人名称不能为空", site.Admin.Post(Dir + "Address_MyList_Add.aspx?GroupID=" + folder, "Add", Person("PersonName", " ")));
            string id = AddPerson(site.Admin, folder, "PersonName", name, "Sex", "1", "Mobile", "13900001111", "MessageTool", "QQ123", "MyMemo", "备注一");
            Assert.NotEqual("", id);
            string html = site.Admin.Get(Dir + "Address_MyList.aspx?ValueID=" + folder);
            // Sex "1" is shown as 女, and empty fields render as &nbsp; cells.
            Assert.Contains(">" + name + "</a></td><td>女</td><td>&nbsp;</td><td>&nbsp;</td><td>13900001111</td><td>QQ123</td>", html);
            string url = Dir + "Address_MyList_Set.aspx?MyAddressPersonId=" + id;
            html = site.Admin.Get(url);
            Assert.Contains("查看[" + name + "]详细信息", html);
            Assert.Contains("value=\"1\" id=\"Sex1\" type=\"radio\" name=\"Sex\" checked=\"checked\"", html);
            Assert.Contains(">备注一</textarea>", html);
            // The creation time shows as today's date in yyyy年MM月dd日 form.
            Assert.Contains("<span id=\"ErectTime\">" + DateTime.Now.ToString("yyyy年MM月dd日") + "</span>", html);
            // Modify posts the whole form again, so fields left out revert to the defaults. For
            // example, Sex goes back to "0" and shows as 男 on the next line, and the mobile number
            // is cleared. AddressMyFolder keeps the contact in the same folder.
            html = site.Admin.Post(url, "Modify", Person("PersonName", name + "改", "Tel", "010-1234", "AddressMyFolder", folder));
            Assert.Contains("window.close()", html);
            Assert.Contains(">" + name + "改</a></td><td>男</td><td>&nbsp;</td><td>010-1234</td>", site.Admin.Get(Dir + "Address_MyList.aspx?ValueID=" + folder));
            // Move needs only the target folder.
            site.Admin.Post(url, "Move", "AddressMyFolder", other);
            // The original name is a prefix of the edited one, so its absence shows that the
            // contact left this folder.
            Assert.DoesNotContain(name, site.Admin.Get(Dir + "Address_MyList.aspx?ValueID=" + folder));
            Assert.Contains(name + "改</a>", site.Admin.Get(Dir + "Address_MyList.aspx?ValueID=" + other));
            site.Admin.Post(url, "DelInfo");
            Assert.DoesNotContain(name, site.Admin.Get(Dir + "Address_MyList.aspx?ValueID=" + other));
        }

        [Fact]
        public void AnotherEmployeeSeesNoneOfMyFoldersAndContacts()
        {
            string folderName = Unique("私人"), name = Unique("李四");
            string folder = AddFolder(site.Admin, folderName);
            string id = AddPerson(site.Admin, folder, "PersonName", name);
            string alias = Unique("addr");
            // Adds a second employee with role 1 straight into the database. last_insert_rowid()
            // is SQLite's id of the employee row just inserted.
            site.Sql("INSERT INTO Employee (Alias, Password, EmployeeName) VALUES ('" + alias + "', 'x', '通讯簿他人'); INSERT INTO EmployeeRole (EmployeeID, RoleID) VALUES (last_insert_rowid(), 1);");
            Browser other = site.Logon(alias, "x");
            Assert.DoesNotContain(folderName, other.Get(Dir + "Address_Tree.aspx"));
            Assert.DoesNotContain(folderName, other.Get(Dir + "Address_Tree_Set.aspx"));
            string html = other.Get(Dir + "Address_MyList.aspx?ValueID=" + folder);
            Assert.DoesNotContain(name, html);
            Assert.DoesNotContain(folderName, html);
            html = other.Get(Dir + "Address_MyList_Set.aspx?MyAddressPersonId=" + id);
            // The detail page answers a contact owned by someone else with this error text and
            // shows none of its data.
            Assert.Contains("错误的请求！", html);
            Assert.DoesNotContain(name, html);
            // These rename, delete and add attempts on the admin's folder are not checked here.
            // The admin's view below shows that none of them took effect.
            other.Post(Dir + "Address_Tree_Set.aspx", "Modify", "GroupID", folder, "GroupName", "改掉");
            other.Post(Dir + "Address_Tree_Set.aspx", "Del", "GroupID", folder);
            other.Post(Dir + "Address_MyList_Add.aspx?GroupID=" + folder, "Add", Person("PersonName", "塞进来"));
            html = site.Admin.Get(Dir + "Address_MyList.aspx?ValueID=" + folder);
            Assert.Contains("[" + folderName + "]", html);
            Assert.Contains(name + "</a>", html);
            Assert.DoesNotContain("塞进来", html);
        }

        [Fact]
        public void BirthDayIsAcceptedInBothFormsThePagesWrite()
        {
            string folder = AddFolder(site.Admin, Unique("生日"));
            // The birthday is posted as 1990-05-06 and read back in the edit form as 1990年05月06日.
            string id = AddPerson(site.Admin, folder, "PersonName", Unique("王五"), "BirthDay", "1990-05-06");
            string url = Dir + "Address_MyList_Set.aspx?MyAddressPersonId=" + id;
            string html = site.Admin.Get(url);
            Assert.Contains("id=\"BirthDay\" type=\"text\" value=\"1990年05月06日\"", html);
            // Posts the other format the pages write, which is accepted and shown unchanged.
            site.Admin.Post(url, "Modify", Person("PersonName", "王五", "BirthDay", "1991年07月08日"));
            Assert.Contains("value=\"1991年07月08日\"", site.Admin.Get(url));
            // The list page writes the same date in yyyy-MM-dd form.
            Assert.Contains("<td>1991-07-08</td>", site.Admin.Get(Dir + "Address_MyList.aspx?ValueID=" + folder));
            site.Admin.Post(url, "Modify", Person("PersonName", "王五", "BirthDay", ""));
            // An empty birthday clears the stored date, so the input is rendered with no value
            // attribute.
            Assert.Contains("id=\"BirthDay\" type=\"text\" />", site.Admin.Get(url));
        }
    }
}
