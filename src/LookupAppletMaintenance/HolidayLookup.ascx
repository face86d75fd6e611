<%@ Control Language="c#" Inherits="Welririx.Resources.HolidayLookupControl" %>
<%@ Register TagPrefix="w" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx" %>
<w:NavigationBar id="NavigationBar1" runat="server" />
<w:SearchRange id="SearchRange1" runat="server" />
<w:SearchRange id="SearchRange2" runat="server" />
<w:SearchGridLayout id="SearchGridLayout1" runat="server" />
<w:Grid id="Grid1" runat="server" />
