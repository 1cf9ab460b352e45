using System.IO;

namespace Spire.Web.Tests
{
	/// <summary>
	/// A flash component of a page: writes known bytes as its movie and has a known hash.
	/// </summary>
	public class MovieChannel : IWebChannel
	{
		public static readonly byte[] Movie = { 0x46, 0x57, 0x53, 0x07, 0x2a };

		public void SaveToFile(string fileName)
		{
			File.WriteAllBytes(fileName, Movie);
		}

		public override int GetHashCode()
		{
			return 0xabc;
		}
	}
}
