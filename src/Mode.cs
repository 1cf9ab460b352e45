/*
 * Three-way choice: SameDomain, Never or Always.
 */
namespace Spire.Web
{
    public enum Mode
    {
        SameDomain,
        Never,
        Always
    }
}
