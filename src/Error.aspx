<%@ Page Language="C#" %>
<html><body>The payment request could not be sent to the bank.</body></html>
