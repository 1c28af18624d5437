/*
 * Writes the text returned by _GetContractAInfo for the ContractID query value, or a fixed
 * placeholder when the ID is -1. Without ContractID the response is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

namespace VALVIDEX.Aspx.PublicPage
{
    public class PublicPage_GetContractSubject : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;

            if(Request.QueryString["ContractID"]!=null)
            {
				_BeginRun();
			}		

			Response.End();
        }

        private void _BeginRun()
        {
			// Convert.ToInt32 throws on a non-numeric value, so such a request fails before
			// reaching the lookup.
			Int32 _ContractID = Convert.ToInt32(Request.QueryString["ContractID"]);
			// -1 skips the lookup and writes the placeholder. Returning here still lets Page_Load
			// end the response.
			if(_ContractID==-1)
			{
				Response.Write("[...]");
				return;
			}
				
			Class._Public_RequestPage _Public_RequestPageObject = new Class._Public_RequestPage();
			Response.Write(_Public_RequestPageObject._GetContractAInfo(_ContractID));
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
