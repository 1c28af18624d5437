/*
 * Streams one of three GIF files as the response, picked by how recent the Time query value is
 * compared with the server's current date. A missing Time gives the NoToDay image, a date equal to
 * today gives ToDay, and dates less than three days back give 3Day. The chosen file is read whole
 * into memory and copied to the output stream.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.IO;

namespace VALVIDEX.Aspx.PublicPage
{
    public class PublicPage_ToDayImage : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
			_FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.PublicPage;
            Response.Expires = 0;
			_BeginRun();
        }

        private void _BeginRun()
        {
			string _ImageURL = "../../Images/Public/NoToDay.gif";
			if(Request.QueryString["Time"]!=null)
			{
				// Only the date part is compared, so any time on today's date matches.
				// Convert.ToDateTime throws on text it cannot parse.
				DateTime _ReceiveTime = Convert.ToDateTime(Request.QueryString["Time"]);
				if(_ReceiveTime.Date==DateTime.Now.Date)
				{
					_ImageURL = "../../Images/Public/ToDay.gif";
				}
				else
				{
					DateTime _BaseTime = Convert.ToDateTime(Request.QueryString["Time"]);
					// Worked cases: a date two days ago plus 3 is tomorrow, which is later than
					// today, so it gives 3Day. A date three days ago plus 3 equals today, which is
					// not later, so it stays NoToDay. Future dates also pass this test.
					if(_BaseTime.Date.AddDays(3)> DateTime.Now.Date)
					{
						_ImageURL = "../../Images/Public/3Day.gif";
					}
				}
			}
			FileStream _FileStreamObject;
			// Server.MapPath resolves the relative path against the folder of the current page.
			_FileStreamObject = System.IO.File.OpenRead(Server.MapPath(_ImageURL));
			// The buffer is sized to the file length, and the bytes are copied to the response in
			// a single write before the file is closed.
			byte[] _ImageData = new byte[_FileStreamObject.Length];
			_FileStreamObject.Read(_ImageData, 0, (Int32)_FileStreamObject.Length);
			Response.OutputStream.Write(_ImageData, 0, (Int32)_FileStreamObject.Length);
			_FileStreamObject.Close();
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
