<%@ Page Language="C#" Inherits="LorleVik.Controller.newsmanage" %>
<%@ Import Namespace="FangPage.Data" %>
<%@ Import Namespace="FangPage.WMS.Model" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title><%: sortinfo.name %></title></head><body>
<div id="tree"></div>
<script>
[<%= zNodes %>].forEach(function (node) {
  var a = document.createElement("a");
  a.href = "newsmanage.aspx?sortid=" + node.id;
  a.textContent = node.name + " ";
  document.getElementById("tree").appendChild(a);
});
</script>
<h1><%: sortinfo.name %> <a href="newsadd.aspx?sortid=<%= sortid %>">添加</a> <a href="newsstatus.aspx?sortid=<%= sortid %>&sortlist=<%= FangPage.WMS.SortBll.GetChildSorts(sortinfo) %>">审核</a></h1>
<form method="get"><input type="hidden" name="sortid" value="<%= sortid %>">
<select name="typeid"><option value="0">全部类别</option>
<% foreach (TypeInfo type in DbHelper.ExecuteList<TypeInfo>(DbHelper.MakeAndWhere("id", WhereType.In, sortinfo.types))) { %>
<option value="<%= type.id %>"<%= type.id == typeid ? " selected" : "" %>><%: type.name %></option><% } %>
</select> <input type="submit" value="筛选"></form>
<form method="post">
<!-- #include file="chklist.inc" -->
<select name="action"><option value="copy">复制到</option><option value="remove">移动到</option><option value="delete">删除</option></select>
栏目编号 <input name="targetid"> <input type="submit" value="执行">
</form>
<!-- #include file="pager.inc" -->
</body></html>
