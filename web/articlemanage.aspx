<%@ Page Language="C#" Inherits="LorleVik.Controller.articlemanage" ValidateRequest="false" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title><%: sortinfo.name %></title></head><body>
<h1><%: sortinfo.name %> <a href="articleinfo.aspx?sortid=<%= sortid %>">查看</a></h1>
<% if (msg != "") { %><p><%: msg %></p><% } %>
<form method="post">
<p>标题 <input name="title" value="<%: articleinfo.title %>"></p>
<p>图片 <input name="img" value="<%: articleinfo.img %>"></p>
<p>摘要 <textarea name="description"><%: articleinfo.description %></textarea></p>
<p>内容 <textarea name="content" rows="15" cols="80"><%: articleinfo.content %></textarea></p>
<input type="submit" value="保存">
</form>
</body></html>
