/*
 * Describes one matching condition: an import column key (Txt), the CRM attribute it is compared
 * against, and how the two are compared. SQLHelper.BuildMatchSQL reads Txt, CRM.Name, CRM.Type and
 * Comparer from each criterion. CRM is excluded from XML serialization, so only Txt, CRMFieldName
 * and Comparer are written, and CRM has to be assigned before the criterion is turned into SQL.
 * Every settable property raises its Changed event only when the new value differs.
 */
namespace GaldeNix.ImportManager.Core
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using GaldeNix.Tools.CrmProxy;

    [Serializable]
    public class MatchCriteria
    {
        /// <summary>
        /// Leaves every field unset: the strings and CRM are null, and Comparer holds the enum's
        /// default value.
        /// </summary>
        public MatchCriteria()
        {
        }

        /// <summary>
        /// Writes the fields directly, so no Changed events fire, and CRMFieldName stays null.
        /// </summary>
        public MatchCriteria(AttributeMetadata CRM, string Txt, MatchCompareType Comparer)
        {
            _CRM = CRM;
            _Txt = Txt;
            _Comparer = Comparer;
        }

        [XmlIgnore]
        public AttributeMetadata CRM
        {
            get { return _CRM; }
            set
            {
                if (_CRM != value)
                {
                    _CRM = value;
                    OnCRMChanged(EventArgs.Empty);
                }
            }
        }
        private AttributeMetadata _CRM;

        public event EventHandler CRMChanged;
        protected virtual void OnCRMChanged(EventArgs e)
        {
            if (null != CRMChanged) CRMChanged(this, e);
        }

        public string Txt
        {
            get { return _Txt; }
            set
            {
                // Strings compare by value here, so assigning equal text raises no event.
                if (_Txt != value)
                {
                    _Txt = value;
                    OnTxtChanged(EventArgs.Empty);
                }
            }
        }
        private string _Txt;

        public event EventHandler TxtChanged;
        protected virtual void OnTxtChanged(EventArgs e)
        {
            if (null != TxtChanged) TxtChanged(this, e);
        }

        public string CRMFieldName
        {
            get { return _CRMFieldName; }
            set
            {
                if (_CRMFieldName != value)
                {
                    _CRMFieldName = value;
                    OnCRMFieldNameChanged(EventArgs.Empty);
                }
            }
        }
        private string _CRMFieldName;

        public event EventHandler CRMFieldNameChanged;
        protected virtual void OnCRMFieldNameChanged(EventArgs e)
        {
            if (null != CRMFieldNameChanged) CRMFieldNameChanged(this, e);
        }

        /// <summary>
        /// The comparer's enum member name as text. It is read-only and kept out of XML, while
        /// Comparer itself is serialized.
        /// </summary>
        [XmlIgnore]
        public string ComparerName
        {
            get { return _Comparer.ToString(); }
        }



        public MatchCompareType Comparer
        {
            get { return _Comparer; }
            set
            {
                if (_Comparer != value)
                {
                    _Comparer = value;
                    OnComparerChanged(EventArgs.Empty);
                }
            }
        }
        private MatchCompareType _Comparer;

        public event EventHandler ComparerChanged;
        protected virtual void OnComparerChanged(EventArgs e)
        {
            if (null != ComparerChanged) ComparerChanged(this, e);
        }
    }
}
