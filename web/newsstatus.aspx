<%@ Page Language="C#" Inherits="LorleVik.Controller.newsstatus" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title><%: sortinfo.name %></title></head><body>
<h1><%: sortinfo.name %> 待审核 <a href="newsmanage.aspx?sortid=<%= sortid %>">返回</a></h1>
<form method="get"><input type="hidden" name="sortid" value="<%= sortid %>">栏目编号 <input name="sortlist" value="<%: sortlist %>"> <input type="submit" value="查看"></form>
<form method="post">
<!-- #include file="chklist.inc" -->
<select name="action"><option value="status">审核通过</option><option value="delete">删除</option></select> <input type="submit" value="执行">
</form>
<!-- #include file="pager.inc" -->
</body></html>
