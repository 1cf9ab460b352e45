/*
 * Checks that a page naming a flash component writes that component's movie under SpireFlashTemp
 * and points the player at it, and how FlashDirectory splits a url into web and disk paths.
 */
using System.IO;
using Xunit;

namespace Spire.Web.Tests
{
	public class FlashComponentTests
	{
		[Fact]
		public void FlashComponentWritesTheMovieToATemporaryFile()
		{
			// Removed first so the file checked below can only have been written by this request.
			string temp = Path.Combine(Site.Folder, "SpireFlashTemp");
			if (Directory.Exists(temp))
				Directory.Delete(temp, true);

			string page = Site.Host.Get("canvas.aspx", "FlashComponent=channel1&MovieName=intro.swf&var.a=1");
			Assert.Contains("<PARAM NAME=movie VALUE=\"SpireFlashTemp/c1f_12c_c8_abc.swf?a=1\">", page);
			Assert.Equal(MovieChannel.Movie, File.ReadAllBytes(Path.Combine(temp, "c1f_12c_c8_abc.swf")));

			page = Site.Host.Get("canvas.aspx", "FlashComponent=channel9&MovieName=intro.swf");
			Assert.Contains("<PARAM NAME=movie VALUE=\"intro.swf\">", page);
		}

		[Fact]
		public void FlashDirectorySplitsWebAndDiskPaths()
		{
			// The four entries are FlashFileName, MapPath, OSPath and WebPath; OSPath keeps its
			// trailing separator.
			string[] paths = Site.Host.MapFlashDirectory("a/b.swf");
			Assert.Equal("a/b.swf", paths[0]);
			Assert.Equal(Path.Combine(Site.Folder, "a", "b.swf"), paths[1]);
			Assert.Equal(Path.Combine(Site.Folder, "a") + Path.DirectorySeparatorChar, paths[2]);
			Assert.Equal("b.swf", paths[3]);

			// A bare file name goes under the temp folder, and a url ending in a slash gets the
			// default file name movie.swf.
			Assert.Equal("SpireFlashTemp/b.swf", Site.Host.MapFlashDirectory("b.swf")[0]);
			Assert.Equal("a/movie.swf", Site.Host.MapFlashDirectory("a/")[0]);
		}
	}
}
