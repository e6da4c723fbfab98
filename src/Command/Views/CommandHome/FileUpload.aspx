<%@ Page Inherits="System.Web.Mvc.ViewPage" %>
<html>
<body>
    <form action="/CommandHome/Index" method="post" enctype="multipart/form-data">
        Container: <input type="text" name="uploadContainer" />
        File: <input type="file" name="uploadFile" />
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
