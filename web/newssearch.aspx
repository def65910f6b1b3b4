<%@ Page Language="C#" Inherits="LorleVik.Controller.newssearch" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>搜索</title></head><body>
<form method="get"><input name="keyword" value="<%: keyword %>"> <input type="submit" value="搜索"></form>
<% if (keyword != "") { System.Collections.Generic.List<LorleVik.Model.NewsInfo> list = newslist; %>
<!-- #include file="list.inc" -->
<!-- #include file="pager.inc" -->
<% } %>
</body></html>
