/*
 * Severity levels that the host's log-writing methods accept.
 */
namespace GaldeNix.ImportManager.Interfaces
{
    public enum MessageType
    {
        Information,
        Warning,
        Error
    }
}
