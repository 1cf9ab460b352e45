/*
 * Page alignment: none, or top, bottom, left, right.
 */
namespace Spire.Web
{
    public enum PageAlign
    {
        None,
        Top,
        Bottom,
        Left,
        Right
    }
}
