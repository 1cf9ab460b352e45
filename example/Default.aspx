<%@ Page Language="C#" %>
<%@ Register TagPrefix="spire" Namespace="Spire.Web" Assembly="FlashCanvas" %>
<script runat="server">
	// Content goes into the containers after the control is built, here in Page_Load.
	void Page_Load(object sender, EventArgs e)
	{
		intro.MovieVars.Add("title", "Welcome");
		intro.NoFlashContainer.Controls.Add(new LiteralControl("<p>This page shows a flash movie. Install the Flash Player to see it.</p>"));
		intro.NoScriptContainer.Controls.Add(new LiteralControl("<p>Turn on JavaScript to see the movie.</p>"));
	}
</script>
<html>
<head><title>FlashCanvas example</title></head>
<body>
<spire:FlashCanvas id="intro" runat="server" MovieName="intro.swf" Width="400" Height="300" OutputType="PluginDectionScript" />
</body>
</html>
