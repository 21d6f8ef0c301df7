using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace GaldeNix.Tools.CrmProxy
{
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class RelationshipMetadata : System.IComparable<RelationshipMetadata>
    {
        private string nameField;
        private string referencingEntityField;
        private string referencedEntityField;
        private string referencingAttributeField;
        private string referencedAttributeField;
        private bool isCustomRelationshipField;

        public int CompareTo(RelationshipMetadata other)
        {
            return Name.CompareTo(other.Name);
        }

        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        public string ReferencingEntity
        {
            get { return this.referencingEntityField; }
            set { this.referencingEntityField = value; }
        }
        public string ReferencedEntity
        {
            get { return this.referencedEntityField; }
            set { this.referencedEntityField = value; }
        }
        public string ReferencingAttribute
        {
            get { return this.referencingAttributeField; }
            set { this.referencingAttributeField = value; }
        }
        public string ReferencedAttribute
        {
            get { return this.referencedAttributeField; }
            set { this.referencedAttributeField = value; }
        }
        public bool IsCustomRelationship
        {
            get { return this.isCustomRelationshipField; }
            set { this.isCustomRelationshipField = value; }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StateAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegerAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FloatAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DecimalAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoneyAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PicklistAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StatusAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringAttributeMetadata))]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class AttributeMetadata : System.IComparable<AttributeMetadata>
    {
        private string nameField;
        private AttributeType typeField;
        private string displayNameField;
        private string descriptionField;
        private bool isCustomFieldField;
        private AttributeRequiredLevel requiredLevelField;
        private object defaultValueField;
        private bool validForCreateField;
        private bool validForReadField;
        private bool validForUpdateField;
        private DisplayMasks displayMaskField;
        private string attributeOfField;

        public override string ToString()
        {
            if (Type == AttributeType.PrimaryKey)
                return "Object ID";
            else
                return DisplayName;
        }

        public string ListName
        {
            get
            {
                if (Type == AttributeType.PrimaryKey)
                    return String.Format("Object ID [{0}]", Name);
                else
                    return String.Format("{0} [{1}]", DisplayName, Name);
            }
        }

        public int CompareTo(AttributeMetadata other)
        {
            if (Type == AttributeType.PrimaryKey)
            {
                if (other.Type == AttributeType.PrimaryKey)
                    return "Object ID".CompareTo("Object ID");
                else
                    return "Object ID".CompareTo(other.DisplayName);
            }
            else
            {
                if (other.Type == AttributeType.PrimaryKey)
                    return DisplayName.CompareTo("Object ID");
                else
                    return DisplayName.CompareTo(other.DisplayName);
            }
        }

        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        public AttributeType Type
        {
            get { return this.typeField; }
            set { this.typeField = value; }
        }
        public string DisplayName
        {
            get { return this.displayNameField; }
            set { this.displayNameField = value; }
        }
        public string Description
        {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }
        public bool IsCustomField
        {
            get { return this.isCustomFieldField; }
            set { this.isCustomFieldField = value; }
        }
        public AttributeRequiredLevel RequiredLevel
        {
            get { return this.requiredLevelField; }
            set { this.requiredLevelField = value; }
        }
        public object DefaultValue
        {
            get { return this.defaultValueField; }
            set { this.defaultValueField = value; }
        }
        public bool ValidForCreate
        {
            get { return this.validForCreateField; }
            set { this.validForCreateField = value; }
        }
        public bool ValidForRead
        {
            get { return this.validForReadField; }
            set { this.validForReadField = value; }
        }
        public bool ValidForUpdate
        {
            get { return this.validForUpdateField; }
            set { this.validForUpdateField = value; }
        }
        public DisplayMasks DisplayMask
        {
            get { return this.displayMaskField; }
            set { this.displayMaskField = value; }
        }
        public string AttributeOf
        {
            get { return this.attributeOfField; }
            set { this.attributeOfField = value; }
        }
    }

    public class Reflector
    {
        private static Reflector _Instance = null;

        private MetadataService _MetadataService;
        private bool GotData = false;
        private Metadata _Metadata;
        private Dictionary<string, EntityMetadata> _MetadataListNames;
        private Dictionary<int, EntityMetadata> _MetadataListTypeCodes;
        private Dictionary<string, PicklistAttributeMetadata> _PicklistCache;

        private static string _Url;
        private string _Timestamp;

        private Reflector() 
        {
            _Instance = this;
            _MetadataService = new MetadataService();
            _MetadataService.Url = _Url;
            _MetadataListNames = new Dictionary<string, EntityMetadata>();
            _MetadataListTypeCodes = new Dictionary<int, EntityMetadata>();
            _PicklistCache = new Dictionary<string, PicklistAttributeMetadata>();
        }

        public static string Url
        {
            get { return _Url; }
            set 
            {
                _Url = value;
                _Instance = new Reflector();
            }
        }

        public static Reflector Instance
        {
            get
            {
                if (_Instance == null)
                    new Reflector();
                return _Instance;
            }
        }

        public string Timestamp
        {
            get
            {
                if (_Timestamp == null)
                    _Timestamp = _MetadataService.GetTimestamp();
                return _Timestamp;
            }
        }

        public void RefreshTimestamp()
        {
            _Timestamp = _MetadataService.GetTimestamp();
        }

        public EntityMetadata this[int ObjectTypeCode]
        {
            get 
            {
                if(!GotData)
                    RetriveDataFromServer();
                return _MetadataListTypeCodes[ObjectTypeCode];
            }
        }

        public EntityMetadata this[string EntityName]
        {
            get 
            {
                if (!GotData)
                    RetriveDataFromServer();
                return _MetadataListNames[EntityName];
            }
        }

        public MetadataService MetadataService
        {
            get { return _MetadataService; }
        }

        public Dictionary<string, EntityMetadata> EntityList
        {
            get
            {
                if (!GotData)
                    RetriveDataFromServer();
                return _MetadataListNames;
            }
        }

        public PicklistAttributeMetadata RetrivePicklist(string Entity, string Name)
        {
            if (!GotData)
                RetriveDataFromServer();

            string CacheHash = Entity + "$" + Name;
            if (!_PicklistCache.ContainsKey(CacheHash))
            {
                PicklistAttributeMetadata Ret = (PicklistAttributeMetadata)_MetadataService.RetrieveAttributeMetadata(Entity, Name);

                if (Ret != null)
                    _PicklistCache.Add(CacheHash, Ret);
                return Ret;
            }
            return _PicklistCache[CacheHash];
        }

        public Picklist RetrivePicklistValueByName(string Entity, string Name, string Option)
        {
            if (!GotData)
                RetriveDataFromServer();

            Picklist Ret = new Picklist();
            Ret.name = Name;

            PicklistAttributeMetadata PickList = RetrivePicklist(Entity, Name);
            
            if(PickList != null)
            {
                foreach(Option Opt in PickList.Options)
                {
                    if (Opt.Description.Equals(Option, StringComparison.InvariantCultureIgnoreCase))
                    {
                        Ret.Value = Opt.OptionValue;
                        return Ret;
                    }
                }

                Ret.IsNull = true;
                return Ret;
            }
    
            return null;
        }

        public void RetriveDataFromServer()
        {
            _Metadata = _MetadataService.RetrieveMetadata(MetadataFlags.All);

            _MetadataListNames.Clear();
            _MetadataListTypeCodes.Clear();
            foreach (EntityMetadata Ent in _Metadata.Entities)
            {
                _MetadataListNames.Add(Ent.Name, Ent);
                _MetadataListTypeCodes.Add(Ent.ObjectTypeCode, Ent);
            }
            GotData = true;
        }

        public void RetriveDataFromFile(string Path)
        {
            using (Stream MetadataFile = File.Open(Path, FileMode.Open))
            {
                XmlReaderSettings ReaderSettings = new XmlReaderSettings();
                ReaderSettings.DtdProcessing = DtdProcessing.Prohibit;
                ReaderSettings.XmlResolver = null;
                using (XmlReader MetadataReader = XmlReader.Create(MetadataFile, ReaderSettings))
                {
                    XmlSerializer DeserializerXml = new XmlSerializer(typeof(Metadata));
                    _Metadata = (Metadata)DeserializerXml.Deserialize(MetadataReader);
                }
                _MetadataListNames.Clear();
                _MetadataListTypeCodes.Clear();

                foreach (EntityMetadata Ent in _Metadata.Entities)
                {
                    _MetadataListNames.Add(Ent.Name, Ent);
                    _MetadataListTypeCodes.Add(Ent.ObjectTypeCode, Ent);
                }
                GotData = true;
            }
        }

        public void SaveDataToFile(string Path)
        {
            using (Stream MetadataFile = File.Open(Path, FileMode.Create))
            {
                XmlSerializer SerializerXml = new XmlSerializer(typeof(Metadata));
                SerializerXml.Serialize(MetadataFile, _Metadata);
            }
        }

    }

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.microsoft.com/crm/2006/Metadata")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class EntityMetadata
    {
        private string nameField;
        private int objectTypeCodeField;
        private string displayNameField;
        private string displayCollectionNameField;
        private string descriptionField;
        private bool isCustomEntityField;
        private bool isCustomEntityFieldSpecified;
        private bool isCustomizableField;
        private bool isCustomizableFieldSpecified;
        private string reportViewNameField;
        private string primaryFieldField;
        private string primaryKeyField;
        private OwnershipTypes ownershipTypeField;
        private AttributeMetadata[] attributesField;
        private RelationshipMetadata[] referencesFromField;
        private RelationshipMetadata[] referencesToField;
        private SecurityPrivilege[] privilegesField;

        public AttributeMetadata GetAttribute(string Name)
        {
            foreach (AttributeMetadata Attrib in attributesField)
            {
                if (Attrib.Name.Equals(Name))
                    return Attrib;
            }
            return null;
        }

        public AttributeMetadata[] MappableAttributes
        {
            get
            {
                List<AttributeMetadata> AttributeList = new List<AttributeMetadata>();
                foreach (AttributeMetadata Attrib in attributesField)
                {
                    if ((string.IsNullOrEmpty(Attrib.DisplayName)
                        || (!Attrib.ValidForUpdate && !Attrib.ValidForCreate)
                        || (
                            Attrib.Type != AttributeType.Boolean
                            && Attrib.Type != AttributeType.DateTime
                            && Attrib.Type != AttributeType.Decimal
                            && Attrib.Type != AttributeType.Float
                            && Attrib.Type != AttributeType.Integer
                            && Attrib.Type != AttributeType.Memo
                            && Attrib.Type != AttributeType.Money
                            && Attrib.Type != AttributeType.Picklist
                            && Attrib.Type != AttributeType.String
                            ))
                        && Attrib.Type != AttributeType.State
                        && Attrib.Type != AttributeType.Status
                       )
                        continue;

                    AttributeList.Add(Attrib);
                }

                AttributeMetadata[] Ret = AttributeList.ToArray();
                Array.Sort(Ret);
                return Ret;
            }
        }

        public AttributeMetadata[] MatchableAttributes
        {
            get
            {
                List<AttributeMetadata> AttributeList = new List<AttributeMetadata>();
                foreach (AttributeMetadata Attrib in attributesField)
                {
                    if ((string.IsNullOrEmpty(Attrib.DisplayName)
                        || (
                            Attrib.Type != AttributeType.Boolean
                            && Attrib.Type != AttributeType.DateTime
                            && Attrib.Type != AttributeType.Decimal
                            && Attrib.Type != AttributeType.Float
                            && Attrib.Type != AttributeType.Integer
                            && Attrib.Type != AttributeType.Lookup
                            && Attrib.Type != AttributeType.Money
                            && Attrib.Type != AttributeType.Picklist
                            && Attrib.Type != AttributeType.String
                            ))
                        && !PrimaryKey.Equals(Attrib.Name)
                       )
                        continue;

                    AttributeList.Add(Attrib);
                }


                AttributeMetadata[] Ret = AttributeList.ToArray();
                Array.Sort(Ret);
                return Ret;
            }
        }

        public AttributeMetadata[] MappableRelations
        {
            get
            {
                List<AttributeMetadata> AttributeList = new List<AttributeMetadata>();
                foreach (AttributeMetadata Attrib in attributesField)
                {
                    if (string.IsNullOrEmpty(Attrib.DisplayName)
                        || !Attrib.ValidForUpdate || !Attrib.ValidForCreate
                        || (Attrib.Type != AttributeType.Lookup && Attrib.Type != AttributeType.Customer)
                    )
                        continue;
                    
                    AttributeList.Add(Attrib);
                }

                AttributeMetadata[] Ret = AttributeList.ToArray();
                Array.Sort(Ret);
                return Ret;
            }
        }

        public RelationshipMetadata[] MappableRelationsForField(AttributeMetadata Field)
        {
            List<RelationshipMetadata> Relations = new List<RelationshipMetadata>();
            foreach (RelationshipMetadata Meta in ReferencesFrom)
            {
                if (Meta.ReferencingAttribute.Equals(Field.Name))
                    Relations.Add(Meta);
            }

            RelationshipMetadata[] Ret = Relations.ToArray();
            Array.Sort(Ret);
            return  Ret;
        }

        public override string ToString()
        {
            return Name;
        }

        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        public int ObjectTypeCode
        {
            get { return this.objectTypeCodeField; }
            set { this.objectTypeCodeField = value; }
        }
        public string DisplayName
        {
            get { return this.displayNameField; }
            set { this.displayNameField = value; }
        }
        public string DisplayCollectionName
        {
            get { return this.displayCollectionNameField; }
            set { this.displayCollectionNameField = value; }
        }
        public string Description
        {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }
        public bool IsCustomEntity
        {
            get { return this.isCustomEntityField; }
            set { this.isCustomEntityField = value; }
        }
        [XmlIgnore]
        public bool IsCustomEntitySpecified
        {
            get { return this.isCustomEntityFieldSpecified; }
            set { this.isCustomEntityFieldSpecified = value; }
        }
        public bool IsCustomizable
        {
            get { return this.isCustomizableField; }
            set { this.isCustomizableField = value; }
        }
        [XmlIgnore]
        public bool IsCustomizableSpecified
        {
            get { return this.isCustomizableFieldSpecified; }
            set { this.isCustomizableFieldSpecified = value; }
        }
        public string ReportViewName
        {
            get { return this.reportViewNameField; }
            set { this.reportViewNameField = value; }
        }
        public string PrimaryField
        {
            get { return this.primaryFieldField; }
            set { this.primaryFieldField = value; }
        }
        public string PrimaryKey
        {
            get { return this.primaryKeyField; }
            set { this.primaryKeyField = value; }
        }
        public OwnershipTypes OwnershipType
        {
            get { return this.ownershipTypeField; }
            set { this.ownershipTypeField = value; }
        }
        [XmlArrayItem("Attribute", IsNullable = false)]
        public AttributeMetadata[] Attributes
        {
            get { return this.attributesField; }
            set { this.attributesField = value; }
        }
        [XmlArrayItem("From", IsNullable = false)]
        public RelationshipMetadata[] ReferencesFrom
        {
            get { return this.referencesFromField; }
            set { this.referencesFromField = value; }
        }
        [XmlArrayItem("To", IsNullable = false)]
        public RelationshipMetadata[] ReferencesTo
        {
            get { return this.referencesToField; }
            set { this.referencesToField = value; }
        }
        [XmlArrayItem("Privilege", IsNullable = false)]
        public SecurityPrivilege[] Privileges
        {
            get { return this.privilegesField; }
            set { this.privilegesField = value; }
        }
    }
}
