<%@ Application Inherits="DinamicDDL.Global" %>
