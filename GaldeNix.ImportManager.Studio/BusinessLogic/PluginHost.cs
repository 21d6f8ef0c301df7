namespace GaldeNix.ImportManager.Studio.BusinessLogic
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;
    using GaldeNix.ImportManager.Interfaces;
    using GaldeNix.Tools.CrmProxy;

    /// <summary>
    /// The host that the Studio hands to every data-source plug-in in InitPlugin. Log entries go
    /// to the current import engine, so they reach the main window and the scheduled task's log.
    /// </summary>
    public class PluginHost : IHost
    {
        private static PluginHost _Instance = null;

        private PluginHost()
        {
        }

        /// <summary>
        /// Gets the one host shared by all plug-ins
        /// </summary>
        public static PluginHost Instance
        {
            get
            {
                if (_Instance == null) _Instance = new PluginHost();

                return _Instance;
            }
        }

        public HostType HostType
        {
            get { return HostType.SmartClient; }
        }

        /// <summary>
        /// Gets the version of the Studio
        /// </summary>
        public string Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public Crm CrmProxy
        {
            get { return Crm.Instance; }
        }

        /// <summary>
        /// Shows the plug-in's control in a modal dialog; the control is taken out again before
        /// the dialog is disposed, so the plug-in can show it once more.
        /// </summary>
        public void ShowWindowsUI(UserControl WindowsUI)
        {
            using (Form dialog = new Form())
            {
                Button closeButton = new Button();
                closeButton.Text = "Close";
                closeButton.DialogResult = DialogResult.OK;
                closeButton.Dock = DockStyle.Bottom;

                WindowsUI.Dock = DockStyle.Fill;
                dialog.ClientSize = new Size(WindowsUI.Width, WindowsUI.Height + closeButton.Height);
                dialog.Controls.Add(WindowsUI);
                dialog.Controls.Add(closeButton);
                dialog.AcceptButton = closeButton;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.MaximizeBox = false;
                dialog.MinimizeBox = false;
                dialog.ShowInTaskbar = false;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Text = "Datasource settings";

                dialog.ShowDialog();
                dialog.Controls.Remove(WindowsUI);
            }
        }

        public void ShowConsoleMessage(string Message)
        {
            Console.WriteLine(Message);
        }

        public void ShowConsoleMessage(string FormatedMessage, params object[] obj)
        {
            Console.WriteLine(FormatedMessage, obj);
        }

        /// <summary>
        /// Logs why the plug-in stops the import, then aborts the running import.
        /// </summary>
        public void AbortImport(string Message)
        {
            this.WriteLogEntry(Message, MessageType.Error);
            ImportExecutionManager.Instance.Abort();
        }

        public void WriteLogEntry(string Message)
        {
            this.WriteLogEntry(Message, MessageType.Information, 0);
        }

        public void WriteLogEntry(string Message, MessageType MessageType)
        {
            this.WriteLogEntry(Message, MessageType, 0);
        }

        /// <summary>
        /// Raises the message on the current import engine, for the rule it is running.
        /// </summary>
        public void WriteLogEntry(string Message, MessageType MessageType, int RowNumber)
        {
            ImportEngine engine = ImportExecutionManager.Instance.ImportEngine;
            engine.OnMessageCreated(new MessageEventArgs(RowNumber, Message, MessageType, engine.CurrentRule));
        }
    }
}
