/*
 * Covers logon, the desktop, password change, logon history, the registration page, the
 * money-to-capitals test page and right checks. Most steps use fresh Browser instances, so the
 * shared admin session is not disturbed. Two tests insert employees directly with SQL and give
 * them no role, so they hold no rights.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
    /// <summary>
    /// 登录、桌面、密码、登录历史、注册、关于、金额大写和权限
    /// </summary>
    [Collection("Site")]
    public class LogonTests
    {
        readonly SiteFixture site;
        public LogonTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void LogonReachesDesktopAndRefusesWrongPasswordOrEmptyName()
        {
            Browser browser = new Browser(site.BaseUrl);
            string html = browser.Get("");
            Assert.Contains("[未注册]电子行业销售管理系统", html);
            html = browser.Post("Logon.aspx", "Logon", "Name", "admin", "Pass", "wrong");
            Assert.Contains("alert( '登录名或密码错误！' )", html);
            html = browser.Post("Logon.aspx", "Logon", "Name", "", "Pass", "admin");
            Assert.Contains("alert( '请输入登录名！' )", html);
            // Neither failed attempt reaches the desktop.
            Assert.DoesNotContain("Default_Desktop", browser.LastUrl);
            site.Logon("admin", "admin");
        }

        [Fact]
        public void DesktopShowsNameMenuAndFilialeAndOpensAMenuPage()
        {
            string html = site.Admin.Get("Aspx/Default_DesktopAmity.aspx");
            Assert.Contains("[未注册][]总公司", html);
            Assert.Contains("当前员工：系统管理员", html);
            Assert.Contains("<option value=\"1\" selected>总公司</option>", html);
            // Finds the About menu entry and the page path it opens.
            Match menu = Regex.Match(html, "ThisOpen\\( document.all\\('MenuID_\\d+'\\) ,'([^']+)'\\)\">关于</a>");
            Assert.True(menu.Success);
            html = site.Admin.Get("Aspx/" + menu.Groups[1].Value);
            // Replacing >> lets the breadcrumb match whether the page writes it raw or encoded.
            Assert.Contains("当前页: 总公司 &gt;&gt; 关于IC管理软件", html.Replace(">>", "&gt;&gt;"));
            Assert.Contains("本软件还未注册", html);
            html = site.Admin.Post("Aspx/Default_DesktopAmity.aspx", "SwitchFilialeID", "SelectFilialeID", "1");
            Assert.Contains("当前员工：系统管理员", html);
        }

        [Fact]
        public void ChangePasswordNeedsTheOldPasswordAndHistoryListsLogons()
        {
            site.Sql("INSERT INTO Employee (Alias, Password, EmployeeName) VALUES ('pwtest', 'old', '改密码');");
            Browser browser = new Browser(site.BaseUrl);
            browser.Post("Logon.aspx", "Logon", "Name", "pwtest", "Pass", "old");
            string html = browser.Post("Aspx/PublicPage/PublicPage__ChagePassword.aspx", "Change", "OldPass", "bad", "NewPass", "new", "NewPass2", "new");
            Assert.Contains("原密码不正确", html);
            html = browser.Post("Aspx/PublicPage/PublicPage__ChagePassword.aspx", "Change", "OldPass", "old", "NewPass", "new", "NewPass2", "new");
            Assert.Contains("修改成功", html);
            html = new Browser(site.BaseUrl).Post("Logon.aspx", "Logon", "Name", "pwtest", "Pass", "old");
            Assert.Contains("登录名或密码错误", html);
            // The result is not checked; this logon adds the second history entry.
            html = new Browser(site.BaseUrl).Post("Logon.aspx", "Logon", "Name", "pwtest", "Pass", "new");
            html = browser.Get("Aspx/PublicPage/PublicPage__HistoryLogonInfo.aspx");
            // Two successful logons today, the first with the old password and the second with the
            // new one; the refused attempt is not counted.
            Assert.Equal(2, Regex.Matches(html, "<td>" + DateTime.Now.ToString("yyyy-MM-dd") + " [0-9:]+</td><td>星期.</td><td>127.0.0.1</td>").Count);
        }

        [Fact]
        public void RegisterPageShowsMachineCodeAndLimitsUnregistered()
        {
            string html = site.Admin.Get("Aspx/SetHelp/Default_Register.aspx");
            // The machine code is four groups of four hex digits.
            Assert.Matches("<textarea[^>]*>[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}</textarea>", html);
            Assert.Contains("最大采购数 > 50； 最大销售数 > 50； 最大询价数 > 50； 最大库存数 > 100。", html);
            Assert.DoesNotContain("已经注册为正式用户", html);
        }

        [Theory]
        [InlineData("123.45", "壹佰贰拾叁元肆角伍分")]
        [InlineData("10001000", "壹仟万壹仟元整")]
        [InlineData("100001000", "壹亿零壹仟元整")]
        [InlineData("1000.05", "壹仟元零伍分")]
        [InlineData("0", "零元整")]
        public void TestPageWritesMoneyInChineseCapitals(string money, string words)
        {
            string html = site.Admin.Post("Aspx/VALVIDEX_TestPage.aspx", null, "TextBox1", money, "Button1", "转换为大写");
            // The converted text is written just before the page's DOCTYPE.
            Assert.Contains("&gt;\">" + words + "<!DOCTYPE", html);
        }

        [Fact]
        public void PageWithoutLogonLeadsToLogonAndMissingRightIsRefused()
        {
            Browser browser = new Browser(site.BaseUrl);
            browser.Get("Aspx/Set_Help/Help_About.aspx");
            // Without a logon the page redirects to Logon.aspx.
            Assert.EndsWith("/Logon.aspx", browser.LastUrl);
            site.Sql("INSERT INTO Employee (Alias, Password, EmployeeName) VALUES ('norights', 'x', '无权限员工');");
            browser.Post("Logon.aspx", "Logon", "Name", "norights", "Pass", "x");
            string html = browser.Get("Aspx/Set_Help/Help_About.aspx");
            Assert.Contains("对不起，您没有使用该功能的权限！", html);
            Assert.DoesNotContain("CopyRight", html);
            html = browser.Get("Aspx/SetHelp/Default_Register.aspx");
            // The registration page still opens without any rights.
            Assert.Contains("UserCode", html);
        }
    }
}
