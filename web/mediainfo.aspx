<%@ Page Language="C#" Inherits="LorleVik.Controller.mediainfo" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title><%: newsinfo.title %></title></head><body>
<p><a href="newslist.aspx?sortid=<%= sortid %>"><%: sortinfo.name %></a></p>
<h1><%: newsinfo.title %></h1>
<% if (isflv(address)) { %><object type="video/x-flv" data="<%: address %>" width="<%: width %>" height="<%: height %>"></object>
<% } else if (address != "") { %><embed src="<%: address %>" width="<%: width %>" height="<%: height %>">
<% } %>
<div><%= newsinfo.content %></div>
</body></html>
