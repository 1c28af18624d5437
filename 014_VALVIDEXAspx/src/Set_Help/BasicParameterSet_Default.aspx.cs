/*
 * Sets the basic-parameter function ID and disables response caching for the landing page, which
 * has no further server-side logic.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.PublicClass;
namespace VALVIDEX.Aspx.Set_Help
{
public class BasicParameterSet_Default : _Public_Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._560000_BasicParameterSet;
	}
}
}
