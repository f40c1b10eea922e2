<%@ Page language="c#" Codebehind="Default.aspx.cs" AutoEventWireup="false" Inherits="CoolButtonDemo.Default" %>
<%@ Register TagPrefix="cc1" Namespace="ChameleonLabs.CustomControls.WccCoolButton" Assembly="CoolButtonDemo" %>
<html>
<body>
    <form id="Form1" method="post" runat="server">
        <cc1:WccCoolButton id="WccCoolButton1" runat="server" CoolButtonMode="TEXT" LeftDecoration="[" RightDecoration="]" Text="Click the Cool Button" />
        <asp:Label id="lblCurrentButtonStatus" runat="server" />
    </form>
</body>
</html>
