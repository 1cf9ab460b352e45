namespace Spire.Web
{
	/// <summary>
	/// A flash movie component that a page, or the designer's container, holds; FlashCanvas
	/// takes its movie from it through FlashComponent.
	/// </summary>
	public interface IWebChannel
	{
		/// <summary>
		/// Writes the movie to the given file.
		/// </summary>
		void SaveToFile(string fileName);
	}
}
