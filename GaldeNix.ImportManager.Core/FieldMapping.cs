/*
 * Pairs a TxtField string with an AttributeMetadata object, plus a CRMFieldName string and an
 * IgnoreNull flag, as one entry of an import rule's mapping list. Each setter stores a new value
 * and raises that property's own Changed event only when the value differs from the stored one.
 * CRM is marked XmlIgnore, so an XML round trip keeps TxtField, CRMFieldName and IgnoreNull, but
 * the parameterless constructor leaves CRM null until it is assigned again.
 */
namespace GaldeNix.ImportManager.Core
{
    using System;
    using GaldeNix.Tools.CrmProxy;
    using System.Xml.Serialization;
    [Serializable]
    public class FieldMapping
    {
        private string _CRMFieldName;
        private AttributeMetadata _CRM;
        private string _TxtField;
        private bool _IgnoreNull = false;
        public FieldMapping() { }

        /// <summary>
        /// Assigns the two backing fields directly, so no Changed events fire here; CRMFieldName
        /// stays null and IgnoreNull stays false.
        /// </summary>
        public FieldMapping(string Txt, AttributeMetadata CRM)
        {
            _CRM = CRM;
            _TxtField = Txt;
        }
        /// <summary>
        /// Kept apart from CRM: neither the constructor nor the CRM setter fills it in from the
        /// metadata, so the two can differ.
        /// </summary>
        public string CRMFieldName
        {
            get { return _CRMFieldName; }
            set
            {
                // String != compares by value, so assigning an equal string raises nothing, while
                // null and "" count as different and do raise the event.
                if (_CRMFieldName != value)
                {
                    _CRMFieldName = value;
                    OnCRMFieldNameChanged(EventArgs.Empty);
                }
            }
        }

        #region CRMFieldName Changed
        public event System.EventHandler CRMFieldNameChanged;
        protected virtual void OnCRMFieldNameChanged(System.EventArgs e)
        {
            if ((null != CRMFieldNameChanged))
                CRMFieldNameChanged(this, e);
        }
        #endregion
        [XmlIgnore]
        public AttributeMetadata CRM
        {
            get { return _CRM; }
            set {
                if (_CRM != value)
                {
                    _CRM = value;
                    OnCRMChanged(EventArgs.Empty);
                }
             }
        }

        #region CRM Changed
        public event System.EventHandler CRMChanged;
        protected virtual void OnCRMChanged(System.EventArgs e)
        {
            if ((null != CRMChanged))
                CRMChanged(this, e);
        }
        #endregion

        public string TxtField
        {
            get { return _TxtField; }
            set {
                if (_TxtField != value)
                {
                    _TxtField = value;
                    OnTxtFieldChanged(EventArgs.Empty);
                }
             }
        }

        #region TxtField Changed
        public event System.EventHandler TxtFieldChanged;
        protected virtual void OnTxtFieldChanged(System.EventArgs e)
        {
            if ((null != TxtFieldChanged))
                TxtFieldChanged(this, e);
        }
        #endregion

        public bool IgnoreNull
        {
            get { return _IgnoreNull; }
            set {
                if (_IgnoreNull != value)
                {
                    _IgnoreNull = value;
                    OnIgnoreNullChanged(EventArgs.Empty);
                }
             }
        }

        #region IgnoreNull Changed
        public event System.EventHandler IgnoreNullChanged;
        protected virtual void OnIgnoreNullChanged(System.EventArgs e)
        {
            if ((null != IgnoreNullChanged))
                IgnoreNullChanged(this, e);
        }
        #endregion


    }
}
