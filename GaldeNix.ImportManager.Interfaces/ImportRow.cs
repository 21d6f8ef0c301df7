/*
 * Holds one row of import data as key/value columns, with its row number and a flag marking it to
 * be skipped. FindByKey returns a column's value by key, or null when no column matches.
 */
using System;
using System.Collections.Generic;

namespace GaldeNix.ImportManager.Interfaces
{
    public class ImportRow
    {
        private List<KeyValueProperty> _Columns;
        private int _RowNumber;
        private bool _IgnoreRecord;

        public ImportRow()
        {
            _Columns = new List<KeyValueProperty>();
        }

        public List<KeyValueProperty> Columns
        {
            get { return _Columns; }
            set { _Columns = value; }
        }

        public string FindByKey(string Key)
        {
            // Keys are compared ignoring case under invariant culture, so "name" finds "NAME", and
            // Find returns only the first match.
            KeyValueProperty p = _Columns.Find(column => column.Key.Equals(Key, StringComparison.InvariantCultureIgnoreCase));

            if (p != null) return p.Value;
            else return null;
        }

        public int RowNumber
        {
            get { return _RowNumber; }
            set { _RowNumber = value; }
        }

        public bool IgnoreRecord
        {
            get { return _IgnoreRecord; }
            set { _IgnoreRecord = value; }
        }
    }
}
