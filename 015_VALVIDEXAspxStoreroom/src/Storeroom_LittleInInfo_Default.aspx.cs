/*
 * Uploads a small batch of stock entries. Each load binds the storeroom position list and sets up
 * the input table's extra columns (quantity, buy price, advice price, money type, tax) with six
 * default rows. On save, the handler reads the position, extra storage text and remark from the
 * form and reads the grid as a string matrix. It turns every row into an attribute-only XML
 * element and passes everything to _LittleInInfo_AddNew. That call reports failure through an
 * error string, which is shown in an alert.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VALVIDEX.Class;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Storeroom
{
    public class Storeroom_LittleInInfo_Default : _Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        #region 控件定义
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected DropDownList PositionAddress;
        protected HtmlInputText Depositary;
        protected HtmlTextArea BatchInInfoRemark;
        protected VALVIDEX.Ascx.Control_InputTable Control_InputTable;
        protected HtmlButton SaveInfo;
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
            Response.Expires = 0;
            this._FunctionID = FunctionIndex.Storeroom_LittleInInfo;
            this.Control_PageTitle._SetPageTitle =
                new string[] { "库存管理", "少量库存上传" };
            // _BeginRun also runs on postbacks, before SaveInfo_ServerClick. The handler reads the
            // position from Request.Form, so rebinding the list does not lose the posted choice.
            this._BeginRun();
        }
        /// <summary>
        /// 动作执行
        /// </summary>
        private void _BeginRun()
        {
            _Public_RequestPage Public_Request = new _Public_RequestPage();
            DataTable dt=Public_Request._GetStoreroomInfo();
            this.PositionAddress.DataSource = dt;
            this.PositionAddress.DataTextField = "RoomPosition";
            this.PositionAddress.DataValueField = "StoreroomPositionID";
            this.PositionAddress.DataBind();
            // _AddTableNode is assigned once per column, in display order; the third element "1"
            // is given only for the money type and tax columns.
            this.Control_InputTable._AddTableNode = new string[] { "数量", "数字" };
            this.Control_InputTable._AddTableNode = new string[] { "进货价", "货币" };
            this.Control_InputTable._AddTableNode = new string[] { "建议价", "货币" };
            this.Control_InputTable._AddTableNode = new string[] { "货币类型", "货币类型", "1" };
            this.Control_InputTable._AddTableNode = new string[] { "含税", "选择", "1" };
            this.Control_InputTable._DefaultRowCount = 6;
        }
        /// <summary>
        /// 保存库存信息
        /// </summary>
        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a missing field into 0 and throws on non-numeric text.
            int iPositionAddress =Convert.ToInt32( Request.Form["PositionAddress"]);//获取存放库房信息
            // Depositary and BatchInInfoRemark must be posted; a missing field throws
            // NullReferenceException on the string calls.
            string sDepositary =Request.Form["Depositary"].ToString().Trim();//附加存放信息
            string sBatchInInfoRemark=Request.Form["BatchInInfoRemark"].Trim();//描述
            //提取上传的库存信息
            int iNumberOfLine, iNumberOfRow;
            _Public_RequestPage Public_Request = new _Public_RequestPage();
            // The first out value bounds the row loop, and each row is read at fixed column
            // indices 0 to 9.
            string[,] sTableValue = Public_Request._GetInputTableValue(out  iNumberOfLine, out iNumberOfRow);
            StringBuilder sbXML = new StringBuilder();
            sbXML.Append("<批量上传得数据>");
            for (int i = 0; i < iNumberOfLine; i++)
            {
                sbXML.Append("<数据 ");
                // 编号 is the row index plus 2, so the first row is numbered 2 and the second 3.
                sbXML.Append("编号=\"" + (i + 2) + "\" ");
                // Server.HtmlEncode escapes &, <, > and double quotes, which keeps each trimmed
                // value inside its quoted attribute.
                sbXML.Append("型号=\"" + Server.HtmlEncode(sTableValue[i, 0].ToString().Trim()) + "\" ");
                sbXML.Append("厂商=\"" + Server.HtmlEncode(sTableValue[i, 1].ToString().Trim()) + "\" ");
                sbXML.Append("批号=\"" + Server.HtmlEncode(sTableValue[i, 2].ToString().Trim()) + "\" ");
                sbXML.Append("封装=\"" + Server.HtmlEncode(sTableValue[i, 3].ToString().Trim()) + "\" ");
                sbXML.Append("数量=\"" + Server.HtmlEncode(sTableValue[i, 4].ToString().Trim()) + "\" ");
                sbXML.Append("进价=\"" + Server.HtmlEncode(sTableValue[i, 5].ToString().Trim()) + "\" ");
                sbXML.Append("建议价=\"" + Server.HtmlEncode(sTableValue[i, 6].ToString().Trim()) + "\" ");
                sbXML.Append("货币类型=\"" + Server.HtmlEncode(sTableValue[i, 7].ToString().Trim()) + "\" ");
                sbXML.Append("是否含税=\"" + Server.HtmlEncode(sTableValue[i, 8].ToString().Trim()) + "\" ");
                sbXML.Append("描述=\"" + Server.HtmlEncode(sTableValue[i, 9].ToString().Trim()) + "\" ");
                sbXML.Append("/>");
            }
            sbXML.Append("</批量上传得数据>");
            //上传信息
            string sErrorInfo;
            _Storeroom Storeroom = new _Storeroom();
            Storeroom._LittleInInfo_AddNew(out sErrorInfo, iPositionAddress, 
                sDepositary, sBatchInInfoRemark, sbXML.ToString());
            // An empty error string means the add succeeded; any other text is shown in an alert
            // and the success message is skipped.
            if (sErrorInfo != "")
            { 
                this.ResponseWriteJavascript("alert('"+Server.HtmlEncode(sErrorInfo)+"');");
                return;
            }
            this.ResponseWriteJavascript("alert('上传成功！');");
        }
        #endregion
    }
}
