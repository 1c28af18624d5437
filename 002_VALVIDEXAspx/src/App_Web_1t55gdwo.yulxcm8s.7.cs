/*
 * Builds a personal desktop page from one DataSet of four tables plus an employee name. On each
 * load it turns each table into an HTML fragment with a StringBuilder and assigns the fragments to
 * server-side cells and labels. Tables are taken by position: notices, the user's own price
 * requests, sales, then price requests awaiting a reply. The welcome box, notices and link box are
 * filled on every load; the price-search form, the two price-request sections and the sales
 * section each depend on a permission check in the base page. The search form's visible button
 * clicks a hidden server button, whose handler transfers the request to a price search page.
 */
using System;
using System.Data;
using System.Text;
using System.Web;

namespace VALVIDEX.Aspx
{

    /// <summary>
    /// Implementing IRequiresSessionState makes ASP.NET load read-write session state for this
    /// page's requests. The protected fields below correspond to controls declared in the page
    /// markup, and the labels and table cells among them receive the HTML strings built by the
    /// private methods.
    /// </summary>
    public class Default_MyWork : VALVIDEX.PublicClass._Public_Page, global::System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// UserInfo 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell UserInfo;

        /// <summary>
        /// LinkInfo 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell LinkInfo;

        /// <summary>
        /// CallBoard 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CallBoard;

        /// <summary>
        /// SelectAllPrice 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label SelectAllPrice;

        /// <summary>
        /// SelectAllPrice_Button 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlButton SelectAllPrice_Button;

        /// <summary>
        /// ReturnAskPrice 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label ReturnAskPrice;

        /// <summary>
        /// AskPrice 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label AskPrice;

        /// <summary>
        /// SellInfo 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label SellInfo;

        /// <summary>
        /// Form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Datagrid_AskPrice 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView Datagrid_AskPrice;

        /// <summary>
        /// DataGrid_Mail 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView DataGrid_Mail;

        /// <summary>
        /// Datagrid_Sell 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView Datagrid_Sell;

        /// <summary>
        /// Datagrid_Buy 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView Datagrid_Buy;

        /// <summary>
        /// TTT 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView TTT;

        /// <summary>
        /// BuyInfo 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label BuyInfo;

