using System;
using System.Windows.Forms;
using GaldeNix.ImportManager.Core;

namespace GaldeNix.ImportManager.Studio
{
    /// <summary>
    /// Shows an error raised by a datasource plugin: the plugin method that failed, the plugin's
    /// name and version, the message and the details of the exception.
    /// </summary>
    public partial class PluginExceptionForm : Form
    {
        private PluginException _PluginException;

        /// <summary>
        /// Initializes a new instance of the PluginExceptionForm class
        /// </summary>
        public PluginExceptionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the error shown.
        /// </summary>
        public PluginException PluginException
        {
            get { return _PluginException; }
            set
            {
                if (_PluginException != value)
                {
                    _PluginException = value;
                    MethodLabel.Text = value.Method;
                    PluginNameLabel.Text = value.Plugin.Name;
                    PluginVersionLabel.Text = value.Plugin.Version;
                    MessageLabel.Text = value.Message;
                    // The plugin's own exception, with its stack trace, is what tells the plugin's
                    // maker what went wrong.
                    DetailsTextBox.Text = (value.Exception ?? value).ToString();
                    OnPluginExceptionChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler PluginExceptionChanged;
        protected virtual void OnPluginExceptionChanged(EventArgs e)
        {
            if (null != PluginExceptionChanged)
                PluginExceptionChanged(this, e);
        }
    }
}
