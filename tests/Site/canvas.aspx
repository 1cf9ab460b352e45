<%@ Page Language="C#" %>
<%@ Import Namespace="System.ComponentModel" %>
<%@ Register TagPrefix="spire" Namespace="Spire.Web" Assembly="FlashCanvas" %>
<script runat="server">
	// The flash component that FlashComponent=channel1 names.
	private Spire.Web.Tests.MovieChannel channel1 = new Spire.Web.Tests.MovieChannel();

	// Each query key sets the FlashCanvas property of that name; "var.x" adds the movie
	// variable x, "noflash" and "noscript" a paragraph to those containers.
	void Page_Load(object sender, EventArgs e)
	{
		foreach (string key in Request.QueryString)
		{
			string value = Request.QueryString[key];
			if (key.StartsWith("var."))
				movie.MovieVars.Add(key.Substring(4), value);
			else if (key == "noflash")
				movie.NoFlashContainer.Controls.Add(new LiteralControl("<p>" + value + "</p>"));
			else if (key == "noscript")
				movie.NoScriptContainer.Controls.Add(new LiteralControl("<p>" + value + "</p>"));
			else
			{
				PropertyDescriptor property = TypeDescriptor.GetProperties(movie)[key];
				property.SetValue(movie, property.Converter.ConvertFromInvariantString(value));
			}
		}
	}
</script>
<html><body>
<spire:FlashCanvas id="movie" runat="server" Width="300" Height="200" />
</body></html>