        /// <summary>
        /// Profile 属性。
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // The cast throws InvalidCastException if the request's profile object is not a
                // DefaultProfile.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// ApplicationInstance 属性。
        /// </summary>
        protected global::System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                // Returns the HttpApplication instance that is serving the current request.
                return this.Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Runs on every request, postbacks included, and Load comes before postback event handlers
        /// in the page life cycle. So the whole desktop is rebuilt even on the request that ends in
        /// SelectAllPrice_Button_ServerClick.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //功能编号--桌面管理
            base._FunctionID = FunctionIndex.Desktop;
            // An Expires value of 0 marks the response as already expired, so the browser asks for
            // a fresh desktop instead of reusing a cached copy.
            Response.Expires = 0;
            // Called only after _FunctionID is assigned, so that field already holds the desktop
            // function number when the base _Function checks run inside _BeginRun.
            this._BeginRun();
        }
        //开始执行模块--根据有没有权限来显示相应的工作平台上的东东
        private void _BeginRun()
        {
            //用户名称
            string EmployeeName = null;
            //执行桌面数据类库
            VALVIDEX.Class._PublicDesktop _PublicDesktop = new VALVIDEX.Class._PublicDesktop();
            #region 返回桌面整体信息--公告/AskPrice/Sell/ReturnAskPrice.数据表
            // One call supplies all the data: the DataSet, and through the ref parameter the
            // employee name, which starts as null here. The tables are read by position, so the
            // DataSet needs at least four tables in exactly this order; an index past the last
            // table throws.
            DataSet DatasetMessage = _PublicDesktop._PublicDesktop_Message(ref EmployeeName);
            DataTable TAB_CallBoard = DatasetMessage.Tables[0];
            DataTable TAB_AskPrice = DatasetMessage.Tables[1];
            DataTable TAB_Sell = DatasetMessage.Tables[2];
            DataTable TAB_ReturnAskPrice = DatasetMessage.Tables[3];
            #endregion
            #region 获得用户信息
            this.UserInfo.InnerHtml = this._GetUserInfo(EmployeeName);
            // View state is turned off on each filled control because _BeginRun regenerates the
            // content on every load, postbacks included. Saving it would only enlarge the page
            // without preserving anything needed.
            this.UserInfo.EnableViewState = false;
            #endregion
            #region 获得公告信息
            this.CallBoard.InnerHtml = this._GetCallBoard(TAB_CallBoard);
            this.CallBoard.EnableViewState = false;
            #endregion
            #region 链接信息
            this.LinkInfo.InnerHtml = this._LinkInfo();
            this.LinkInfo.EnableViewState = false;
            #endregion
            #region 获得头部
            // _GetAllPrice makes its own AllPriceSearch permission check, so this label receives
            // an empty string when search is not allowed.
            this.SelectAllPrice.Text = this._GetAllPrice();
            this.SelectAllPrice.EnableViewState = false;
            #endregion
            #region 当前登陆任务--询价等等信息
            #region 查看权限
            // Both price-request sections share this one permission. Without it neither label is
            // assigned here, even though their tables were already fetched above.
            if (base._Function(FunctionIndex.AskPrice))
            {
                #region 询价
                // Two line breaks follow each price-request fieldset to space it from the next
                // section; the sales label gets no such trailer.
                this.AskPrice.Text = this._GetAskPrice(TAB_AskPrice) + "<br><br>";
                this.AskPrice.EnableViewState = false;
                #endregion
                #region 待回复
                this.ReturnAskPrice.Text = this._GetReturnAskPrice(TAB_ReturnAskPrice) + "<br><br>";
                this.ReturnAskPrice.EnableViewState = false;
                #endregion
            }

            // Sales uses a separate permission that is checked independently, so a user can see
            // the sales section without the price-request sections, or the reverse.
            if (base._Function(FunctionIndex.Sell))
            {
                #region 销售信息
                this.SellInfo.Text = this._GetSellInfo(TAB_Sell);
                this.SellInfo.EnableViewState = false;
                #endregion
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Renders the requests awaiting a reply as one fieldset holding a table. It emits a header
        /// row, then for each data row a detail row and a 5-pixel separator row, so an empty table
        /// yields only the header. Each header title sits between width-1 cells holding a |
        /// divider, 21 cells in all. Each data row emits the same 21 cells with blank cells in the
        /// divider positions, which keeps the columns aligned.
        /// </summary>
        private string _GetReturnAskPrice(DataTable dtReturnAskPrice)
        {
            System.Text.StringBuilder Str = new StringBuilder();
            Str.Append("<fieldset style=\"WIDTH:100%;COLOR:#000000\">");
            Str.Append("<legend><B>待回复询价请求信息</B></legend>");
            Str.Append("<div>");
            Str.Append("<table cellpadding=\"3\" cellspacing=\"0\" width=\"100%\" border=0>");
            Str.Append("<tr style=\"background-image:url(../Images/Desktop/Product.jpg);\" align=\"center\">");
            Str.Append("<td height=\"28\" width=\"1\">&nbsp;</td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>询价人员</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>型号名称</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>厂商名称</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>批号名称</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>封装名称</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>总回复数</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>我回复数</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>询价时间</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>结束时间</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td width=\"40\">&nbsp;</td>");
            Str.Append("</tr>");


            for (int i = 0; i < dtReturnAskPrice.Rows.Count; i++)
            {
                // Columns are read by name, so a missing column throws at the first row. Numeric
                // and date columns go through Convert, which throws on DBNull, while text columns
                // become empty strings through ToString.
                int ID = System.Convert.ToInt32(dtReturnAskPrice.Rows[i]["AskPriceQueryID"]);
                // Text values are trimmed and then HTML-encoded, so markup characters show as text
                // instead of altering the table; a model name containing < is written out as &lt;.
                string QueryEmployeeName = HttpUtility.HtmlEncode(dtReturnAskPrice.Rows[i]["QueryEmployeeName"].ToString().Trim());
                string ModelName = HttpUtility.HtmlEncode(dtReturnAskPrice.Rows[i]["ModelName"].ToString().Trim());
                string ManufacturerName = HttpUtility.HtmlEncode(dtReturnAskPrice.Rows[i]["ManufacturerName"].ToString().Trim());
                string BatchName = HttpUtility.HtmlEncode(dtReturnAskPrice.Rows[i]["BatchName"].ToString().Trim());
                string EnvelopName = HttpUtility.HtmlEncode(dtReturnAskPrice.Rows[i]["EnvelopName"].ToString().Trim());
                int TotalReturnCount = System.Convert.ToInt32(dtReturnAskPrice.Rows[i]["ReturnCount"]);
                int MyReturnCount = System.Convert.ToInt32(dtReturnAskPrice.Rows[i]["MyReturnCount"]);
                DateTime AskPriceTime = System.Convert.ToDateTime(dtReturnAskPrice.Rows[i]["Createtime"]);
                DateTime QueryStopTime = System.Convert.ToDateTime(dtReturnAskPrice.Rows[i]["StopTime"]);
                Str.Append("<tr style=\"color:696969\" align=\"center\">");
                // The first cell's image comes from PublicPage_ToDayImage.aspx, which receives the
                // request time in the fixed yyyy-MM-dd HH:mm:ss pattern. The visible time columns
                // further on use DateTime's default, culture-dependent ToString instead.
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\" width=\"1\"><img width=\"11\" height=\"11\" src=\"PublicPage/PublicPage_ToDayImage.aspx?Time=" + AskPriceTime.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + QueryEmployeeName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + ModelName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + ManufacturerName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + BatchName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + EnvelopName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + TotalReturnCount + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + MyReturnCount + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + AskPriceTime + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + QueryStopTime + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                // ID came through Convert.ToInt32, so only a number is written into the ReplyQuery
                // call. The text columns, by contrast, go through HtmlEncode.
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr><a href=\"javascript:ReplyQuery(" + ID + ");\">回复</a></nobr></td>");
                Str.Append("</tr>");
                Str.Append("<tr>");
                // The separator cell's colspan of 25 is at least the table's 21 columns, so it
                // stretches across the whole row.
                Str.Append("<td colspan=\"25\" style=\"height:5px; background-image: url(../Images/Desktop/dd.gif);\"></td>");
                Str.Append("</tr>");
            }
            Str.Append("</table>");
            Str.Append("</div>");
            Str.Append("</fieldset>");
            return Str.ToString();
        }

        /// <summary>
        /// Uses the same fieldset-and-table layout as _GetReturnAskPrice, here with 23 cells per
        /// row, for the sales table. Money amounts are read as double and formatted, and the date
        /// is shortened to month and day. Each row ends with a link that passes the bill ID to
        /// SellLookSellInfo.
        /// </summary>
        private string _GetSellInfo(DataTable dtSell)
        {
            System.Text.StringBuilder Str = new StringBuilder();
            Str.Append("<fieldset style=\"WIDTH:100%;COLOR:#000000\">");
            Str.Append("<legend><B>我的最新销售信息</B></legend>");
            Str.Append("<div>");
            Str.Append("<table cellpadding=\"3\" cellspacing=\"0\" width=\"100%\" border=0>");
            Str.Append("<tr style=\"background-image:url(../Images/Desktop/Product.jpg);\" align=\"center\">");
            Str.Append("<td height=\"28\" width=\"1\">&nbsp;</td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>单据编号</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>客户名称</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>贸易方式</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>销售额</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>返款额</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>运费</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>其他费用</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>货币</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>时间</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>审批</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td width=\"40\">&nbsp;</td>");
            Str.Append("</tr>");
            for (int i = 0; i < dtSell.Rows.Count; i++)
            {
                int SellID = System.Convert.ToInt32(dtSell.Rows[i]["SellBillID"]);
                string BillCode = HttpUtility.HtmlEncode(dtSell.Rows[i]["SellPriceBillCode"].ToString().Trim());
                string CompanyName = HttpUtility.HtmlEncode(dtSell.Rows[i]["CompanyName"].ToString().Trim());
                string TradeTypeName = HttpUtility.HtmlEncode(dtSell.Rows[i]["TradeTypeName"].ToString().Trim());
                double SellPrice = System.Convert.ToDouble(dtSell.Rows[i]["ModelAllPrice"]);
                double SellBack = System.Convert.ToDouble(dtSell.Rows[i]["Money_Back"]);
                double SellFre = System.Convert.ToDouble(dtSell.Rows[i]["Money_Freightage"]);
                double SellOther = System.Convert.ToDouble(dtSell.Rows[i]["Money_Other"]);
                string SellMoneyType = HttpUtility.HtmlEncode(dtSell.Rows[i]["MoneyTypeName"].ToString().Trim());
                DateTime Sell_Time = System.Convert.ToDateTime(dtSell.Rows[i]["Createtime"]);
                string ExamineResult = HttpUtility.HtmlEncode(dtSell.Rows[i]["ExamineResult"].ToString().Trim());
                Str.Append("<tr style=\"color:696969\" align=\"center\">");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\" width=\"1\"><img width=\"11\" height=\"11\" src=\"PublicPage/PublicPage_ToDayImage.aspx?Time=" + Sell_Time.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + BillCode + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + CompanyName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + TradeTypeName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                // The pattern groups digits in thousands and always prints two decimals with at
                // least one integer digit. For example, 1234567.5 becomes 1,234,567.50 and 0
                // becomes 0.00; the separator characters follow the current culture.
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + SellPrice.ToString("###,###,###,###,##0.00") + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + SellBack.ToString("###,###,###,###,##0.00") + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + SellFre.ToString("###,###,###,###,##0.00") + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + SellOther.ToString("###,###,###,###,##0.00") + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + SellMoneyType + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                // Only MM-dd is shown, so the year is dropped from the visible column. The full
                // timestamp still reaches the image URL in the first cell.
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + Sell_Time.ToString("MM-dd") + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + ExamineResult + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr><a href=\"javascript:SellLookSellInfo(" + SellID + ");\">查看</a></nobr></td>");
                Str.Append("</tr>");
                Str.Append("<tr>");
                Str.Append("<td colspan=\"25\" style=\"height:5px; background-image: url(../Images/Desktop/dd.gif);\"></td>");
                Str.Append("</tr>");

            }
            Str.Append("</table>");
            Str.Append("</div>");
            Str.Append("</fieldset>");
            return Str.ToString();
        }


        /// <summary>
        /// Lists the user's own price requests in the shared fieldset-and-table layout, with 19
        /// cells per row. The columns are model, manufacturer, batch, package, validity in hours,
        /// reply count, minimum quantity and creation time. Each row ends with a link that passes
        /// the request ID to AskPriceLookInfo.
        /// </summary>
        private string _GetAskPrice(DataTable dtAskPrice)
        {
            System.Text.StringBuilder Str = new StringBuilder();
            Str.Append("<fieldset style=\"WIDTH:100%;COLOR:#000000\">");
            Str.Append("<legend><B>我的询价请求信息</B></legend>");
            Str.Append("<div>");
            Str.Append("<table cellpadding=\"3\" cellspacing=\"0\" width=\"100%\" border=0>");
            Str.Append("<tr style=\"background-image:url(../Images/Desktop/Product.jpg);\" align=\"center\">");
            Str.Append("<td height=\"28\" width=\"1\">&nbsp;</td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>型号名称</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>厂商名称</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>批号名称</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>封装名称</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>有效时间</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>回复条数</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>最少数量</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td><b><nobr>时间</nobr></b></td>");
            Str.Append("<td width=\"1\">|</td>");
            Str.Append("<td width=\"40\">&nbsp;</td>");
            Str.Append("</tr>");
            for (int i = 0; i < dtAskPrice.Rows.Count; i++)
            {
                int ID = System.Convert.ToInt32(dtAskPrice.Rows[i]["AskPriceQueryID"]);
                string ModelName = HttpUtility.HtmlEncode(dtAskPrice.Rows[i]["ModelName"].ToString().Trim());
                string ManufacturerName = HttpUtility.HtmlEncode(dtAskPrice.Rows[i]["ManufacturerName"].ToString().Trim());
                string BatchName = HttpUtility.HtmlEncode(dtAskPrice.Rows[i]["BatchName"].ToString().Trim());
                string EnvelopName = HttpUtility.HtmlEncode(dtAskPrice.Rows[i]["EnvelopName"].ToString().Trim());
                // Availability stays a string and is shown exactly as stored, followed by the (小时)
                // unit when rendered below.
                string Availability = HttpUtility.HtmlEncode(dtAskPrice.Rows[i]["Availability"].ToString().Trim());
                int MinNumber = System.Convert.ToInt32(dtAskPrice.Rows[i]["MinNumber"]);
                DateTime Createtime = System.Convert.ToDateTime(dtAskPrice.Rows[i]["CreateTime"]);
                int ReturnCount = System.Convert.ToInt32(dtAskPrice.Rows[i]["ReturnCount"]);
                Str.Append("<tr style=\"color:696969\" align=\"center\">");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\" width=\"1\"><img width=\"11\" height=\"11\" src=\"PublicPage/PublicPage_ToDayImage.aspx?Time=" + Createtime.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + ModelName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + ManufacturerName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + BatchName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + EnvelopName + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + Availability + "(小时)</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + ReturnCount + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + MinNumber + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                // Createtime appears here in DateTime's default culture format, while the image
                // URL in the first cell uses the fixed yyyy-MM-dd HH:mm:ss pattern.
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr>" + Createtime + "</nobr></td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" width=\"1\">&nbsp;</td>");
                Str.Append("<td style=\"border-bottom:'#AAAAAA 1px solid'\" valign=\"bottom\"><nobr><a href=\"javascript:AskPriceLookInfo(" + ID + ");\">查看</a></nobr></td>");
                Str.Append("</tr>");
                Str.Append("<tr>");
                // This table's separator spans 22 columns, which covers all 19 of its columns.
                Str.Append("<td colspan=\"22\" style=\"height:5px; background-image: url(../Images/Desktop/dd.gif);\"></td>");
                Str.Append("</tr>");
            }
            Str.Append("</table>");
            Str.Append("</div>");
            Str.Append("</fieldset>");
            return Str.ToString();
        }

        /// <summary>
        /// Builds the welcome box from its argument and the current clock only, without the
        /// DataSet. It shows the encoded employee name, today's date and weekday, and three script
        /// links: log on again, close the system and reload the page.
        /// </summary>
        private string _GetUserInfo(string strEmployeeName)
        {
            string strDate; string strToday;
            System.DateTime date = System.DateTime.Now;
            // The format places the literal 年, 月 and 日 after the year, the two-digit month and the
            // two-digit day.
            strDate = date.ToString("yyyy年MM月dd日");
            string[] weeks = {"星期日", "星期一", "星期二", 
								 "星期三", "星期四", "星期五", 
								 "星期六"};
            // DayOfWeek numbers Sunday as 0 through Saturday as 6, which matches the array order.
            // A Wednesday converts to 3 and picks 星期三.
            strToday = weeks[System.Convert.ToInt16(System.DateTime.Now.DayOfWeek)];
            System.Text.StringBuilder Str = new StringBuilder();
            // The content sits inside a VML v:RoundRect, a rounded box fixed at 200 by 85 pixels
            // with its own stroke and fill colors.
            Str.Append("<v:RoundRect style=\"position:relative;width:200px;height:85px;\" strokecolor=\"#E8D8C8\" fillcolor=\"#F5F0EB\">");
            Str.Append("<table cellpadding=\"3\" cellspacing=\"2\" width=\"100%\">");
            Str.Append("<tr>");
            Str.Append("<td>");
            Str.Append("<table cellpadding=\"2\" cellspacing=\"2\" width=\"90%\" align=\"center\">");
            Str.Append("<tr>");
            // Only the name comes from data, so it is the only value that gets encoded; the date
            // text comes from fixed formats and the weekday array.
            Str.Append("<td><span style=\"color:000000\">欢迎您：</span><span style=\"color:DA0005\">" + HttpUtility.HtmlEncode(strEmployeeName) + "</span></td>");
            Str.Append("</tr>");
            Str.Append("<tr>");
            Str.Append("<td><span style=\"color:8A8A8A\">今天是" + strDate + " " + strToday + "</span></td>");
            Str.Append("</tr>");
            Str.Append("</table>");
            Str.Append("</td>");
            Str.Append("</tr>");
            Str.Append("<tr>");
            Str.Append("<td background=\"../Images/Desktop/M_3.gif\">");
            Str.Append("<table cellpadding=\"2\" cellspacing=\"2\" width=\"95%\" align=\"center\">");
            Str.Append("<tr>");
            Str.Append("<td>[<a href=\"javascript:top.ReturnLogon();\">重新登录</a>]</td>");
            Str.Append("<td>[<a href=\"javascript:top.SystemClose();\">关闭系统</a>]</td>");
            Str.Append("<td>[<a href=\"javascript:location.reload();\">刷新</a>]</td>");
            Str.Append("</tr>");
            Str.Append("</table>");
            Str.Append("</td>");
            Str.Append("</tr>");
            Str.Append("</table>");
            Str.Append("</v:RoundRect>");
            return Str.ToString();
        }


        /// <summary>
        /// Stacks each notice as a text row followed by a right-aligned date row, inside a rounded
        /// VML box of full height. Unlike the other sections there is no header row, so an empty
        /// table produces an empty inner table.
        /// </summary>
        private string _GetCallBoard(DataTable dtCallBoard)
        {
            System.Text.StringBuilder Str = new StringBuilder();
            Str.Append("<v:RoundRect id=\"CallBoard_Obj\" style=\"position:relative;width:200px;height:100%;\" strokecolor=\"#D0D7DF\" fillcolor=\"#EDEFF2\">");
            Str.Append("<table id=\"CallBoard_InfoInfo\" cellpadding=\"3\" cellspacing=\"3\" width=\"100%\" height=\"100%\">");
            Str.Append("<tr>");
            Str.Append("<td valign=\"top\">");
            Str.Append("<table cellpadding=\"2\" cellspacing=\"2\" width=\"100%\" align=\"center\">");
            for (int i = 0; i < dtCallBoard.Rows.Count; i++)
            {
                int ID = System.Convert.ToInt32(dtCallBoard.Rows[i]["CallBoardID"]);
                // Trim runs before the 120-character test, so leading and trailing spaces do not
                // count toward the limit.
                string Info = dtCallBoard.Rows[i]["Info"].ToString().Trim();
                // The notice date is shown in the yyyy.MM.dd pattern, with dots as separators and
                // no time of day.
                string Time = System.Convert.ToDateTime(dtCallBoard.Rows[i]["CreateTime"]).ToString("yyyy.MM.dd");
                // The cut happens before encoding, so an entity such as &amp; is never split. The
                // link markup is appended after encoding, so it stays live HTML. For example, a
                // 150-character notice shows its first 120 characters followed by " ... [详细]".
                if (Info.Length > 120)
                {
                    Info = HttpUtility.HtmlEncode(Info.Substring(0, 120)) + " ... [<span style=\"cursor:hand;\" onclick=\"LookCallBoard(" + ID + ");\">详细</span>]";
                }
                else
                {
                    // Notices of 120 characters or fewer are encoded whole and get no 详细 link.
                    Info = HttpUtility.HtmlEncode(Info);
                }
                Str.Append("<tr>");
                // The four non-breaking spaces indent each notice. WORD-BREAK: break-all lets long
                // unbroken text wrap inside the 200-pixel box.
                Str.Append("<td style=\"COLOR: #5b5858; WORD-BREAK: break-all;LINE-HEIGHT: 16px;\">&nbsp;&nbsp;&nbsp;&nbsp;" + Info + "</td>");
                Str.Append("</tr>");
                Str.Append("<tr>");
                Str.Append("<td style=\"word-break:break-all;color:5B5858;\" align=\"right\">- " + Time + "&nbsp;</td>");
                Str.Append("</tr>");
            }
            Str.Append("</table>");
            Str.Append("</td>");
            Str.Append("</tr>");
            Str.Append("</table>");
            Str.Append("</v:RoundRect>");
            return Str.ToString();
        }

        /// <summary>
        /// Returns fixed markup that uses no data: a rounded box holding one empty cell with id TQ.
        /// The output is identical on every request.
        /// </summary>
        private string _LinkInfo()
        {
            System.Text.StringBuilder Str = new StringBuilder();
            Str.Append("<v:RoundRect style=\"position:relative;width:200px;height:80px;\" strokecolor=\"#D9D9D9\" fillcolor=\"#FFF9EE\">");
            Str.Append("<table cellpadding=\"3\" cellspacing=\"3\" width=\"100%\" height=\"100%\">");
            Str.Append("<tr>");
            Str.Append("<td align=\"center\" bgcolor=\"#FFF9EE\" id=\"TQ\">&nbsp;</td>");
            Str.Append("</tr>");
            Str.Append("</table>");
            Str.Append("</v:RoundRect>");
            return Str.ToString();
        }

        /// <summary>
        /// Returns the search form only when the AllPriceSearch check passes, and an empty string
        /// otherwise. The inputs are plain HTML rather than server controls, so their values reach
        /// the server only as raw posted form fields.
        /// </summary>
        private string _GetAllPrice()
        {
            System.Text.StringBuilder Str = new StringBuilder();
            if (this._Function(FunctionIndex.AllPriceSearch))
            {
                Str.Append("<fieldset style=\"WIDTH:100%;COLOR:#000000\">");
                Str.Append("<legend><B>全部价格搜索引擎</B></legend>");
                Str.Append("<div>");
                Str.Append("<table cellspacing=\"0\" cellpadding=\"2\" rules=\"all\" bordercolorlight=\"#aaaaaa\" bordercolordark=\"#ffffff\" width=\"100%\" border=\"1\">");
                Str.Append("<tr style=\"COLOR:#000000;HEIGHT:20px;BACKGROUND-COLOR:#f7f3ef\" height=\"25\">");
                Str.Append("<td width=\"1\" style=\"BACKGROUND-COLOR:#e2e5d7\"><nobr>&nbsp;型号名称:&nbsp;</nobr></td>");
                Str.Append("<td><input name=\"ModelName_Desktop\" type=\"text\" style=\"WIDTH:100%\" class=\"型号\"></td>");
                Str.Append("<td width=\"1\" style=\"BACKGROUND-COLOR:#e2e5d7\"><nobr>&nbsp;批号名称:&nbsp;</nobr></td>");
                Str.Append("<td><input name=\"BatchName_Desktop\" type=\"text\" style=\"WIDTH:100%\" class=\"批号\"></td>");
                Str.Append("<td width=\"1\" style=\"BACKGROUND-COLOR:#e2e5d7\"><nobr>&nbsp;时间范围:&nbsp;</nobr></td>");
                // The date range defaults to the last month. AddMonths(-1) keeps the day of month,
                // clamping it to the last day when the earlier month is shorter, and both ends are
                // written as yyyy-MM-dd.
                Str.Append("<td width=\"1\"><nobr><input name=\"BeginTime_Desktop\" type=\"text\" class=\"日期\" value=\"" + System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") + "\"> - <input name=\"EndTime_Desktop\" type=\"text\" class=\"日期\" value=\"" + System.DateTime.Now.ToString("yyyy-MM-dd") + "\"></nobr></td>");
                // Being type="button", this visible button does not submit the form itself. It
                // clicks the hidden server-side SelectAllPrice_Button found through document.all,
                // then calls DisabledButton.
                Str.Append("<td width=\"1\"><button style=\"WIDTH:60px\" type=\"button\" onclick=\"document.all.SelectAllPrice_Button.click();DisabledButton();\">模糊查询</button></td>");
                Str.Append("</tr>");
                Str.Append("</table>");
                Str.Append("</div>");
                Str.Append("</fieldset>");
                // The trailing line breaks are emitted only together with the form, so no gap
                // remains when the form is hidden.
                Str.Append("<br /><br />");
            }
            return Str.ToString();
        }

        /// <summary>
        /// Handles the postback raised by the hidden button, after Page_Load has already rebuilt
        /// the desktop. Server.Transfer runs the price page within the same request, with
        /// DisktopSelect=true in its query string. The posted ModelName_Desktop, BatchName_Desktop,
        /// BeginTime_Desktop and EndTime_Desktop fields stay in that request, and the browser's
        /// address does not change.
        /// </summary>
        protected void SelectAllPrice_Button_ServerClick(object sender, EventArgs e)
        {
            this.Server.Transfer("Price/Price_SelectAllPrice.aspx?DisktopSelect=true");
        }

    }
}
