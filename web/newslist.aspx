<%@ Page Language="C#" Inherits="LorleVik.Controller.newslist" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title><%: sortinfo.name %></title></head><body>
<p><a href="newssearch.aspx">搜索</a></p>
<h1><%: sortinfo.name %></h1>
<% System.Collections.Generic.List<LorleVik.Model.NewsInfo> list = _newslist; %>
<!-- #include file="list.inc" -->
<!-- #include file="pager.inc" -->
<h2>热门</h2>
<% list = LorleVik.NewsBll.GetHotNewsList(10); %>
<!-- #include file="list.inc" -->
</body></html>
