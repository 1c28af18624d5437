/*
 * Builds the desktop page on each load. It fills the title with the registration state, company
 * name and current filiale name, and shows the software edition both on the page and in the
 * browser status bar. It then asks _PublicDesktop._GetMenu for one DataSet. The first table
 * becomes a two-level menu of collapsible rows, and the second becomes a filiale drop-down that
 * preselects the last logon filiale. A server click handler stores a newly chosen filiale ID and
 * redirects back here, so the next load rebuilds everything from the stored choice.
 */
using System;
using System.Data;
using System.Web.SessionState;
using System.Text;
using System.Web.UI;


namespace VALVIDEX.Aspx
{
    public partial class Default_DesktopAmity : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
		protected void Page_Load(object sender, System.EventArgs e)
		{
			_FunctionID  = PublicClass._Public_Page.FunctionIndex._Default;
			// An Expires value of 0 marks the response as already expired, so the browser fetches
			// the desktop again rather than reusing a cached copy.
			Response.Expires   = 0;
			_BeginRun();			
		}

        private void _BeginRun()
        {
            // _HaveRegister comes from the base page; the two branches differ only in the
            // bracketed prefix before the company name.
            if(_HaveRegister)
            {
                TitleNameValue.InnerHtml = "[" + Server.HtmlEncode(PublicClass.Public_Function._Register_CompanyName) + "]" + Server.HtmlEncode(PublicClass.Public_Function.strNowFilialeName);
            }                
            else
            {
                TitleNameValue.InnerHtml = "[未注册][" + Server.HtmlEncode(PublicClass.Public_Function._Register_CompanyName)+"]" + Server.HtmlEncode(PublicClass.Public_Function.strNowFilialeName);
            }

            SoftwareEdition.InnerHtml = PublicClass.Public_Function._VALVIDEX_SoftwareEdition;
            // The edition string is placed inside a single-quoted JavaScript literal, so the
            // status bar shows the same text as the SoftwareEdition element.
            ClientScript.RegisterStartupScript(GetType(),"window.status","<script language=\"javascript\">window.status = '" + PublicClass.Public_Function._VALVIDEX_SoftwareEdition + "';</script>");

            VALVIDEX.Class._PublicDesktop PublicDesktop = new VALVIDEX.Class._PublicDesktop ();
            int nLastLogonFilialeID = 0;
            string strEmployeeName  = "";
            // Both ref locals are assigned before the call, as C# requires for ref arguments;
            // _GetMenu overwrites them with the last logon filiale ID and the employee name.
            DataSet DS  = PublicDesktop._GetMenu(ref nLastLogonFilialeID, ref  strEmployeeName);

            EmployeeName.InnerHtml = "<nobr style=\"color:#FFFFFF\">当前员工：" + Server.HtmlEncode(strEmployeeName) + "</nobr>&nbsp;&nbsp;";
           
            // Passing 0 as the parent ID selects the top-level menus, those whose ParentMenuID is
            // 0.
            Menus.Text = SetMenu(DS.Tables[0],0);


            SelectFiliale.InnerHtml = _GetFiliale(DS.Tables[1],nLastLogonFilialeID);
        }


        private string SetMenu(DataTable dtMenu,int nParentId)
        {
            StringBuilder StrBudMenu = new StringBuilder ();
            // The row filter is built by concatenation, for example "ParentMenuID=0", and only
            // current rows are kept.
            DataView Menudv = new DataView (dtMenu,"ParentMenuID=" + nParentId,"",DataViewRowState.CurrentRows);

            StrBudMenu.Append("<table cellpadding=\"0\" cellspacing=\"0\" width=\"100%\" height=\"100%\">");


            for(int i = 0;i < Menudv.Count ;i++)
            {
                int nMenuId   = Convert.ToInt32(Menudv[i]["MenuId"].ToString ().Trim ());
                string strMenu= Menudv[i]["MenuName"].ToString().Trim();
                string strShortMenu = Menudv[i]["ShortName"].ToString ().Trim ();
                string strSrc = Menudv[i]["Src"].ToString ().Trim ();
                string strIcon= Menudv[i]["Icon"].ToString ().Trim ();
                // A lone top-level menu gets id DefaultTr. Otherwise the row at index 1 gets it,
                // so with three menus the second one carries the id.
                if(Menudv.Count == 1)
                    StrBudMenu.Append("<tr height=\"1\" id=\"DefaultTr\" onclick=\"OpenChlidMenu('ParentNode_" + nMenuId + "')\" style=\"cursor:hand\">");
                else
                    StrBudMenu.Append("<tr height=\"1\" " + (i == 1 ? "id=\"DefaultTr\"" : "") + " onclick=\"OpenChlidMenu('ParentNode_" + nMenuId + "')\" style=\"cursor:hand\">");
                
                StrBudMenu.Append("<td width=\"1\"><img src=\"../Images/DeskTop/TLeft.gif\"></td>");
                StrBudMenu.Append("<td width=\"100%\" background=\"../Images/DeskTop/TCenter.gif\" style=\"color:4D4C4D;\"><span style=\"position:relative;top:3px;\">" + strShortMenu + "</span></td>");
                StrBudMenu.Append("<td width=\"1\"><img src=\"../Images/DeskTop/TRight.gif\"></td>");
                StrBudMenu.Append("</tr>");
                
                // The hidden row's id ParentNode_<MenuId> matches the argument passed to
                // OpenChlidMenu in the header row above. Its cell holds the children built by
                // _GetChildNode. Only one level below the top is rendered.
                StrBudMenu.Append("<tr id=\"ParentNode_" + nMenuId + "\" style=\"display:none\"><td colspan=\"3\" style=\"border:'#FFFFFF 3px solid;'\">" + _GetChildNode(dtMenu,nMenuId)+ "</td></tr>");
            }

            StrBudMenu.Append("</table>");
            return StrBudMenu.ToString();
        }


