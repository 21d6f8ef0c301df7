namespace GaldeNix.ImportManager.Interfaces
{
    /// <summary>
    /// A named string value: one column of an ImportRow, or one saved plug-in setting. The
    /// parameterless constructor is there for the XmlSerializer.
    /// </summary>
    public class KeyValueProperty
    {
        private string _Key;
        private string _Value;

        public KeyValueProperty()
        {
        }

        public KeyValueProperty(string Key, string Value)
        {
            _Key = Key;
            _Value = Value;
        }

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
    }
}
