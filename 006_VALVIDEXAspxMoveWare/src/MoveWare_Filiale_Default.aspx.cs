/*
 * Marks the branch-company move landing page with the MoveWare_Filiale_List function id and sets
 * Response.Expires to zero, so browsers treat each response as already expired.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VALVIDEX;

namespace VALVIDEX.Aspx.MoveWare
{
    public class MoveWare_Filiale_Default : PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.MoveWare_Filiale_List;
            Response.Expires = 0;
        }
    }
}
