/*
 * Lists the two ways a match value can be compared: equality or containment.
 */
namespace GaldeNix.ImportManager.Core
{
    public enum MatchCompareType
    {
        Equals,
        Contains,
    };
}
