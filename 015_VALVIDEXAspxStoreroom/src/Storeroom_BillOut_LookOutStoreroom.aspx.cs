/*
 * Lets a user split each line of an outbound bill across stock lots. On load, _BeginRun reads the
 * bill header through ref parameters and shows it. It also renders the bill lines and their
 * candidate stock as an XML island in SpanList, then registers a startup call to the client
 * function XMLList. The edited island comes back in the form field xmls. Submits_ServerClick
 * reloads the bill lines from _Storeroom, turns the chosen quantities into triples through
 * _GetXMLInfo, checks each line's total and saves. Reserts reloads the page and drops the picks.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Xml;
using VALVIDEX.Class;

namespace VALVIDEX.Aspx.Storeroom
{
    public class Storeroom_BillOut_LookOutStoreroom : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        #region 控件定义
        protected HtmlTableCell HaveMoney;
        protected HtmlTableCell BillRemark;
        protected GridView GridView_List;
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlTableCell Money_Freightage;
        protected HtmlTableCell ConsignDay;
        protected HtmlTableCell TradeTypeName;
        protected HtmlTableCell GatheringType;
        protected HtmlTableCell DeliverAddress;
        protected HtmlTableCell Remark;
        protected Label SpanList;
        protected HtmlButton Submits;
        protected HtmlButton Reserts;
        protected HtmlForm Form1;
        #endregion

        #region 属性定义

        #region Profile
        /// <summary>
        /// Typed view of Context.Profile that hides the base member; the cast throws
        /// InvalidCastException if the profile is of another class.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
        #endregion

        #region 应用程序
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }


        #endregion
        #endregion

        #region 页面执行
        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.Storeroom_BillOut;
            Response.Expires = 0;
            this.Control_PageTitle._SetPageTitle =
                new string[] { "库存管理", "出库单分配库存", "指定库存" };
            // Only the presence of OutBillID is checked here; each handler that needs it converts
            // it to an int itself.
            if (Request.QueryString["OutBillID"] == null)
            { 
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }
            this._BeginRun();
        }
        /// <summary>
        /// 开始执行
        /// </summary>
        private void _BeginRun()
        {
            int iOutBillID = Convert.ToInt32(Request.QueryString["OutBillID"]);
            double dFreight = 0;
            string sFreightType = "", sTradeTypeName = "", sDeliverAddress = "", sRemark = "", sConsignDay = "", sGatheringType = "";
             _Storeroom Storeroom = new _Storeroom();
             DataTable dtList =
                 Storeroom._BillOut_Inventory(iOutBillID, ref dFreight, ref sFreightType, ref sConsignDay,
                                              ref sTradeTypeName, ref sDeliverAddress, ref sRemark, ref sGatheringType);
             // The custom format groups thousands and keeps four decimals: 1234.5 becomes
             // "1,234.5000" and 0 becomes "0.0000". The encoded freight type follows after a
             // non-breaking space.
             Money_Freightage.InnerHtml = dFreight.ToString("###,###,###,###,##0.0000") + "&nbsp;" + Server.HtmlEncode(sFreightType);
             // An empty value gets a fixed placeholder text instead of an empty cell; address and
             // remark follow the same pattern.
             ConsignDay.InnerHtml = sConsignDay == "" ? "无固定日期" : Server.HtmlEncode(sConsignDay);
             TradeTypeName.InnerHtml = Server.HtmlEncode(sTradeTypeName);
             GatheringType.InnerHtml = Server.HtmlEncode(sGatheringType);
             DeliverAddress.InnerHtml = sDeliverAddress == "" ? "无送货地址" : Server.HtmlEncode(sDeliverAddress);
             Remark.InnerHtml = sRemark == "" ? "无描述信息" : Server.HtmlEncode(sRemark);
             // A Label writes its Text without encoding, so the XML markup reaches the browser
             // intact; every text value inside it was already escaped by XMLESC.
             SpanList.Text = this._XMLGridView_List(dtList);
             // A startup script is rendered at the end of the form, so the SellBillInfo island in
             // SpanList is already in the page when XMLList is called.
             this.ClientScript.RegisterStartupScript(this.GetType(), "_PageLoad", "<script language=\"javascript\">XMLList();</script>");
        }
        /// <summary>
        /// XML显示
        /// </summary>
        /// <param name="dtDATA">DataTable</param>
        /// <returns>XML文档字符串</returns>
        private string _XMLGridView_List(DataTable dtDATA)
        {
            _Storeroom Storeroom = new _Storeroom();
            StringBuilder sbXML = new StringBuilder();
            // Root 销售单详细信息 sits inside an XML element with id SellBillInfo; one 详细信息记录 per bill
            // line follows, each holding 库存信息 children.
            sbXML.Append("<XML id=\"SellBillInfo\"><销售单详细信息>");
            for (int i = 0; i < dtDATA.Rows.Count; i++)
            {
                // Integer ids and counts are written without XMLESC because their string forms
                // hold no markup characters; text columns go through it.
                int iSellBillInventoryID = Convert.ToInt32(dtDATA.Rows[i]["SellBillInventoryID"]);
                string sModelName = this.XMLESC(dtDATA.Rows[i]["ModelName"].ToString());
                string sManufacturerName = this.XMLESC(dtDATA.Rows[i]["ManufacturerName"].ToString());
                string sBatchName = this.XMLESC(dtDATA.Rows[i]["BatchName"].ToString());
                string sEnvelopName = this.XMLESC(dtDATA.Rows[i]["EnvelopName"].ToString());
                double dPrice = Convert.ToDouble(dtDATA.Rows[i]["Price"]); string sPrice = dPrice.ToString("###,###,###,###,##0.0000");
                string sMoneyTypeName = this.XMLESC(dtDATA.Rows[i]["MoneyTypeName"].ToString());
                int iNumber = Convert.ToInt32(dtDATA.Rows[i]["Number"]);
                string sTax = this.XMLESC(dtDATA.Rows[i]["Tax"].ToString());
                string sRemark = this.XMLESC(dtDATA.Rows[i]["Remark"].ToString());
                int iModelID = Convert.ToInt32(dtDATA.Rows[i]["ModelID"]);
                int iBatchID = Convert.ToInt32(dtDATA.Rows[i]["BatchID"]);
                sbXML.Append("<详细信息记录 ");
                sbXML.Append("编号=\"" + iSellBillInventoryID + "\" ");
                sbXML.Append("型号=\"" + sModelName + "\" ");
                sbXML.Append("厂商=\"" + sManufacturerName + "\" ");
                sbXML.Append("批号=\"" + sBatchName + "\" ");
                sbXML.Append("封装=\"" + sEnvelopName + "\" ");
                sbXML.Append("价格=\"" + sPrice + "\" ");
                sbXML.Append("货币=\"" + sMoneyTypeName + "\" ");
                sbXML.Append("数目=\"" + iNumber + "\" ");
                sbXML.Append("含税=\"" + sTax + "\" ");
                sbXML.Append("备注=\"" + sRemark + "\" ");
                sbXML.Append(">");
                //获取对用当前订单明细的库存明细
                DataTable dtStoreroom = Storeroom._SelectStoreroom(iModelID, iBatchID);
                // The first child of every line is a pseudo-entry with 库存编号 "Buy" and quantity 0,
                // which _GetXMLInfo maps to storeroom id -1 instead of parsing it as a number.
                sbXML.Append("<库存信息 ");
                sbXML.Append("库存编号=\"Buy\" ");
                sbXML.Append("选择数量=\"0\" ");
                sbXML.Append("/>");
                for (int j = 0; j < dtStoreroom.Rows.Count; j++)
                {
                    int iStoreroomID = Convert.ToInt32(dtStoreroom.Rows[j]["StoreroomID"]);
                    int iNowNumber = Convert.ToInt32(dtStoreroom.Rows[j]["NowNumber"]);
                    string sBuyPrice = this.XMLESC(Convert.ToDouble(dtStoreroom.Rows[j]["BuyPrice"]).ToString("###,###,###,###,##0.0000"));
                    string sStoreroomMoneyTypeName = this.XMLESC(dtStoreroom.Rows[j]["MoneyTypeName"].ToString());
                    string sStoreroomTax = this.XMLESC(dtStoreroom.Rows[j]["Tax"].ToString());
                    string sStoreroomPositionName = this.XMLESC(dtStoreroom.Rows[j]["PositionName"].ToString());
                    string sStoreroomName = this.XMLESC(dtStoreroom.Rows[j]["HouseRoomName"].ToString());
                    // Entry time is shown as a four-digit year with two-digit month and day,
                    // joined by the Chinese unit characters.
                    string sCreateTime = this.XMLESC(Convert.ToDateTime(dtStoreroom.Rows[j]["CreateTime"]).ToString("yyyy年MM月dd日"));
                    //增加需要的信息
                    sbXML.Append("<库存信息 ");
                    sbXML.Append("库存编号=\"" + iStoreroomID + "\" ");
                    sbXML.Append("库存数目=\"" + iNowNumber + "\" ");
                    sbXML.Append("购买价格=\"" + sBuyPrice + "\" ");
                    sbXML.Append("货币类型=\"" + sStoreroomMoneyTypeName+ "\" ");
                    sbXML.Append("是否含税=\"" + sStoreroomTax + "\" ");
                    sbXML.Append("存放位置=\"" + sStoreroomPositionName + "\" ");
                    sbXML.Append("存放库房=\"" + sStoreroomName + "\" ");
                    sbXML.Append("入库时间=\"" + sCreateTime + "\" ");
                    // Real stock entries also start at 选择数量 0; only values changed on the client
                    // before posting become nonzero picks in _GetXMLInfo.
                    sbXML.Append("选择数量=\"0\" ");
                    sbXML.Append("/>");
                }
                sbXML.Append("</详细信息记录>");
            }
            sbXML.Append("</销售单详细信息></XML>");
            return sbXML.ToString();
        }
        /// <summary>
        /// XML字符串转义
        /// </summary>
        /// <param name="strXMLObj">要处理的字符串</param>
        /// <returns>处理后的字符串</returns>
        private string XMLESC(string strXMLObj)
        {
            // The ampersand is replaced first so the entities added by the later steps are not
            // escaped again: "a<b" becomes "a&lt;b", whereas replacing it last would give
            // "a&amp;lt;b".
            strXMLObj = strXMLObj.Replace("&", "&amp;");
            strXMLObj = strXMLObj.Replace(">", "&gt;");
            strXMLObj = strXMLObj.Replace("<", "&lt;");
            strXMLObj = strXMLObj.Replace("\"", "&quot;");
            strXMLObj = strXMLObj.Replace("'", "&apos;");
            return strXMLObj;
        }
        /// <summary>
        /// 保存库存信息
        /// </summary>
        protected void Submits_ServerClick(object sender, EventArgs e)
        {
            int iOutBillID = Convert.ToInt32(Request.QueryString["OutBillID"]);    
            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities named in the
            // posted text.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(Request.Form["xmls"].Trim());//加载XML的数据
            double dFreight = 0;
            string sFreightType = "", sTradeTypeName = "", sDeliverAddress = "", sRemark = "", sConsignDay = "", sGatheringType = "";
            _Storeroom Storeroom = new _Storeroom();
            // Bill lines are read again from the database instead of from the post, so the
            // required quantities used in the total check come from stored data.
            DataTable dt= Storeroom._BillOut_Inventory(iOutBillID, ref dFreight, ref sFreightType, ref sConsignDay,
                                                    ref sTradeTypeName, ref sDeliverAddress, ref sRemark, ref sGatheringType);
            ArrayList arrInfo= this._GetXMLInfo(xmlDoc, dt);
            // _BillOut_Save receives the ArrayList of int[3] triples (line id, storeroom id or -1,
            // quantity) built by _GetXMLInfo.
            Storeroom._BillOut_Save(iOutBillID, arrInfo);
            // Sets window.returnValue to 'true' and closes the window, so an opener that reads
            // returnValue can refresh.
            this.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
        /// <summary>
        /// 获取要保存的库存数据信息
        /// </summary>
        /// <param name="thisXmlDocument">处理的XML文档</param>
        /// <param name="dtDATA">原始需求数据</param>
        /// <returns>返回处理后的要分配库存的数据</returns>
        private ArrayList _GetXMLInfo(XmlDocument thisXmlDocument,DataTable dtDATA)
        {
            ArrayList arrInfo=new ArrayList ();//智能数组
            for (int i = 0; i < dtDATA.Rows.Count; i++)
            { 
               int iOutBillInventoryID=Convert.ToInt32(dtDATA.Rows[i]["SellBillInventoryID"]);
               int iNumber = Convert.ToInt32(dtDATA.Rows[i]["Number"]);
               // XPath picks every 库存信息 whose parent's 编号 equals this line's id, the Buy entry
               // included; posted records whose 编号 matches no database line are never visited.
               XmlNodeList xmlList = thisXmlDocument.SelectNodes("//库存信息[ ../@编号='" + iOutBillInventoryID + "' ]");
               int iSaveTotalNumber = 0;
               for (int j = 0; j < xmlList.Count; j++)
               {
                   string sStoreroomID = xmlList[j].SelectNodes("@库存编号")[0].InnerText.ToString().ToLower();
                   // ToLower makes the check case-insensitive, so "Buy" or "BUY" map to -1; any
                   // other text must parse as an int or Convert throws.
                   int iStoreroomID = sStoreroomID == "buy" ? -1 : Convert.ToInt32(sStoreroomID);
                   int iNowNumber = Convert.ToInt32(xmlList[j].SelectNodes("@选择数量")[0].InnerText.ToString());
                   if (iNowNumber != 0)
                   {
                       iSaveTotalNumber += iNowNumber;
                       arrInfo.Add(new int[] { iOutBillInventoryID, iStoreroomID, iNowNumber });
                   }
               }
               // The picked total must equal the line's Number exactly: with Number 10, picks of 3
               // and 7 pass, while 3 and 6 give the mismatch message.
               if (iNumber != iSaveTotalNumber) 
               {
                   PublicClass.Public_Function.ResponseWriteEnd("错误的提交信息：选择的销售数目于需求不符！");
               }
            }
            return arrInfo;
        }
        /// <summary>
        /// 重置库存信息
        /// </summary>
        protected void Reserts_ServerClick(object sender, EventArgs e)
        {
            int iOutBillID = Convert.ToInt32(Request.QueryString["OutBillID"]);
            // Converting to int before building the URL puts only a number back into the query
            // string; the reload rebuilds the island with every pick at 0.
            Response.Redirect("Storeroom_BillOut_LookOutStoreroom.aspx?OutBillID=" + iOutBillID);
        }
        #endregion
    }
}
