/*
 * Window mode choices: Window, Opaque or Transparent.
 */
namespace Spire.Web
{
    public enum WindowMode
    {
        Window,
        Opaque,
        Transparent
    }
}
