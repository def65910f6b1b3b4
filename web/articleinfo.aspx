<%@ Page Language="C#" Inherits="LorleVik.Controller.articleinfo" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title><%: _articleinfo.title %></title></head><body>
<h1><%: _articleinfo.title %></h1>
<% if (_articleinfo.img != "") { %><img src="<%: _articleinfo.img %>"><% } %>
<p><%: _articleinfo.description %></p>
<div><%= _articleinfo.content %></div>
</body></html>
