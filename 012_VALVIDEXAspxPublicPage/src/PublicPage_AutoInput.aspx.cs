/*
 * Answers an autocomplete request with an HTML select list of matching entries. Page_Load requires
 * the TestTypeName, KeyWords and OtherKey query values. _BeginRun trims them and passes them to
 * _GetMatchInput, then turns each KeyName/KeyValue row into an option with HTML-encoded text. The
 * list stops after 30 rows except for a fixed set of type names. The response is then ended, so
 * only this fragment is sent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Text;

namespace VALVIDEX.Aspx.PublicPage
{
    public class PublicPage_AutoInput : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.End stops the request by throwing, so _BeginRun is reached only when all
            // three values exist.
            if(Request.QueryString["TestTypeName"]==null || 
                Request.QueryString["KeyWords"]==null || 
                Request.QueryString["OtherKey"]==null)
            {
                Response.Write(@"");
                Response.End();
            }
            
			string _TestTypeName = Request.QueryString["TestTypeName"].ToString().Trim();
            // An expiry of 0 marks the fragment as already stale, so each lookup is fetched fresh
            // instead of served from a cache.
            Response.Expires = 0;
			_BeginRun();
        }

        private void _BeginRun()
        {
			string _TestTypeName = Request.QueryString["TestTypeName"].ToString().Trim();
			string _KeyWords = Request.QueryString["KeyWords"].ToString().Trim();
			string _OtherKey = Request.QueryString["OtherKey"].ToString().Trim();

			// For this type name an empty keyword ends with an empty response instead of running a
			// query.
			if(_TestTypeName == "型号" && _KeyWords == "")
			{
				Response.End();
			}

			Class._Public_RequestPage _Public_RequestPageObject = new Class._Public_RequestPage();

			DataTable _DateTable = _Public_RequestPageObject._GetMatchInput(_TestTypeName,_KeyWords,_OtherKey);
			// When nothing matches, no markup is written and the client gets an empty body.
			if(_DateTable.Rows.Count != 0)
			{
				StringBuilder _StringBuilderObject = new StringBuilder();
				_StringBuilderObject.Append(
					@"<select style=""margin:-2px"" size=""6"" onkeydown=""Key_SelectValue(this)"" onblur=""CloseInputSelect(this)"" ondblclick=""window.event.cancelBubble=true;Mouse_SelectValue(this);"">");
				for(int _Count=0;_Count<_DateTable.Rows.Count;_Count++)
				{
					string _Name = _DateTable.Rows[_Count]["KeyName"].ToString().Trim();
					string _Value = _DateTable.Rows[_Count]["KeyValue"].ToString().Trim();

					// Rows 0 to 29 are always emitted, and for the listed type names every row is.
					// For any other type, row 30 becomes a placeholder option with an empty value
					// and the loop stops. For example, 45 matches give 30 options plus the notice.
					if(_Count<30 || _TestTypeName == "批号"  || _TestTypeName == "封装" || 
						_TestTypeName == "CRM联系人" || _TestTypeName == "参考价格" || 
						_TestTypeName == "货运公司" || _TestTypeName == "公司员工")
					{   
                        _StringBuilderObject.Append(@"<option value=""" + HttpUtility.HtmlEncode(_Value) + @""">" + HttpUtility.HtmlEncode(_Name) + @"</option>");
					}
					else
					{
						_StringBuilderObject.Append(@"<option value="""">[以上是匹配得前30条]</option>");
						break;
					}
				}
				_StringBuilderObject.Append(@"</select>");

				Response.Write(_StringBuilderObject.ToString());
			}
			Response.End();
		}
    }
}
