/*
 * Describes a link from an import column key (Txt) to a CRM attribute, together with the name of
 * another entity and a field on that entity. Each settable property follows the same pattern:
 * store the value and raise its Changed event only when it differs. CRM is excluded from XML
 * serialization, while CRMFieldName, Txt, ForeignEntityName and ForeignCRMField are written. After
 * loading from XML, CRM is null until it is assigned again.
 */
namespace GaldeNix.ImportManager.Core
{
    using System;
    using System.Xml.Serialization;
    using GaldeNix.Tools.CrmProxy;


    [Serializable]
    public class Relation
    {
        public Relation()
        {
        }

        /// <summary>
        /// Parameters arrive in the order CRM, Txt, entity, ForeignField. The fields are written
        /// directly, so no events fire, and CRMFieldName is not set.
        /// </summary>
        public Relation(AttributeMetadata CRM, string Txt, string entity, string ForeignField)
        {
            _Txt = Txt;
            _CRM = CRM;
            _ForeignEntityName = entity;
            _ForeignCRMField = ForeignField;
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

        public string CRMFieldName
        {
            get { return _CRMFieldName; }
            set
            {
                // Strings compare by value, so assigning null over null, or equal text, raises
                // nothing.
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

        public string Txt
        {
            get { return _Txt; }
            set
            {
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





        public string ForeignEntityName
        {
            get { return _ForeignEntityName; }
            set
            {
                // Same guard as the other setters: an equal name leaves the field and its
                // subscribers untouched.
                if (_ForeignEntityName != value)
                {
                    _ForeignEntityName = value;
                    OnForeignEntityNameChanged(EventArgs.Empty);
                }
            }
        }
        private string _ForeignEntityName;

        public event EventHandler ForeignEntityNameChanged;
        protected virtual void OnForeignEntityNameChanged(EventArgs e)
        {
            if (null != ForeignEntityNameChanged) ForeignEntityNameChanged(this, e);
        }

        public string ForeignCRMField
        {
            get { return _ForeignCRMField; }
            set
            {
                if (_ForeignCRMField != value)
                {
                    _ForeignCRMField = value;
                    OnForeignCRMFieldChanged(EventArgs.Empty);
                }
            }
        }
        private string _ForeignCRMField;

        public event EventHandler ForeignCRMFieldChanged;
        /// <summary>
        /// Raises ForeignCRMFieldChanged with this instance as sender, and does nothing when no
        /// handler is attached.
        /// </summary>
        protected virtual void OnForeignCRMFieldChanged(EventArgs e)
        {
            if (null != ForeignCRMFieldChanged) ForeignCRMFieldChanged(this, e);
        }
    }
}
