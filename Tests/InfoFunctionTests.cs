/*
 * Tests the forum (boards, topics, replies), bylaws, notices and unread-message polling, acting
 * either as the admin browser or as employees made for one test. Employee inserts an employee, a
 * role with the same name, the link between them and the listed function IDs straight into the
 * database, then logs on, so the browser holds exactly those rights. AddBoard and AddTopic create
 * items through the pages and recover their IDs from the returned HTML, giving an empty string
 * when nothing matches. The rights tests check both that management links are hidden and that
 * calling the management actions directly is refused.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 员工论坛、规章制度、公告和在线消息
	/// </summary>
	[Collection("Site")]
	public class InfoFunctionTests
	{
		readonly SiteFixture site;
		public InfoFunctionTests(SiteFixture site) { this.site = site; }

		/// <summary>
		/// 新员工和只有给定权限的新角色，返回登录后的浏览器
		/// </summary>
		Browser Employee(string alias, string functions)
		{
			// The role name equals the alias, and the joins pick the new employee and role by
			// those names. functions is a comma-separated list placed inside IN (...).
			site.Sql("INSERT INTO Employee (Alias, Password, EmployeeName) VALUES ('" + alias + "', 'x', '员工" + alias + "');"
				+ "INSERT INTO Role (RoleName) VALUES ('" + alias + "');"
				+ "INSERT INTO EmployeeRole SELECT e.EmployeeID, r.RoleID FROM Employee e, Role r WHERE e.Alias='" + alias + "' AND r.RoleName='" + alias + "';"
				+ "INSERT INTO RoleFunction (RoleID, FunctionID) SELECT RoleID, f.FunctionID FROM Role, FunctionInfo f WHERE RoleName='" + alias + "' AND f.FunctionID IN (" + functions + ");");
			return site.Logon(alias, "x");
		}

		string AddBoard(string name)
		{
			string html = site.Admin.Post("Aspx/BBS/BBS_SortSet.aspx", "BAddEvent", "BBSName", name);
			// The name is HTML-escaped the way the page renders it and then regex-escaped, so
			// names containing &, < or > still match their data-id.
			return Regex.Match(html, "data-id=\"(\\d+)\">" + Regex.Escape(name.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")) + "<").Groups[1].Value;
		}

		string AddTopic(Browser browser, string board, string title)
		{
			browser.Post("Aspx/BBS/BBS_AddNewTitle.aspx?BBSSortID=" + board, "SaveInfo", "Title", title, "Info", "正文 " + title);
			// The topic's ID comes from its popup link in the board list. The title goes into the
			// pattern unescaped.
			return Regex.Match(browser.Get("Aspx/BBS/BBS_List.aspx?BbsSortID=" + board), "BBSTitleID=(\\d+)', 700, 550\\)\">" + title + "<").Groups[1].Value;
		}

		[Fact]
		public void MenuLeadsToForumRulesAndNotices()
		{
			string html = site.Admin.Get("Aspx/Default_DesktopAmity.aspx");
			Assert.Contains("信息功能", html);
			Assert.Contains("'BBS/BBS_Default.aspx'", html);
			Assert.Contains("'InfoFunction/Bylaw_Default.aspx'", html);
			Assert.Contains("'InfoFunction/CallBoardManage_Default.aspx'", html);
			Assert.Contains("src=\"BBS_Tree.aspx\"", site.Admin.Get("Aspx/BBS/BBS_Default.aspx"));
		}

		[Fact]
		public void BoardsAreAddedRenamedAndShownInTheTree()
		{
			// A name with &, < and > checks that the tree encodes it.
			string board = AddBoard("R&D <板块>");
			Assert.NotEqual("", board);
			string html = site.Admin.Get("Aspx/BBS/BBS_Tree.aspx");
			Assert.Contains("PublicTree_Click(this, '" + board + "', true)\">R&amp;D &lt;板块&gt;</a>", html);
			Assert.Contains("BBS_SortSet.aspx", html);
			site.Admin.Post("Aspx/BBS/BBS_SortSet.aspx", "BModifyEvent", "BBSID", board, "BBSName", "研发板块");
			Assert.Contains("'" + board + "', true)\">研发板块</a>", site.Admin.Get("Aspx/BBS/BBS_Tree.aspx"));
		}

		[Fact]
		public void TopicIsPostedListedAndFiltered()
		{
			string board = AddBoard("列表板块");
			AddTopic(site.Admin, board, "管理员主题");
			// Employees with functions 1201 and 1203 can read and post here, but later checks show
			// they cannot manage the forum.
			Browser other = Employee("bbslist", "1201,1203");
			AddTopic(other, board, "员工主题");
			string url = "Aspx/BBS/BBS_List.aspx?BbsSortID=" + board;
			string html = site.Admin.Get(url);
			Assert.Contains("员工交流论坛 >> 列表板块", html);
			Assert.Contains("管理员主题</a></td><td>系统管理员</td><td>" + DateTime.Now.ToString("yyyy-MM-dd"), html);
			Assert.Contains("员工主题</a></td><td>员工bbslist</td>", html);
			// A date range ending yesterday excludes both topics posted today.
			html = site.Admin.Post(url, null, "BeginTime", "2000-01-01", "EndTime", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
			Assert.Contains("没有任何数据", html);
			html = site.Admin.Post(url, null, "Title", "员工");
			Assert.Contains("员工主题</a>", html);
			Assert.DoesNotContain("管理员主题</a>", html);
			// The filter shows the admin's own topic but not the employee's topic until the admin
			// replies to it, as the last lines show.
			html = site.Admin.Post(url, null, "OnlyMyReply", "on");
			Assert.Contains("管理员主题</a>", html);
			Assert.DoesNotContain("员工主题</a>", html);
			site.Admin.Post("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + AddTopic(other, board, "再一个主题"), "SaveInfo", "ReplyInfo", "我来回复");
			Assert.Contains("再一个主题</a>", site.Admin.Post(url, null, "OnlyMyReply", "on"));
		}

		[Fact]
		public void ReplyLandsUnderItsTopicAndIsDeleted()
		{
			string board = AddBoard("回复板块");
			string first = AddTopic(site.Admin, board, "甲主题"), second = AddTopic(site.Admin, board, "乙主题");
			// The reply's space becomes &nbsp; and its newline becomes <br /> in the page.
			string html = site.Admin.Post("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + first, "SaveInfo", "ReplyInfo", "回复 甲\n第二行");
			Assert.Contains("<td id=\"Title\" style=\"font-weight:bold;\">甲主题</td>", html);
			// Captures the reply's ID from its delete button.
			Match reply = Regex.Match(html, "<td>回复&nbsp;甲<br />第二行<div align=\"right\"> \\[系统管理员 [^]]+\\] &nbsp;&nbsp;<button style=\"width:50px\" onclick=\"DeleteReplyEvent\\('(\\d+)'\\)\">");
			Assert.True(reply.Success);
			Assert.DoesNotContain("回复&nbsp;甲", site.Admin.Get("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + second));
			// The list shows one reply and the admin as the last replier.
			Assert.Matches("甲主题</a></td><td>系统管理员</td><td>[^<]+</td><td>1</td><td>系统管理员</td>", site.Admin.Get("Aspx/BBS/BBS_List.aspx?BbsSortID=" + board));
			html = site.Admin.Post("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + first, "BBSReplyDelEvent", "BBSReplyInputID", reply.Groups[1].Value);
			Assert.Contains("甲主题", html);
			Assert.DoesNotContain("回复&nbsp;甲", html);
		}

		[Fact]
		public void DeletedTopicOrBoardTakesItsItemsFromTheLists()
		{
			string board = AddBoard("待删板块");
			string topic = AddTopic(site.Admin, board, "将删主题"), other = AddTopic(site.Admin, board, "另一主题");
			site.Admin.Post("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + topic, "SaveInfo", "ReplyInfo", "将删回复");
			// A topic is deleted through the DelBBSTitleID query parameter of the list page.
			string html = site.Admin.Get("Aspx/BBS/BBS_List.aspx?BbsSortID=" + board + "&DelBBSTitleID=" + topic);
			Assert.DoesNotContain("将删主题", html);
			Assert.Contains("另一主题", html);
			// The deleted topic's page no longer shows its title or its reply.
			Assert.DoesNotContain("将删", site.Admin.Get("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + topic));
			Assert.Contains("window.close()", site.Admin.Post("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + other, "DeletenEventButton"));
			Assert.DoesNotContain("另一主题", site.Admin.Get("Aspx/BBS/BBS_List.aspx?BbsSortID=" + board));
			AddTopic(site.Admin, board, "板块里的主题");
			// Deleting a board also removes the topics in it.
			html = site.Admin.Post("Aspx/BBS/BBS_SortSet.aspx", "BDelEvent", "BBSID", board);
			Assert.DoesNotContain("待删板块<", html);
			Assert.DoesNotContain("'" + board + "', true)", site.Admin.Get("Aspx/BBS/BBS_Tree.aspx"));
			Assert.DoesNotContain("板块里的主题", site.Admin.Get("Aspx/BBS/BBS_List.aspx?BbsSortID=" + board));
		}

		[Fact]
		public void ForumManagingNeedsItsRights()
		{
			string board = AddBoard("权限板块");
			string topic = AddTopic(site.Admin, board, "权限主题");
			site.Admin.Post("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + topic, "SaveInfo", "ReplyInfo", "管理员回复");
			Browser browser = Employee("bbsuser", "1201,1203");
			string html = browser.Get("Aspx/BBS/BBS_Tree.aspx");
			Assert.Contains("权限板块", html);
			Assert.DoesNotContain("BBS_SortSet.aspx", html);
			Assert.Contains("没有使用该功能的权限", browser.Get("Aspx/BBS/BBS_SortSet.aspx"));
			html = browser.Get("Aspx/BBS/BBS_List.aspx?BbsSortID=" + board);
			Assert.Contains("权限主题", html);
			Assert.DoesNotContain("DelBBSTitleID", html);
			// Calling the delete parameter directly is refused with a message, not carried out.
			Assert.Contains("您不能修改论坛信息", browser.Get("Aspx/BBS/BBS_List.aspx?BbsSortID=" + board + "&DelBBSTitleID=" + topic));
			html = browser.Get("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + topic);
			Assert.DoesNotContain("DeleteReplyEvent('", html);
			Assert.DoesNotContain("id=\"DeletenEventButton\"", html);
			Assert.Contains("您不能修改论坛信息", browser.Post("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + topic, "BBSReplyDelEvent", "BBSReplyInputID", "1"));
			// The refused calls above deleted nothing.
			html = site.Admin.Get("Aspx/BBS/BBS_LookTitle.aspx?BBSTitleID=" + topic);
			Assert.Contains("管理员回复", html);
			Assert.Contains("权限主题", site.Admin.Get("Aspx/BBS/BBS_List.aspx?BbsSortID=" + board));
			// Function 1203 alone is not enough to open the forum.
			Assert.Contains("没有使用该功能的权限", Employee("bbsnone", "1203").Get("Aspx/BBS/BBS_Default.aspx"));
		}

		[Fact]
		public void BylawIsAddedReadEditedAndDeleted()
		{
			// BylawID=-1 opens the form for a new bylaw. The title's surrounding spaces are
			// trimmed, as the list match shows.
			site.Admin.Post("Aspx/InfoFunction/Bylaw_LookAndAddNew.aspx?BylawID=-1", "SaveInfo", "BylawTitle", " 考勤制度 ", "BylawInfo", "九点 上班\n六点下班");
			string html = site.Admin.Get("Aspx/InfoFunction/Bylaw_Default.aspx");
			string id = Regex.Match(html, "Bylaw_ListInfo.aspx\\?BylawID=(\\d+)\" target=\"_blank\">考勤制度</a></td><td>系统管理员</td>").Groups[1].Value;
			Assert.NotEqual("", id);
			// The list keeps its link for adding a new bylaw.
			Assert.Contains("BylawID=-1", html);
			html = site.Admin.Get("Aspx/InfoFunction/Bylaw_ListInfo.aspx?BylawID=" + id);
			Assert.Contains("<h2>考勤制度</h2>", html);
			Assert.Contains("九点&nbsp;上班<br />六点下班", html);
			html = site.Admin.Get("Aspx/InfoFunction/Bylaw_LookAndAddNew.aspx?BylawID=" + id);
			Assert.Contains("value=\"考勤制度\"", html);
			Assert.Contains("修改该制度", html);
			site.Admin.Post("Aspx/InfoFunction/Bylaw_LookAndAddNew.aspx?BylawID=" + id, "SaveInfo", "BylawTitle", "新考勤制度", "BylawInfo", "十点上班");
			Assert.Contains("十点上班", site.Admin.Get("Aspx/InfoFunction/Bylaw_ListInfo.aspx?BylawID=" + id));
			// Function 1205 lets an employee read bylaws but not edit or delete them.
			Browser reader = Employee("bylawreader", "1205");
			html = reader.Get("Aspx/InfoFunction/Bylaw_Default.aspx");
			Assert.Contains("新考勤制度", html);
			Assert.DoesNotContain("Bylaw_LookAndAddNew", html);
			Assert.Contains("没有使用该功能的权限", reader.Post("Aspx/InfoFunction/Bylaw_LookAndAddNew.aspx?BylawID=" + id, "DelInfo"));
			Assert.Contains("window.close()", site.Admin.Post("Aspx/InfoFunction/Bylaw_LookAndAddNew.aspx?BylawID=" + id, "DelInfo"));
			Assert.DoesNotContain("BylawID=" + id + "\"", site.Admin.Get("Aspx/InfoFunction/Bylaw_Default.aspx"));
		}

		[Fact]
		public void NoticeIsAddedEditedReadAndDeleted()
		{
			// HaveShow ticked lists the notice as shown (显示).
			site.Admin.Post("Aspx/InfoFunction/CallBoardManage_AddAndModify.aspx?CallBoardID=-1", "SaveInfo", "CallBoardTitle", "放假通知", "CallBoardInfo", "国庆放假", "HaveShow", "on");
			string html = site.Admin.Get("Aspx/InfoFunction/CallBoardManage_Default.aspx");
			string id = Regex.Match(html, "CallBoardID=(\\d+)\" target=\"_blank\">放假通知</a></td><td>系统管理员</td><td>[^<]+</td><td>显示</td>").Groups[1].Value;
			Assert.NotEqual("", id);
			html = site.Admin.Get("Aspx/InfoFunction/CallBoardManage_AddAndModify.aspx?CallBoardID=" + id);
			Assert.Contains("checked=\"checked\"", html);
			Assert.Contains("修改该公告", html);
			// HaveShow is left out here, so after saving the notice is listed as not shown.
			site.Admin.Post("Aspx/InfoFunction/CallBoardManage_AddAndModify.aspx?CallBoardID=" + id, "SaveInfo", "CallBoardTitle", "放假通知二", "CallBoardInfo", "改为放假三天");
			Assert.Matches("放假通知二</a></td><td>系统管理员</td><td>[^<]+</td><td>不显示</td>", site.Admin.Get("Aspx/InfoFunction/CallBoardManage_Default.aspx"));
			// Function 1201 is enough to read one notice but not to open the management list.
			Browser reader = Employee("noticereader", "1201");
			html = reader.Get("Aspx/InfoFunction/CallBoardManage_Look.aspx?CallBoardID=" + id);
			Assert.Contains("<h2>放假通知二</h2>", html);
			Assert.Contains("改为放假三天", html);
			Assert.Contains("没有使用该功能的权限", reader.Get("Aspx/InfoFunction/CallBoardManage_Default.aspx"));
			Assert.Contains("没有使用该功能的权限", reader.Post("Aspx/InfoFunction/CallBoardManage_AddAndModify.aspx?CallBoardID=" + id, "DelInfo"));
			site.Admin.Post("Aspx/InfoFunction/CallBoardManage_AddAndModify.aspx?CallBoardID=" + id, "DelInfo");
			Assert.DoesNotContain("CallBoardID=" + id + "\"", site.Admin.Get("Aspx/InfoFunction/CallBoardManage_Default.aspx"));
		}

		[Fact]
		public void PollCountsUnreadMessagesOfTheEmployeeAndCallbackAnswers()
		{
			Browser browser = Employee("msguser", "1201");
			// The poll page returns the unread count as a bare number.
			Assert.Equal("0", browser.Get("Aspx/InfoFunction/OnlineMessages/SelectMessage.aspx"));
			// One unread and one read message from employee 1; only the unread one must be
			// counted.
			site.Sql("INSERT INTO OnlineMessage (SendEmployeeID, ReceiveEmployeeID, Info, HaveRead) SELECT 1, EmployeeID, '你好', 0 FROM Employee WHERE Alias='msguser';"
				+ "INSERT INTO OnlineMessage (SendEmployeeID, ReceiveEmployeeID, Info, HaveRead) SELECT 1, EmployeeID, '已读', 1 FROM Employee WHERE Alias='msguser';");
			Assert.Equal("1", browser.Get("Aspx/InfoFunction/OnlineMessages/SelectMessage.aspx"));
			string html = browser.Get("Aspx/InfoFunction/OnlineMessages/GetMessage.aspx");
			// The message page uses an ASP.NET client callback.
			Assert.Contains("WebForm_DoCallback('__Page',arg,ReceiveMessage", html);
			Assert.Contains("WebResource.axd", html);
			// Posts a callback back to the page just fetched; the answer must end with a bar
			// followed by the sent text.
			Assert.EndsWith("|在吗", browser.PostPage("Aspx/InfoFunction/OnlineMessages/GetMessage.aspx", html, null, "__CALLBACKID", "__Page", "__CALLBACKPARAM", "在吗"));
		}
	}
}
