/*
 * Sets the distribution function ID and makes the response expire at once; nothing else happens on
 * load.
 */
using System;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Crm
{
    public partial class Crm_DistributeClient_Tree : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.Crm_DistributeClient;
            Response.Expires = 0; //页面过期性             
        }
    }
}
