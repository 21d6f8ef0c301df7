/*
 * Row outcomes that a plugin receives through RowFilled.
 */
namespace GaldeNix.ImportManager.Interfaces
{
    public enum RowStatus
    {
        Created,
        Updated,
        Ignored,
        Failed
    }
}
