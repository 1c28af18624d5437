// 行项目输入表（Control_InputTable）的客户端脚本
//
// 控件在本脚本之前输出：只有表头的 table#VALVIDEX_InputTable；数据岛 <XML id="InputTableObjXML">，其中 InputTableXML 的
// DefaultRows（默认行数）、DisabledRows（不能增删行）、Disabled（全部只读），每列一个 Node（Name 列名，Type 类型，Width 宽度），
// MoneyType 下每种货币一个 MoneyNode（Value 编号，Name 名称）；之后是隐藏的 VALVIDEX_InputTableSaveXMLName、VALVIDEX_InputTableSaveXMLType
// （以 ";" 分隔的列名、列类型）。
//
// 列的顺序：0 型号、1 厂商、2 批号、3 封装，然后是页面用 _AddTableNode 加的列，最后是描述信息。列类型：
//   型号      文本，自动完成；输入后从 PublicPage_GetManufacturerName.aspx 取厂商填入厂商列
//   批号、封装 文本，自动完成
//   数字、货币 文本（右对齐）
//   选择      复选框，提交 "True"/"False"；Width 为 "1" 时默认选中
//   货币类型   下拉列表，提交 MoneyTypeID
//   其他（如描述信息）文本
//
// 提交格式：第 r 行第 c 列提交为 VALVIDEX_InputTable_r_c，r 是该行建立时的编号（从 0 起，删除的行不再提交，编号不重用）。
// 服务器端 _Public_RequestPage._GetInputTableValue 按 r 的顺序读出型号不为空的行，并把型号、批号、封装换成编号。
//
// 默认值：_Public_RequestPage._GetInputTableDefaultValueJS 输出 _InputTable_SetValue([[第一行各列的值], ...])，
// 值按上面的列顺序，型号、厂商、批号、封装是名称；行数多于已有的行时添加行。
(function () {
    var strRoot = document.currentScript.src.replace(/Javascript\/InputTable\.js.*$/, '');
    var oTable = document.getElementById('VALVIDEX_InputTable');
    var oConfig = document.getElementById('InputTableObjXML').getElementsByTagName('InputTableXML')[0];
    var bDisabled = oConfig.getAttribute('Disabled') == 'True', bDisabledRows = oConfig.getAttribute('DisabledRows') == 'True';
    var aNode = [], aMoney = [], nRowID = 0, nManufacturer = -1;
    var oNodes = oConfig.getElementsByTagName('Node');
    for (var i = 0; i < oNodes.length; i++) {
        aNode.push({ Type: oNodes[i].getAttribute('Type'), Width: oNodes[i].getAttribute('Width') });
        if (aNode[i].Type == '厂商') nManufacturer = i;
    }
    var oMoneys = oConfig.getElementsByTagName('MoneyNode');
    for (var i = 0; i < oMoneys.length; i++) aMoney.push([oMoneys[i].getAttribute('Value'), oMoneys[i].getAttribute('Name')]);

    // 添加一行，返回它的编号
    function AddRow() {
        var r = nRowID++, oRow = oTable.insertRow(-1);
        oRow.setAttribute('data-row', r);
        for (var c = 0; c < aNode.length; c++) {
            var oCell = oRow.insertCell(-1), strType = aNode[c].Type, strName = 'VALVIDEX_InputTable_' + r + '_' + c, oInput;
            if (strType == '选择') {
                var oHidden = document.createElement('input');
                oHidden.type = 'hidden';
                oHidden.name = strName;
                oHidden.value = aNode[c].Width == '1' ? 'True' : 'False';
                oInput = document.createElement('input');
                oInput.type = 'checkbox';
                oInput.checked = oHidden.value == 'True';
                oInput.disabled = bDisabled;
                oInput.onclick = (function (o) { return function () { o.value = this.checked ? 'True' : 'False'; }; })(oHidden);
                oCell.align = 'center';
                oCell.appendChild(oHidden);
            } else if (strType == '货币类型') {
                oInput = document.createElement('select');
                oInput.name = strName;
                for (var m = 0; m < aMoney.length; m++) oInput.add(new Option(aMoney[m][1], aMoney[m][0]));
                oInput.disabled = bDisabled;
            } else {
                oInput = document.createElement('input');
                oInput.name = strName;
                oInput.readOnly = bDisabled;
                oInput.style.width = parseInt(aNode[c].Width) > 1 ? aNode[c].Width + 'px' : '95%';
                if (strType == '数字' || strType == '货币') oInput.style.textAlign = 'right';
                if (!bDisabled && (strType == '型号' || strType == '批号' || strType == '封装')) AutoInput(oInput, strType);
                if (!bDisabled && strType == '型号' && nManufacturer >= 0) oInput.addEventListener('change', (function (r) {
                    return function () {
                        fetch(strRoot + 'Aspx/PublicPage/PublicPage_GetManufacturerName.aspx?ModelName=' + encodeURIComponent(this.value), { credentials: 'same-origin' })
                            .then(function (x) { return x.text(); }).then(function (strName) { if (strName != '') document.getElementsByName('VALVIDEX_InputTable_' + r + '_' + nManufacturer)[0].value = strName; });
                    };
                })(r));
            }
            oCell.appendChild(oInput);
        }
        if (!bDisabled && !bDisabledRows) {
            var oDelete = oRow.insertCell(-1);
            oDelete.innerHTML = '<a href="javascript:void(0)" title="删除这一行">×</a>';
            oDelete.firstChild.onclick = function () { oRow.remove(); };
        }
        return r;
    }

    // 表头的增加按钮
    window._Hand_AddNewNode = AddRow;

    // 按行填入默认值
    window._InputTable_SetValue = function (aRows) {
        for (var i = 0; i < aRows.length; i++) {
            var r = i < oTable.rows.length - 1 ? oTable.rows[i + 1].getAttribute('data-row') : AddRow();
            for (var c = 0; c < aRows[i].length && c < aNode.length; c++) {
                var oField = document.getElementsByName('VALVIDEX_InputTable_' + r + '_' + c)[0];
                oField.value = aRows[i][c];
                if (aNode[c].Type == '选择') oField.nextSibling.checked = aRows[i][c] == 'True';
            }
        }
    };

    for (var i = 0; i < parseInt(oConfig.getAttribute('DefaultRows')); i++) AddRow();
})();
