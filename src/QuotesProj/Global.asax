<%@ Application Inherits="QuotesProj.MvcApplication" %>