        private string _GetChildNode(DataTable dtMenu,int nParentId)
        {
            StringBuilder StrMenu = new StringBuilder ();
            // This uses the same filter pattern as SetMenu; a parent with no children still yields
            // an empty scrolling div.
            DataView MenuView = new DataView (dtMenu,"ParentMenuID=" + nParentId,"",DataViewRowState.CurrentRows);

            StrMenu.Append("<div style=\"width:100%;height:100%;overflow:auto;border-right:'#FFFBFF 5px solid';border-left:'#FFFBFF 5px solid';\">");
            for(int i =0 ;i < MenuView.Count;i++)
            {
                int nMenuId  = Convert.ToInt32(MenuView[i]["MenuId"].ToString().Trim());
                string strMenu = MenuView[i]["MenuName"].ToString().Trim();
                string strShortMenu = MenuView[i]["ShortName"].ToString().Trim();
                string strSrc = MenuView[i]["Src"].ToString().Trim();
                string strIcon= MenuView[i]["Icon"].ToString().Trim();

                StrMenu.Append("<table cellpadding=\"0\" width=\"100%\" cellspacing=\"0\" border=\"0\" align=\"center\">");
                StrMenu.Append("<tr height=\"1\" style=\"cursor:hand\">");
                StrMenu.Append("<td height=\"17px\" width=\"12px\"><img src=\"../Images/DeskTop/XCenter.gif\" style=\"position:relative;top:1px;left:5px;\"></td>");
                // The anchor's id MenuID_<MenuId> is looked up again through document.all and
                // passed, together with the item's Src, to ThisOpen.
                StrMenu.Append("<td><a style=\"position:relative;top:3px;\" id=\"MenuID_" + nMenuId + "\" href=\"javascript:ThisOpen( document.all('MenuID_" + nMenuId + "') ,'" + strSrc + "')\">" +  strShortMenu + "</a></td>");
                StrMenu.Append("</tr>");

                // A separator image follows any item whose MenuName contains '#', except the last
                // child. With four children, a '#' on the fourth adds no line.
                if(strMenu.IndexOf("#") != -1 && i != MenuView.Count - 1)
                {
                    StrMenu.Append("<tr>");
                    StrMenu.Append("<td></td>");
                    StrMenu.Append("<td><img src=\"../Images/DeskTop/Line.gif\" style=\"position:relative;top:1px;width:95%;height:4px;\"></td>");
                    StrMenu.Append("</tr>");
                }
                StrMenu.Append("</table>");
            }
            StrMenu.Append("</div>");
            return StrMenu.ToString();
        }


        private string _GetFiliale(DataTable dtFiliale,int nLastLogonFilialeID)
        {
            StringBuilder StrFiliale = new StringBuilder ();

            StrFiliale.Append("<div style=\"border:'#cccccc 1px solid';overflow:hidden;\">");
            StrFiliale.Append("<select name=\"SelectFilialeID\" onchange=\"BeginSwitchFiliale()\" style=\"margin:-2px;padding-top:5px;font-family:verdana;\">");
            for(int i = 0;i < dtFiliale.Rows.Count;i++)
            {
                int nFilialeId    = Convert.ToInt32(dtFiliale.Rows[i]["FilialeID"]);
                string strFiliale = dtFiliale.Rows[i]["FilialeName"].ToString ();         
                // Only the option whose ID equals nLastLogonFilialeID is marked selected; if none
                // matches, the browser shows the first option.
                StrFiliale.Append("<option value=\"" + nFilialeId + "\" " + (nFilialeId == nLastLogonFilialeID ? "selected" : "") + ">" + Server.HtmlEncode(strFiliale) + "</option>");
            }
            StrFiliale.Append("</select>");
            StrFiliale.Append("</div>");
            return StrFiliale.ToString();
        }
        protected void SwitchFilialeID_ServerClick(object sender, System.EventArgs e)
        {
            // The value is read from the posted select named SelectFilialeID. If that field is
            // absent, Convert.ToInt32 on a null string yields 0.
            int nFilialeID = Convert.ToInt32(Request.Form["SelectFilialeID"]);
            VALVIDEX.Class._PublicDesktop PublicDesktop = new VALVIDEX.Class._PublicDesktop ();
            PublicDesktop._SetLastLogonFilialeID(nFilialeID);
            // The redirect reloads the page with a fresh request, so _BeginRun rebuilds the menu
            // and drop-down from the newly stored filiale.
            Response.Redirect("Default_DesktopAmity.aspx");
        }
        


    }
}
