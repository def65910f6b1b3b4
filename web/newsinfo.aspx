<%@ Page Language="C#" Inherits="LorleVik.Controller.newsinfo" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title><%: _newsinfo.title %></title></head><body>
<p><a href="newslist.aspx?sortid=<%= sortid %>"><%: sortinfo.name %></a></p>
<h1><%: _newsinfo.title %></h1>
<h2><%: _newsinfo.subtitle %></h2>
<p><%: _newsinfo.author %> <%: _newsinfo.source %> <%= _newsinfo.postdatetime.ToString("yyyy-MM-dd HH:mm") %> 浏览 <%= _newsinfo.views %></p>
<% if (_newsinfo.img != "") { %><img src="<%: _newsinfo.img %>"><% } %>
<div><%= _newsinfo.content %></div>
<% if (_newsinfo.file != "" || _newsinfo.otherurl != "") { %><p><a href="download.aspx?id=<%= id %>">下载</a></p><% } %>
<h2>最新</h2>
<% System.Collections.Generic.List<LorleVik.Model.NewsInfo> list = LorleVik.NewsBll.GetNewsList(10, sortid); %>
<!-- #include file="list.inc" -->
</body></html>
