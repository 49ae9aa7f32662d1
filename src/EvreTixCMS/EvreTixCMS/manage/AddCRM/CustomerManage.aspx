<%@ Page Language="C#" Inherits="manage_AddCRM_CustomerManage" %>
<html>
<head>
    <title>客户</title>
    <script type="text/javascript">
        var regions = { "中国": { "北京": ["东城区", "海淀区", "朝阳区"], "上海": ["浦东新区", "徐汇区", "黄浦区"], "广东": ["广州", "深圳", "珠海"] } };
        function fill(select, names) {
            select.options.length = 0;
            for (var i = 0; i < names.length; i++) select.options.add(new Option(names[i], names[i]));
        }
        function initialize() {
            fill(document.getElementById("country"), Object.keys(regions));
            fill(document.getElementById("province"), Object.keys(regions["中国"]));
            province_onchange(document.getElementById("province"), document.getElementById("city"));
        }
        function province_onchange(province, city) {
            fill(city, regions[document.getElementById("country").value][province.value] || []);
        }
        function isPerson(id) {
            document.getElementById("Enterprise_Add").style.display = id == "Enterprise_Add" ? "" : "none";
            document.getElementById("Person_Add").style.display = id == "Person_Add" ? "" : "none";
        }
    </script>
</head>
<body onload="initialize(); isPerson(document.getElementById('RadlClientType_1').checked ? 'Person_Add' : 'Enterprise_Add')">
    <form id="form1" runat="server">
        <h3><asp:Literal ID="liTitle" runat="server" /> - <asp:Label ID="Label1" runat="server" /></h3>
        <table>
            <tr><td>客户名称</td><td><input id="TxtClientName" runat="server" type="text" /></td></tr>
            <tr><td>客户编号</td><td><input id="TxtClientNum" runat="server" type="text" /></td></tr>
            <tr><td>简称</td><td><input id="TxtShortedForm" runat="server" type="text" /></td></tr>
            <tr><td>上级客户</td><td><input id="ClientSelect" runat="server" type="text" /> <input type="button" value="选择" onclick="window.open('../AddOn/SelectProjectName.aspx', 'SelectClient', 'width=500,height=450')" /></td></tr>
            <tr><td>区域</td><td><asp:DropDownList ID="DropArea" runat="server" /></td></tr>
            <tr><td>客户行业</td><td><asp:DropDownList ID="DropClientField" runat="server" /></td></tr>
            <tr><td>价值评估</td><td><asp:DropDownList ID="DropValueLevel" runat="server" /></td></tr>
            <tr><td>信用等级</td><td><asp:DropDownList ID="DropCreditLevel" runat="server" /></td></tr>
            <tr><td>重要程度</td><td><asp:DropDownList ID="DropImportance" runat="server" /></td></tr>
            <tr><td>关系等级</td><td><asp:DropDownList ID="DropConnectionLevel" runat="server" /></td></tr>
            <tr><td>客户来源</td><td><asp:DropDownList ID="DropSourceType" runat="server" /></td></tr>
            <tr><td>阶段</td><td><asp:DropDownList ID="DropPhaseType" runat="server" /></td></tr>
            <tr><td>客户组别</td><td><asp:DropDownList ID="DropGroupID" runat="server" /></td></tr>
            <tr><td>备注</td><td><textarea id="TxtRemark" runat="server"></textarea></td></tr>
            <tr><td>客户类型</td><td>
                <input id="RadlClientType_0" runat="server" type="radio" name="RadlClientType" checked="true" onclick="isPerson('Enterprise_Add')" /><label for="RadlClientType_0">企业</label>
                <input id="RadlClientType_1" runat="server" type="radio" name="RadlClientType" onclick="isPerson('Person_Add')" /><label for="RadlClientType_1">个人</label>
            </td></tr>
        </table>
        <table id="Enterprise_Add">
            <tr><td>银行账号</td><td><input id="TxtBankAccount" runat="server" type="text" /></td></tr>
            <tr><td>开户银行</td><td><input id="TxtBankOfDeposit" runat="server" type="text" /></td></tr>
            <tr><td>经营类型</td><td><asp:DropDownList ID="DropManagementForms" runat="server" /></td></tr>
            <tr><td>公司规模</td><td><asp:DropDownList ID="DropCompanySize" runat="server" /></td></tr>
            <tr><td>行业地位</td><td><asp:DropDownList ID="DropStatusInField" runat="server" /></td></tr>
            <tr><td>税号</td><td><input id="TxtTaxNum" runat="server" type="text" /></td></tr>
            <tr><td>年销售额</td><td><input id="TxtAnnualSales" runat="server" type="text" /></td></tr>
            <tr><td>注册资本</td><td><input id="TxtRegisteredCapital" runat="server" type="text" /></td></tr>
            <tr><td>经营范围</td><td><textarea id="TxtBusinessScope" runat="server"></textarea></td></tr>
            <tr><td>公司主页</td><td><input id="TxtHomepage1" runat="server" type="text" /></td></tr>
            <tr><td>传真</td><td><input id="TxtFax1" runat="server" type="text" /></td></tr>
            <tr><td>电话</td><td><input id="TxtPhone" runat="server" type="text" /></td></tr>
        </table>
        <table id="Person_Add" style="display: none">
            <tr><td>性别</td><td><select id="sex" runat="server"><option>男</option><option>女</option></select></td></tr>
            <tr><td>婚姻</td><td><select id="Marriage" runat="server"><option>未婚</option><option>已婚</option></select></td></tr>
            <tr><td>出生日期</td><td><input id="DpkBirthday" runat="server" type="text" /></td></tr>
            <tr><td>身份证号</td><td><input id="TxtIDCard" runat="server" type="text" /></td></tr>
            <tr><td>籍贯</td><td><input id="TxtNativePlace" runat="server" type="text" /></td></tr>
            <tr><td>民族</td><td><input id="TxtNation" runat="server" type="text" /></td></tr>
            <tr><td>学历</td><td><asp:DropDownList ID="DropEducation" runat="server" /></td></tr>
            <tr><td>毕业学校</td><td><input id="TxtGraduateFrom" runat="server" type="text" /></td></tr>
            <tr><td>生活爱好</td><td><input id="TxtInterestsOfLife" runat="server" type="text" /></td></tr>
            <tr><td>文化爱好</td><td><input id="TxtInterestsOfCulture" runat="server" type="text" /></td></tr>
            <tr><td>其他爱好</td><td><input id="TxtInterestsOfOther" runat="server" type="text" /></td></tr>
            <tr><td>运动爱好</td><td><input id="TxtInterestsOfSport" runat="server" type="text" /></td></tr>
            <tr><td>娱乐爱好</td><td><input id="TxtInterestsOfAmusement" runat="server" type="text" /></td></tr>
            <tr><td>月收入</td><td><asp:DropDownList ID="DropIncome" runat="server" /></td></tr>
            <tr><td>家庭情况</td><td><textarea id="TxtFamily" runat="server"></textarea></td></tr>
            <tr><td>目标</td><td><input id="TxtAim" runat="server" type="text" /></td></tr>
            <tr><td>传真</td><td><input id="TxtFax" runat="server" type="text" /></td></tr>
            <tr><td>办公电话</td><td><input id="TxtOfficePhone" runat="server" type="text" /></td></tr>
            <tr><td>家庭电话</td><td><input id="TxtHomePhone" runat="server" type="text" /></td></tr>
            <tr><td>手机</td><td><input id="TxtMobile" runat="server" type="text" /></td></tr>
            <tr><td>小灵通</td><td><input id="TxtPHS" runat="server" type="text" /></td></tr>
            <tr><td>个人主页</td><td><input id="TxtHomepage" runat="server" type="text" /></td></tr>
            <tr><td>电子邮件</td><td><input id="TxtEmail" runat="server" type="text" /></td></tr>
            <tr><td>QQ</td><td><input id="TxtQQ" runat="server" type="text" /></td></tr>
            <tr><td>MSN</td><td><input id="TxtMSN" runat="server" type="text" /></td></tr>
            <tr><td>UC</td><td><input id="TxtUC" runat="server" type="text" /></td></tr>
            <tr><td>雅虎通</td><td><input id="TxtYahoo" runat="server" type="text" /></td></tr>
            <tr><td>ICQ</td><td><input id="TxtICQ" runat="server" type="text" /></td></tr>
        </table>
        <table>
            <tr><td>单位名称</td><td><input id="TxtCompany" runat="server" type="text" /></td></tr>
            <tr><td>部门</td><td><input id="TxtDepartment" runat="server" type="text" /></td></tr>
            <tr><td>职务</td><td><input id="TxtPosition" runat="server" type="text" /></td></tr>
            <tr><td>业务</td><td><input id="TxtOperation" runat="server" type="text" /></td></tr>
            <tr><td>单位地址</td><td><input id="TxtCompanyAddress" runat="server" type="text" /></td></tr>
            <tr><td>职称</td><td><input id="TxtTitle" runat="server" type="text" /></td></tr>
            <tr><td>地区</td><td><select id="country" runat="server"></select> <select id="province" runat="server" onchange="province_onchange(province, city)"></select> <select id="city" runat="server"></select></td></tr>
            <tr><td>通讯地址</td><td><input id="TxtAddress" runat="server" type="text" /></td></tr>
            <tr><td>邮编</td><td><input id="TxtZipCodeW" runat="server" type="text" /></td></tr>
        </table>
        <asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="ctl00_CphContent_BtnSave_Click" />
        <asp:Button ID="BtnSave0" runat="server" Text="取消" OnClick="ctl00_CphContent_BtnSave0_Click" />
    </form>
</body>
</html>
