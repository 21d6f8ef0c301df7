/*
 * Defines what a host application offers an import plugin: its kind and version, a CRM proxy, ways
 * to show a Windows control or console text, a way to abort the import, and log writing at a
 * chosen severity.
 */
using System;
using GaldeNix.Tools.CrmProxy;
using System.Windows.Forms;

namespace GaldeNix.ImportManager.Interfaces
{
    public enum HostType
    {
        WebClient = 1,
        Console = 2,
        /// <summary>
        /// The values are separate bits, so several host kinds can be OR-combined into one value,
        /// e.g. WebClient | SmartClient gives 5.
        /// </summary>
        SmartClient = 4
    }

    public interface IHost
    {
        HostType HostType { get; }
        string Version { get; }
        Crm CrmProxy { get; }
               
        void ShowWindowsUI(UserControl WindowsUI);

        void ShowConsoleMessage(string Message);
        void ShowConsoleMessage(string FormatedMessage, params object[] obj);

        void AbortImport(string Message);

        void WriteLogEntry(string Message);
        void WriteLogEntry(string Message, MessageType MessageType);
        void WriteLogEntry(string Message, MessageType MessageType, int RowNumber);
    }
}
