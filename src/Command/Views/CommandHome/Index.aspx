<%@ Page Inherits="System.Web.Mvc.ViewPage" %>
<html>
<body>
    <h1>DocShare</h1>
    <a href="/CommandHome/FileUpload">Upload a document</a>
</body>
</html>
