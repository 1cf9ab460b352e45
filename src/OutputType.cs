/*
 * Output choices: PluginDectionScript, SwfFileDetection or SwfFile.
 */
namespace Spire.Web
{
    public enum OutputType
    {
        PluginDectionScript,
        SwfFileDetection,
        SwfFile
    }
}
