<%@ Page AutoEventWireup="true" Inherits="DinamicDDL.DinamicDDL" %>
<html><body><form id="form1" runat="server">
<asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged">
<asp:ListItem Value="0">-انتخاب کنید-</asp:ListItem>
<asp:ListItem Value="2">افغانستان</asp:ListItem>
<asp:ListItem Value="1">ایران</asp:ListItem>
</asp:DropDownList>
<asp:DropDownList ID="ddlState" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlState_SelectedIndexChanged"/>
<asp:DropDownList ID="ddlCity" runat="server"/>
</form></body></html>
