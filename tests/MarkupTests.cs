/*
 * Checks the OBJECT and EMBED markup FlashCanvas writes for each output type and user agent, which
 * parameters it leaves out at their defaults, and how ExpirationTime clamps and resets.
 */
using System;
using Xunit;

namespace Spire.Web.Tests
{
	public class MarkupTests
	{
		[Fact]
		public void SwfFileWritesObjectAndEmbedWithTheMovieSettings()
		{
			const string query = "MovieName=intro.swf&var.a=1&var.b=2&HorizAlign=Left&VertAlign=Top&AutoLoop=false&MovieBackgroundColor=Red&noflash=no flash here";
			string page = Site.Host.Get("canvas.aspx", query);

			// Each var. entry is appended to the movie url as a query string, in the order given.
			Assert.Contains("<PARAM NAME=movie VALUE=\"intro.swf?a=1&b=2\">", page);
			Assert.Contains("<PARAM NAME=loop VALUE=false >", page);
			// Left and Top combine into the two-letter salign value LT, and the named colour Red
			// is written as #ff0000.
			Assert.Contains("<PARAM NAME=salign VALUE=LT >", page);
			Assert.Contains("<PARAM NAME=bgcolor VALUE=#ff0000>", page);
			Assert.Contains("<EMBED src=\"intro.swf?a=1&b=2\"", page);
			// The noflash text is not written for this output type.
			Assert.DoesNotContain("no flash here", page);

			// An Internet Explorer user agent gets only the OBJECT element; a missing user agent
			// gets EMBED as well.
			page = Site.Host.Get("canvas.aspx", query, Site.InternetExplorer);
			Assert.Contains("<OBJECT classid=", page);
			Assert.DoesNotContain("<EMBED", page);

			page = Site.Host.Get("canvas.aspx", query, null);
			Assert.Contains("<EMBED src=\"intro.swf?a=1&b=2\"", page);
		}

		[Fact]
		public void SwfFileDetectionPassesTheDetectionSettingsToTheMovie()
		{
			string page = Site.Host.Get("canvas.aspx", "MovieName=detect.swf&OutputType=SwfFileDetection&PluginMinorVersion=5&AutoInstallPlugin=true&DetectionContentUrl=intro.swf&AltPluginDownloadUrl=alt.html");

			// PluginMinorVersion feeds contentMinorRevision, and the true flag is written as True,
			// the form bool.ToString gives.
			Assert.Contains("<PARAM NAME=movie VALUE=\"detect.swf?contentVersion=7&contentMajorRevision=0&contentMinorRevision=5"
				+ "&allowFlashAutoInstall=True&flashContentURL=intro.swf&altContentURL=alt.html\">", page);
		}

		[Fact]
		public void OutputRules()
		{
			// Centred both ways, with the player's defaults: no salign and none of those parameters.
			string page = Site.Host.Get("canvas.aspx", "MovieName=intro.swf&MovieBackgroundColor=Black");
			// Each name is checked in both forms: as a PARAM name followed by a space, and as an
			// EMBED attribute.
			foreach (string name in new string[] { "salign", "play", "loop", "menu", "scale", "wmode", "devicefont" })
			{
				Assert.DoesNotContain("NAME=" + name + " ", page);
				Assert.DoesNotContain(" " + name + "=", page);
			}
			Assert.Contains("<PARAM NAME=bgcolor VALUE=#000000>", page);
			Assert.Contains("bgcolor=\"#000000\"", page);

			page = Site.Host.Get("canvas.aspx", "MovieName=intro.swf&HorizAlign=Right");
			Assert.Contains("<PARAM NAME=salign VALUE=R >", page);
			Assert.Contains("salign=\"R\"", page);

			// Without a MovieName nothing is written: no script and neither fallback text.
			page = Site.Host.Get("canvas.aspx", "OutputType=PluginDectionScript&noflash=no flash here&noscript=no script here");
			Assert.DoesNotContain("<SCRIPT", page);
			Assert.DoesNotContain("no flash here", page);
			Assert.DoesNotContain("no script here", page);
		}

		[Fact]
		public void ExpirationTimeClampsNegativeSpansAndResetsToTenMinutes()
		{
			FlashCanvas canvas = new FlashCanvas();
			// A negative span is stored as zero; resetting restores ten minutes, at which
			// IsExpirationTime reports false.
			canvas.ExpirationTime = TimeSpan.FromMinutes(-5);
			Assert.Equal(TimeSpan.Zero, canvas.ExpirationTime);

			canvas.ResetExpirationTime();
			Assert.Equal(TimeSpan.FromMinutes(10), canvas.ExpirationTime);
			Assert.False(canvas.IsExpirationTime());
		}
	}
}
