/*
 * Horizontal alignment choices: left, center or right.
 */
namespace Spire.Web
{
    public enum HorizAlign
    {
        Left,
        Center,
        Right
    }
}
