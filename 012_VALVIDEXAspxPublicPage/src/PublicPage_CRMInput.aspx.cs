/*
 * Serves two lookups that fill CRM form fields, each answered as a single XML-like element. A
 * CompanyName value makes _BeginRun_CompanyName fetch a company's details through eleven ref
 * parameters of _GetCRMInput and write them as attributes of a CRMInfo element. LinkmanName
 * together with ParentValue makes _BeginRun_LinkmanMobile fetch one contact's mobile and position
 * into a CRMPersonName element. Each branch ends the response itself, so when both sets of keys
 * are supplied only the company lookup runs. With neither, an empty body is sent.
 */
using System;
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
    public class PublicPage_CRMInput : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;

            // Checked first. Because _BeginRun_CompanyName calls Response.End, a request carrying
            // both sets of keys never reaches the contact branch.
            if(Request.QueryString["CompanyName"]!=null)
            {
				_BeginRun_CompanyName();
			}

            if(Request.QueryString["LinkmanName"]!=null && Request.QueryString["ParentValue"]!=null)
            {
				_BeginRun_LinkmanMobile();
			}

			// Reached only when neither branch ran, since both end the response on their own.
			Response.Write(@"");
			Response.End();
        }

        private void _BeginRun_LinkmanMobile()
        {
			// ParentValue carries the company name the contact is looked up under.
			string _CRMName = Request.QueryString["ParentValue"].Trim();
			string _LinkmanName = Request.QueryString["LinkmanName"].Trim();
            // These start as null and are filled by the ref call. A value left null concatenates
            // as nothing, giving an empty attribute.
            string _Mobile = null;
			string _PositionName = null;

			Class._Public_RequestPage _Public_RequestPageObject = new Class._Public_RequestPage();
			_Public_RequestPageObject._GetCRMLinkemanMobile(_CRMName,_LinkmanName,ref _Mobile,ref _PositionName);

			// The values are HTML-encoded so quotes or ampersands in the data cannot break the
			// attribute markup.
			Response.Write("<CRMPersonName Mobile=\"" + HttpUtility.HtmlEncode(_Mobile) + "\" PositionName=\"" + HttpUtility.HtmlEncode(_PositionName) + "\" />");
			Response.End();
        }

        private void _BeginRun_CompanyName()
        {
            string _CompanyNameChinese = Request.QueryString["CompanyName"].Trim();

			Class._Public_RequestPage _Public_RequestPageObject = new Class._Public_RequestPage();
            string _CompanyNameForeign = null;
            string _TelephoneOne = null;
            string _TelephoneTwo = null;
            string _Fax = null;
            string _Address = null;
			string _ZipCode = null;
			string _Linkman = null;
			string _Mobile = null;
			string _Email = null;
			string _Homepage = null;
			string _PositionName = null;
			// The ref arguments are matched by position, so their order must follow the method's
			// parameter list. Swapping two would, for example, put the fax number into the Tel
			// attribute.
			_Public_RequestPageObject._GetCRMInput(_CompanyNameChinese,
													ref _CompanyNameForeign,
												   ref _TelephoneOne,
												   ref _TelephoneTwo,
												   ref _Fax,
												   ref _Address,
												   ref _ZipCode,
												   ref _Linkman,
												   ref _Mobile,
												   ref _Email,
												   ref _Homepage,
												   ref _PositionName);
			// Each attribute is appended with a trailing space and the element is self-closed at
			// the end. The caller sees the attribute names, not the variable names: for example,
			// _Homepage is sent as WebSite and _CompanyNameForeign as EnglishName.
			StringBuilder _StringBuilderObject = new StringBuilder();
            _StringBuilderObject.Append(@"<CRMInfo EnglishName=""" + HttpUtility.HtmlEncode(_CompanyNameForeign) + @""" ");
			_StringBuilderObject.Append(@"Tel=""" + HttpUtility.HtmlEncode(_TelephoneOne) + @""" ");
			_StringBuilderObject.Append(@"OtherTel=""" + HttpUtility.HtmlEncode(_TelephoneTwo) + @""" ");
			_StringBuilderObject.Append(@"Fax=""" + HttpUtility.HtmlEncode(_Fax) + @""" ");
			_StringBuilderObject.Append(@"Address=""" + HttpUtility.HtmlEncode(_Address) + @""" ");
			_StringBuilderObject.Append(@"ZipCode=""" + HttpUtility.HtmlEncode(_ZipCode) + @""" ");
			_StringBuilderObject.Append(@"LinkmanName=""" + HttpUtility.HtmlEncode(_Linkman) + @""" ");
			_StringBuilderObject.Append(@"Mobile=""" + HttpUtility.HtmlEncode(_Mobile) + @""" ");
			_StringBuilderObject.Append(@"Email=""" + HttpUtility.HtmlEncode(_Email) + @""" ");
			_StringBuilderObject.Append(@"WebSite=""" + HttpUtility.HtmlEncode(_Homepage) + @""" ");
			_StringBuilderObject.Append(@"PositionName=""" + HttpUtility.HtmlEncode(_PositionName) + @""" ");
			_StringBuilderObject.Append(@"/>");
			Response.Write(_StringBuilderObject.ToString());
			Response.End();
        }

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

    }
}
