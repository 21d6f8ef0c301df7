namespace GaldeNix.ImportManager.Plugins.TextFile
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Interfaces;

    /// <summary>
    /// Data source reading one row a line from a delimited text file. Its settings live only in
    /// ConfigSettings: the file path, the delimiter ("Tab" stands for a tab) and whether the first
    /// row names the columns. Without a header row the columns are named Column1..ColumnN.
    /// </summary>
    public class TextFilePlugin : IPlugin
    {
        internal const string FileNameSetting = "FileName";
        internal const string DelimiterSetting = "Delimiter";
        internal const string FirstRowHeadersSetting = "FirstRowHeaders";

        private Dictionary<string, string> _ConfigSettings;
        private IHost _Host;
        private TextFileSettingsControl _WindowsUI;
        private StreamReader _Reader;
        private string[] _Headers;

        /// <summary>
        /// Parameterless, as the host creates instances by type.
        /// </summary>
        public TextFilePlugin()
        {
            _ConfigSettings = new Dictionary<string, string>();
        }

        #region Plugin information
        public Guid Id
        {
            get { return new Guid("7e21e8d3-edea-41e1-8da8-0024b7199fe8"); }
        }

        public string Name
        {
            get { return "Text file"; }
        }

        public string Description
        {
            get { return "Imports the rows of a delimited text file, one record a line."; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        public string Company
        {
            get { return "GaldeNix"; }
        }

        public Uri Website
        {
            get { return new Uri("http://www.galdenix.com/"); }
        }

        public HostType AcceptedHosts
        {
            get { return HostType.SmartClient | HostType.Console; }
        }
        #endregion

        #region Settings
        /// <summary>
        /// The rule's PluginSettings; the settings control writes into this same dictionary.
        /// </summary>
        public Dictionary<string, string> ConfigSettings
        {
            get { return _ConfigSettings; }
            set { _ConfigSettings = value; }
        }

        internal string Setting(string Key, string Default)
        {
            string value;
            if (_ConfigSettings != null && _ConfigSettings.TryGetValue(Key, out value) && value != null)
                return value;
            return Default;
        }

        private string Delimiter
        {
            get
            {
                string delimiter = Setting(DelimiterSetting, ";");
                return delimiter == "Tab" ? "\t" : delimiter;
            }
        }

        private bool FirstRowHeaders
        {
            get { return bool.Parse(Setting(FirstRowHeadersSetting, bool.TrueString)); }
        }
        #endregion

        /// <summary>
        /// A new control after the host has disposed the last one.
        /// </summary>
        public UserControl WindowsUI
        {
            get
            {
                if (_WindowsUI == null || _WindowsUI.IsDisposed)
                    _WindowsUI = new TextFileSettingsControl(this);
                return _WindowsUI;
            }
        }

        /// <summary>
        /// The header's names, or Column1..ColumnN after the first line's count; none when the
        /// file cannot be read.
        /// </summary>
        public string[] AvailableFields
        {
            get
            {
                try
                {
                    using (StreamReader reader = OpenFile())
                    {
                        string line = reader.ReadLine();
                        if (line == null)
                            return new string[0];

                        if (FirstRowHeaders)
                            return HeaderNames(line);

                        string[] fields = new string[Split(line).Length];
                        for (int i = 0; i < fields.Length; i++)
                            fields[i] = "Column" + (i + 1);
                        return fields;
                    }
                }
                catch (Exception)
                {
                    return new string[0];
                }
            }
        }

        #region Import
        public void InitPlugin(IHost host)
        {
            _Host = host;
        }

        /// <summary>
        /// Opens the file and reads past the header row; false, with a log entry, when the file
        /// cannot be opened.
        /// </summary>
        public bool InitImport(bool ValidationOnly)
        {
            try
            {
                _Reader = OpenFile();
            }
            catch (Exception ex)
            {
                _Host.WriteLogEntry(string.Format("The text file \"{0}\" could not be opened: {1}", Setting(FileNameSetting, ""), ex.Message), MessageType.Error);
                return false;
            }

            _Headers = null;
            if (FirstRowHeaders)
                _Headers = HeaderNames(_Reader.ReadLine() ?? "");
            return true;
        }

        /// <summary>
        /// Sets each column of the row whose Key names a column of the file, null when the line
        /// is shorter. An empty line is ignored; false at the end of the file.
        /// </summary>
        public bool FillRow(ImportRow Row)
        {
            string line = _Reader.ReadLine();
            if (line == null)
                return false;

            if (line.Trim().Length == 0)
            {
                Row.IgnoreRecord = true;
                return true;
            }

            string[] values = Split(line);
            foreach (KeyValueProperty column in Row.Columns)
            {
                int index = ColumnIndex(column.Key);
                if (index >= 0)
                    column.Value = index < values.Length ? values[index] : null;
            }
            return true;
        }

        public void RowFilled(int RowNumber, RowStatus RowStatus, Guid ObjectID)
        {
        }

        public void ImportComplete()
        {
            if (_Reader != null)
            {
                _Reader.Close();
                _Reader = null;
            }
        }
        #endregion

        private StreamReader OpenFile()
        {
            return new StreamReader(Setting(FileNameSetting, null), Encoding.Default, true);
        }

        private string[] Split(string Line)
        {
            return Line.Split(new string[] { Delimiter }, StringSplitOptions.None);
        }

        private string[] HeaderNames(string Line)
        {
            string[] names = Split(Line);
            for (int i = 0; i < names.Length; i++)
                names[i] = names[i].Trim();
            return names;
        }

        /// <summary>
        /// The position of a column named like the key, matched as ImportRow.FindByKey does; -1
        /// when the file has no such column.
        /// </summary>
        private int ColumnIndex(string Key)
        {
            if (_Headers != null)
                return Array.FindIndex(_Headers, header => header.Equals(Key, StringComparison.InvariantCultureIgnoreCase));

            int number;
            if (Key.StartsWith("Column", StringComparison.InvariantCultureIgnoreCase) && int.TryParse(Key.Substring(6), out number) && number > 0)
                return number - 1;
            return -1;
        }
    }
}
