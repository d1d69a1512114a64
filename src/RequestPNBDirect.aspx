<%@ Page Language="C#" Inherits="PaymentGateway_RequestPNBDirect" %>
<html>
<body>
<form id="frmPNBDirect" runat="server">
<% if (!bIsError) { %><script>location.href = "<%= HttpUtility.JavaScriptStringEncode(strBankUrl) %>";</script><% } %>
</form>
</body>
</html>
