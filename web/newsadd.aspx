<%@ Page Language="C#" Inherits="LorleVik.Controller.newsadd" ValidateRequest="false" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title><%: sortinfo.name %></title></head><body>
<h1><%: sortinfo.name %> <a href="<%= reurl %>?sortid=<%= sortid %>">返回</a> <a href="<%= link %>">前台</a></h1>
<% if (msg != "") { %><p><%: msg %></p><% } %>
<form method="post" enctype="multipart/form-data">
<p>标题 <input name="title" value="<%: newsinfo.title %>"></p>
<p>副标题 <input name="subtitle" value="<%: newsinfo.subtitle %>"></p>
<p>作者 <input name="author" value="<%: newsinfo.author %>"> 来源 <input name="source" value="<%: newsinfo.source %>"></p>
<p>类别 <% foreach (FangPage.WMS.Model.TypeInfo type in typelist) { %>
<label><input type="checkbox" name="typelist" value="<%= type.id %>"<%= ("," + newsinfo.typelist + ",").Contains("," + type.id + ",") ? " checked" : "" %>><%: type.name %></label><% } %></p>
<p>图片 <input name="img" value="<%: newsinfo.img %>"></p>
<p>外部地址 <input name="otherurl" value="<%: newsinfo.otherurl %>"></p>
<p>附件 <%: newsinfo.file %> <input type="file" name="uploadfile"></p>
<p>内容 <textarea name="content" rows="15" cols="80"><%: newsinfo.content %></textarea></p>
<input type="submit" value="保存">
</form>
</body></html>
