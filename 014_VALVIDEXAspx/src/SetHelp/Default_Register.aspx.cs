/*
 * Shows the software registration page: the machine code to submit for registration and the limits
 * an unregistered copy runs under. The state flags _HaveRegister and _TestMaxRegister are
 * inherited from the base page and only decide what is shown; this page changes neither of them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace VALVIDEX.Aspx.SetHelp
{
    public partial class Default_Register : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            
            _HaveTestRegister = false;      //不用扣除试用次数

            _FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.无权限;
            this.Control_PageTitle._SetPageTitle = new string[] { "软件注册" };

            _BeginRun();
        }

        private void _BeginRun()
        {
            // For a registered copy, AllInfo's whole content is replaced with a thank-you table,
            // but the remaining steps still run and fill their controls.
            if (_HaveRegister)
            {
                AllInfo.InnerHtml = "<table width=\"100%\"><tr><td align=\"center\"><br><br><br>感谢您使用当前系统,当前系统已经注册为正式用户！</td></tr></table>";
            }

            if (_TestMaxRegister)    //说明已经超过了最大采购数/销售数
            {
                ErrorInfo.Visible = false;
            }

            VALVIDEX.Class._Public_Register cPublicRegister = new VALVIDEX.Class._Public_Register();
            UserCode.Value = cPublicRegister._Get_ComputerCode;


            Condition.InnerHtml = "未注册版本，超过以下条件之一，系统将不再运行。";
            // Each limit is the enum member converted to its underlying number and appended with
            // its separator; the last one ends with a full stop instead.
            Condition.InnerHtml += "最大采购数 > " + Convert.ToInt32(VALVIDEX.PublicClass._Public_Page.MaxTestCount.MaxBuyTest) + "； ";
            Condition.InnerHtml += "最大销售数 > " + Convert.ToInt32(VALVIDEX.PublicClass._Public_Page.MaxTestCount.MaxSellTest) + "； ";
            Condition.InnerHtml += "最大询价数 > " + Convert.ToInt32(VALVIDEX.PublicClass._Public_Page.MaxTestCount.MaxRateTest) + "； ";
            Condition.InnerHtml += "最大库存数 > " + Convert.ToInt32(VALVIDEX.PublicClass._Public_Page.MaxTestCount.MaxStoreTest) + "。";
        }
    }
}
