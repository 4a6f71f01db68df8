<%@ Application Inherits="QuotesProj.MvcApplication" Language="C#" %>
