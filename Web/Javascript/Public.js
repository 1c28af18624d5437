// 公共脚本：桌面菜单、对话框和按钮

// 展开一个一级菜单，收起其他的
function OpenChlidMenu(strID) {
    var rows = document.querySelectorAll('tr[id^="ParentNode_"]');
    for (var i = 0; i < rows.length; i++) rows[i].style.display = (rows[i].id == strID) ? '' : 'none';
}

// 在桌面的工作区打开菜单项
function ThisOpen(obj, strSrc) {
    var links = document.querySelectorAll('a[id^="MenuID_"]');
    for (var i = 0; i < links.length; i++) links[i].style.fontWeight = '';
    if (obj) obj.style.fontWeight = 'bold';
    document.getElementById('MainFrame').src = strSrc;
}

// 切换分公司
function BeginSwitchFiliale() {
    document.getElementById('SwitchFilialeID').click();
}

// 提交后禁用页面上的按钮，防止重复提交
function DisabledButton() {
    var buttons = document.querySelectorAll('button,input[type=submit],input[type=button]');
    for (var i = 0; i < buttons.length; i++) buttons[i].disabled = true;
}

// 金额输入框：不是数字或超过 nMax 时改为 nMax，负数改为 0（nType 1 为金额）
function MoneyBound(obj, nType, nMax) {
    var n = parseFloat(obj.value.replace(/,/g, ''));
    if (isNaN(n) || n > parseFloat(nMax)) n = parseFloat(nMax);
    obj.value = n < 0 ? 0 : n;
}

// 打开对话框页面，对话框关闭后重新载入本页
function OpenDialog(strUrl, nWidth, nHeight) {
    var dialog = window.open(strUrl, '_blank', 'width=' + (nWidth || 600) + ',height=' + (nHeight || 450) + ',resizable=yes,scrollbars=yes');
    var timer = setInterval(function () {
        if (dialog.closed) {
            clearInterval(timer);
            location.href = location.href;
        }
    }, 500);
    return false;
}
