// 自动完成：输入时在输入框下面列出 PublicPage_AutoInput.aspx 返回的匹配项（<select size="6">），
// 双击、单击或回车选中一项填入输入框并引发它的 change 事件；向下键进入列表，Esc 关闭
var AutoInput_Root = document.currentScript.src.replace(/Javascript\/AutoInput\.js.*$/, '');
var AutoInput_Box = null;

// oInput 输入时查找 strTypeName（型号、批号、封装、CRM公司、CRM联系人、货运公司、公司员工）；fnOtherKey 返回附加的条件
function AutoInput(oInput, strTypeName, fnOtherKey) {
    oInput.setAttribute('autocomplete', 'off');
    oInput.addEventListener('keyup', function (e) {
        if (e.key == 'ArrowDown') {
            if (AutoInput_Box && AutoInput_Box.oInput == oInput && AutoInput_Box.firstChild) { AutoInput_Box.firstChild.focus(); AutoInput_Box.firstChild.selectedIndex = 0; }
            return;
        }
        if (e.key == 'Escape' || e.key == 'Enter' || e.key == 'Tab') { CloseInputSelect(); return; }
        var strValue = oInput.value;
        fetch(AutoInput_Root + 'Aspx/PublicPage/PublicPage_AutoInput.aspx?TestTypeName=' + encodeURIComponent(strTypeName) + '&KeyWords=' + encodeURIComponent(strValue)
            + '&OtherKey=' + encodeURIComponent(fnOtherKey ? fnOtherKey() : ''), { credentials: 'same-origin' })
            .then(function (r) { return r.text(); }).then(function (strHtml) {
                if (oInput.value != strValue) return;
                CloseInputSelect();
                if (strHtml == '') return;
                var oRect = oInput.getBoundingClientRect();
                AutoInput_Box = document.createElement('div');
                AutoInput_Box.style.cssText = 'position:absolute;z-index:100;background:#fff;left:' + (oRect.left + window.scrollX) + 'px;top:' + (oRect.bottom + window.scrollY) + 'px;';
                AutoInput_Box.innerHTML = strHtml;
                AutoInput_Box.oInput = oInput;
                AutoInput_Box.firstChild.style.minWidth = oRect.width + 'px';
                AutoInput_Box.addEventListener('click', function (e) { if (e.target.tagName == 'OPTION') Mouse_SelectValue(AutoInput_Box.firstChild); });
                document.body.appendChild(AutoInput_Box);
            });
    });
    oInput.addEventListener('blur', function () {
        setTimeout(function () { if (AutoInput_Box && AutoInput_Box.oInput == oInput && document.activeElement != AutoInput_Box.firstChild) CloseInputSelect(); }, 200);
    });
}

// 列表中按键：回车选中，Esc 关闭
function Key_SelectValue(oSelect) {
    var e = window.event;
    if (e.key == 'Enter') { e.preventDefault(); Mouse_SelectValue(oSelect); }
    else if (e.key == 'Escape') { var oInput = AutoInput_Box.oInput; CloseInputSelect(); oInput.focus(); }
}

// 选中列表中的一项
function Mouse_SelectValue(oSelect) {
    if (oSelect.value == '') return;
    var oInput = AutoInput_Box.oInput;
    oInput.value = oSelect.value;
    CloseInputSelect();
    oInput.focus();
    oInput.dispatchEvent(new Event('change'));
}

// 关闭列表
function CloseInputSelect() {
    if (AutoInput_Box) { var oBox = AutoInput_Box; AutoInput_Box = null; oBox.remove(); }
}
