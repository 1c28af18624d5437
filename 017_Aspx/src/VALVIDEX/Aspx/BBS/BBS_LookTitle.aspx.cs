/*
 * Shows one forum topic, picked by the BBSTitleID query string, together with its replies, and
 * lets users reply and privileged users delete. _BeginRun loads the topic and its reply rows
 * through _BBS._TitleInfoLook and rebuilds the HTML of the Title, Info and ReplyInfoList elements.
 * It runs on first load and again after each reply or reply deletion, so the page shows the new
 * state on the same postback. Delete buttons for the whole topic and for each reply only appear
 * when _Function(FunctionIndex.EmployeeForum_SortSet) is true, and both delete handlers check that
 * right again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using VALVIDEX;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.BBS
{
    public class BBS_LookTitle : _Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlTableCell Title;
        protected HtmlTableCell Info;
        protected HtmlGenericControl ReplyInfoList;
        protected HtmlButton SaveInfo;
        protected HtmlButton DeletenEventButton;
        protected HtmlInputText BBSReplyInputID;
        protected HtmlButton BBSReplyDelEvent;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.EmployeeForum;
            this.Response.Expires = 0;

            // Without BBSTitleID the page answers with an error message through
            // Public_Function.ResponseWriteEnd.
            if (Request.QueryString["BBSTitleID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求");
            }

            Control_PageTitle._SetPageTitle = new string[] { "员工交流论坛", "查看论坛主题内容" };

            // On postbacks the content is rebuilt by the event handler instead, after its change
            // has been saved.
            if (!IsPostBack)
            {
                _BeginRun();
            }

            // This script is emitted on every request, not only after a save, so the opener
            // receives returnValue 'true' whenever this page has loaded.
            ResponseWriteJavascript("window.returnValue='true';");
        }

        /// <summary>
        /// 子容！
        /// </summary>
        private void _BeginRun()
        {
            int BBSTitleID = Convert.ToInt32(Request.QueryString["BBSTitleID"]);

            string Title, Info, EmployeeName;
            DateTime CreateTime;

            Class._BBS bbs = new VALVIDEX.Class._BBS();
            // The topic's own fields come back through the out parameters, and the replies come
            // back as the returned table with BBSReplyID, Info, EmployeeName and CreateTime
            // columns.
            DataTable tab = bbs._TitleInfoLook(BBSTitleID,out Title,out Info, out EmployeeName,out CreateTime );

            StringBuilder strBoday = new StringBuilder();


            for (int i = 0; i < tab.Rows.Count; i++)
            {
                int BBSReplyID = Convert.ToInt32(tab.Rows[i]["BBSReplyID"]);
                string rInfo = tab.Rows[i]["Info"].ToString();
                string rEmployeeName = tab.Rows[i]["EmployeeName"].ToString();
                DateTime rCreateTime = Convert.ToDateTime(tab.Rows[i]["CreateTime"]);

                String DelString = "";
                // The per-reply delete button passes the reply id to the client function
                // DeleteReplyEvent. It is only emitted for users holding the board-management
                // right.
                if (_Function(FunctionIndex.EmployeeForum_SortSet))
                {
                  DelString = "&nbsp;&nbsp;<button style=\"width:50px\" onclick=\"DeleteReplyEvent('" + BBSReplyID + "')\">删除</button>";
                }

                strBoday.Append("<br /><table cellspacing=\"0\" cellpadding=\"5\" rules=\"all\" bordercolorlight=\"#aaaaaa\" bordercolordark=\"#ffffff\" width=\"100%\" border=\"1\">");
                strBoday.Append("<tr style=\"COLOR:#000000;BACKGROUND-COLOR:#f7f3ef\">");
                strBoday.Append("<td>");
                // Reply text is HTML-encoded first and only then has spaces turned into &nbsp; and
                // newlines into <br />, so the inserted tags stay live. For example, "a  b\nc"
                // becomes a&nbsp;&nbsp;b<br />c. The author and a year-month-day, 24-hour time
                // stamp sit right-aligned below the text.
                strBoday.Append(Server.HtmlEncode(rInfo).Replace(" ", "&nbsp;").Replace("\n", "<br />") + "<div align=\"right\"> [" + Server.HtmlEncode(rEmployeeName) + " " + rCreateTime.ToString("yyyy年MM月dd日 HH:mm:ss") + "] " + DelString + "</div>");
                strBoday.Append("</td>");
                strBoday.Append("</tr>");
                strBoday.Append("</table>");
            }

          
            this.Title.InnerHtml = Server.HtmlEncode(Title);
            // The topic body gets the same encode-then-format treatment as each reply, so spacing
            // and line breaks survive.
            this.Info.InnerHtml = Server.HtmlEncode(Info).Replace(" ", "&nbsp;").Replace("\n", "<br />") + "<div align=\"right\"> [" + Server.HtmlEncode(EmployeeName) + " " + CreateTime.ToString("yyyy年MM月dd日 HH:mm:ss") + "]</div>";
            this.ReplyInfoList.InnerHtml = strBoday.ToString();

            // Hides the whole-topic delete button from users without the board-management right.
            if (!this._Function(FunctionIndex.EmployeeForum_SortSet))
            {
                this.DeletenEventButton.Visible = false;
            }

        }

        /// <summary>
        /// Saves the posted ReplyInfo field as a reply to the current topic. It then calls
        /// _BeginRun so the new reply appears in the list on this same postback.
        /// </summary>
        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {

            int BBSTitleID = Convert.ToInt32(Request.QueryString["BBSTitleID"]);
            string ReplyInfo = Request.Form["ReplyInfo"].ToString();

            Class._BBS bbs = new VALVIDEX.Class._BBS();
            bbs._TitleReply(BBSTitleID, ReplyInfo);

            _BeginRun();
        }

        /// <summary>
        /// 删除帖子
        /// </summary>
        protected void DeletenEventButton_ServerClick(object sender, EventArgs e)
        {
            // The right is checked on the server as well, because hiding the button does not stop
            // a posted click.
            if (!this._Function(FunctionIndex.EmployeeForum_SortSet))
            {
                Public_Function.ResponseWriteEnd("您不能修改论坛信息，请确认！");
            }

            int BBSTitleID = Convert.ToInt32(Request.QueryString["BBSTitleID"]);

            Class._BBS bbs = new VALVIDEX.Class._BBS();
            // This page passes 2 to _DeleteEvent together with a topic id, and 3 together with a
            // reply id in the reply handler below.
            bbs._DeleteEvent(BBSTitleID, 2);

            // Once the topic is gone there is nothing left to show, so the dialog returns 'true'
            // and closes.
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }

        /// <summary>
        /// 删除跟帖
        /// </summary>
        protected void BBSReplyDelEvent_ServerClick(object sender, EventArgs e)
        {
            if (!this._Function(FunctionIndex.EmployeeForum_SortSet))
            {
                Public_Function.ResponseWriteEnd("您不能修改论坛信息，请确认！");
            }

            // The reply id is read from the posted BBSReplyInputID field rather than from the
            // query string.
            int BBSReplyID = Convert.ToInt32(Request.Form["BBSReplyInputID"]);

            Class._BBS bbs = new VALVIDEX.Class._BBS();
            bbs._DeleteEvent(BBSReplyID, 3);

            // Unlike topic deletion, the window stays open and the list is rebuilt without the
            // removed reply.
            _BeginRun();
        }
    }
}
