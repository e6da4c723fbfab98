<%@ Application Inherits="DocShare.Command.WebApiApplication" %>
