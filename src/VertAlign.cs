/*
 * Vertical alignment choices: top, center or bottom.
 */
namespace Spire.Web
{
    public enum VertAlign
    {
        Top,
        Center,
        Bottom
    }
}
