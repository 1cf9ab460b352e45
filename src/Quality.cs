/*
 * Quality levels, from Best through AutoHigh and AutoLow to Low.
 */
namespace Spire.Web
{
    public enum Quality
    {
        Best,
        High,
        Medium,
        AutoHigh,
        AutoLow,
        Low
    }
}
