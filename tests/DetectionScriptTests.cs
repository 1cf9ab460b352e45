/*
 * Renders the plug-in detection script and checks its version variable, the escaped noflash text
 * and the NOSCRIPT fallback, then scans the script so that no JavaScript string runs past a line
 * end.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Spire.Web.Tests
{
	public class DetectionScriptTests
	{
		[Fact]
		public void DetectionScriptParsesAndWritesTheFallbackContent()
		{
			// The noflash text holds an apostrophe and a backslash, which must be escaped inside a
			// single-quoted document.write. CRLF is folded to LF so the checks and the scan see
			// one line ending.
			string page = Site.Host.Get("canvas.aspx", "MovieName=intro.swf&OutputType=PluginDectionScript&noflash=it's in C:\\flash&noscript=scripts are off").Replace("\r\n", "\n");

			string script = Regex.Match(page, "<SCRIPT LANGUAGE=JavaScript1.1>(.*?)</SCRIPT>", RegexOptions.Singleline).Groups[1].Value;
			Assert.Contains("var MM_dectionVersion = 7;", script);
			Assert.Contains("} else{\ndocument.write('<p>it\\'s in C:\\\\flash</p>');\n}", script);
			Assert.Contains("<NOSCRIPT>\n<p>scripts are off</p></NOSCRIPT>", page);

			// No line may end inside a string, unless a backslash continues it.
			char open = '\0';
			int line = 1;
			for (int i = 0; i < script.Length; i++)
			{
				char c = script[i];
				// Inside a string, a backslash skips the next character, so an escaped quote
				// doesn't close the string and an escaped line break continues it.
				if (open != '\0' && c == '\\')
					i++;
				else if (c == '\n')
					Assert.True(open == '\0', "string left open on script line " + line++);
				else if (open == '\0' && (c == '\'' || c == '"'))
					open = c;
				else if (c == open)
					open = '\0';
			}
		}
	}
}
