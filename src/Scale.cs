/*
 * Scaling choices: ShowAll, NoScale, ExactFit or NoBorder.
 */
namespace Spire.Web
{
    public enum Scale
    {
        ShowAll,
        NoScale,
        ExactFit,
        NoBorder
    }
}
