/*
 * Defines an import plugin: identity and descriptive metadata, editable settings, the host kinds
 * and fields it supports, and an optional Windows control. It is handed its host, prepares an
 * import, fills rows and is told each row's outcome.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GaldeNix.ImportManager.Interfaces
{
    public interface IPlugin
    {
        Guid Id { get; }
        string Name { get; }
        string Description { get; }
        string Version { get; }
        string Company { get; }
        Uri Website { get; }
        Dictionary<string, string> ConfigSettings { get; set; }
        HostType AcceptedHosts { get; }
        string[] AvailableFields { get; }
        UserControl WindowsUI { get; }

        void InitPlugin(IHost host);
        bool InitImport(bool ValidationOnly);
        bool FillRow(ImportRow Row);
        void RowFilled(int RowNumber, RowStatus RowStatus, Guid ObjectID);
        void ImportComplete();
    }
}
