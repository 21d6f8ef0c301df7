/*
 * Declares the XML shapes that XmlSerializer uses for the SOAP calls of CrmService: entities, the
 * typed properties a DynamicEntity carries, and the core value types those properties wrap. Base
 * classes list their subclasses with XmlInclude. A reply that names an element's type through
 * xsi:type then becomes the matching class, and a derived object placed in a base-typed slot is
 * written with its type name. No XmlType sets a TypeName, so each class name is also its name on
 * the wire, which is why several are lowercase; renaming a class changes the XML it reads and
 * writes.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace GaldeNix.Tools.CrmProxy
{
    #region Entities

    /// <summary>
    /// Retrieve returns BusinessEntity, so every entity class a reply may name must be listed here,
    /// where the serializer can match it by its xsi:type.
    /// </summary>
    [XmlInclude(typeof(DynamicEntity))]
    [XmlInclude(typeof(systemuser))]
    [XmlInclude(typeof(businessunit))]
    [XmlInclude(typeof(uom))]
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public abstract class BusinessEntity
    {
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class BusinessEntityCollection
    {
        /// <summary>
        /// Each item is written as a BusinessEntity element; with IsNullable false, a null item is
        /// left out rather than sent as a nil element.
        /// </summary>
        private BusinessEntity[] businessEntitiesField;

        [XmlArrayItem("BusinessEntity", IsNullable = false)]
        public BusinessEntity[] BusinessEntities { get { return this.businessEntitiesField; } set { this.businessEntitiesField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class DynamicEntity : BusinessEntity
    {
        /// <summary>
        /// Holds the record's attributes as typed Property objects. The subclass of each item sets
        /// its xsi:type, and with it the shape of its value.
        /// </summary>
        private Property[] propertiesField;
        /// <summary>
        /// Written as the Name attribute of the DynamicEntity element and names the kind of record
        /// it stands for.
        /// </summary>
        private string nameField;

        [XmlArrayItem("Property", IsNullable = false)]
        public Property[] Properties { get { return this.propertiesField; } set { this.propertiesField = value; } }
        [XmlAttribute]
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class systemuser : BusinessEntity
    {
        /// <summary>
        /// Only fullname is declared, so the other columns of a retrieved systemuser are skipped
        /// during reading and are not kept on this object.
        /// </summary>
        private string fullnameField;

        public string fullname { get { return this.fullnameField; } set { this.fullnameField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class businessunit : BusinessEntity
    {
        private Lookup organizationidField;

        /// <summary>
        /// Read as a Lookup, so the Guid is in Value and the type and name come from its
        /// attributes.
        /// </summary>
        public Lookup organizationid { get { return this.organizationidField; } set { this.organizationidField = value; } }
    }

    /// <summary>
    /// Has no members, so a retrieved uom keeps only its type, and every column in the reply is
    /// skipped.
    /// </summary>
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class uom : BusinessEntity
    {
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class Moniker
    {
        private Guid idField;
        private string nameField;

        /// <summary>
        /// Id and Name are written as child elements in Ns.Core, in the order they are declared.
        /// </summary>
        public Guid Id { get { return this.idField; } set { this.idField = value; } }
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }

    /// <summary>
    /// Members are written by their names, so their lowercase spelling is the XML text; a name not
    /// listed here cannot be read into this enum.
    /// </summary>
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public enum EntityName
    {
        account,
        businessunit,
        contact,
        list,
        listmember,
        quote,
        systemuser,
        team,
        uom,
        uomschedule,
    }

    #endregion

    #region Properties
    /// <summary>
    /// Every Property subclass below has to appear here, because DynamicEntity.Properties is typed
    /// as Property. A subclass left out could be neither written nor read.
    /// </summary>
    [XmlInclude(typeof(KeyProperty))]
    [XmlInclude(typeof(StatusProperty))]
    [XmlInclude(typeof(StateProperty))]
    [XmlInclude(typeof(PicklistProperty))]
    [XmlInclude(typeof(CrmBooleanProperty))]
    [XmlInclude(typeof(CrmNumberProperty))]
    [XmlInclude(typeof(CrmFloatProperty))]
    [XmlInclude(typeof(CrmDecimalProperty))]
    [XmlInclude(typeof(CrmMoneyProperty))]
    [XmlInclude(typeof(CrmDateTimeProperty))]
    [XmlInclude(typeof(StringProperty))]
    [XmlInclude(typeof(EntityNameReferenceProperty))]
    [XmlInclude(typeof(CustomerProperty))]
    [XmlInclude(typeof(LookupProperty))]
    [XmlInclude(typeof(OwnerProperty))]
    [XmlInclude(typeof(DynamicEntityArrayProperty))]
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public abstract class Property
    {
        private string nameField;

        /// <summary>
        /// Written as the Name attribute of each property element and names the attribute the value
        /// is for.
        /// </summary>
        [XmlAttribute]
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class KeyProperty : Property
    {
        private Key valueField;

        public Key Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class StatusProperty : Property
    {
        private Status valueField;

        public Status Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class StateProperty : Property
    {
        private string valueField;

        /// <summary>
        /// The state is carried as plain text, not a wrapper type, so the string is sent exactly as
        /// given.
        /// </summary>
        public string Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class PicklistProperty : Property
    {
        private Picklist valueField;

        public Picklist Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class CrmBooleanProperty : Property
    {
        private CrmBoolean valueField;

        public CrmBoolean Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class CrmNumberProperty : Property
    {
        private CrmNumber valueField;

        public CrmNumber Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class CrmFloatProperty : Property
    {
        private CrmFloat valueField;

        public CrmFloat Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class CrmDecimalProperty : Property
    {
        private CrmDecimal valueField;

        public CrmDecimal Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class CrmMoneyProperty : Property
    {
        private CrmMoney valueField;

        public CrmMoney Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class CrmDateTimeProperty : Property
    {
        private CrmDateTime valueField;

        public CrmDateTime Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class StringProperty : Property
    {
        private string valueField;

        public string Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class EntityNameReferenceProperty : Property
    {
        private EntityNameReference valueField;

        public EntityNameReference Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class CustomerProperty : Property
    {
        private Customer valueField;

        public Customer Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class LookupProperty : Property
    {
        private Lookup valueField;

        public Lookup Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class OwnerProperty : Property
    {
        private Owner valueField;

        public Owner Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class DynamicEntityArrayProperty : Property
    {
        private DynamicEntity[] valueField;

        /// <summary>
        /// Lets one property carry nested DynamicEntity records, each written as a DynamicEntity
        /// element; null items are left out.
        /// </summary>
        [XmlArrayItem("DynamicEntity", IsNullable = false)]
        public DynamicEntity[] Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    #endregion

    #region Core types

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class CrmReference
    {
        private string typeField;
        private string nameField;
        private bool isNullField;
        private Guid valueField;

        /// <summary>
        /// type and name are attributes and Value is the element text. For example, a reference to
        /// an account travels as the Guid text with type account as an attribute.
        /// </summary>
        [XmlAttribute]
        public string type { get { return this.typeField; } set { this.typeField = value; } }
        [XmlAttribute]
        public string name { get { return this.nameField; } set { this.nameField = value; } }
        /// <summary>
        /// With DefaultValue false, IsNull is left out of the XML while it is false and is written
        /// only when true; a missing attribute reads back as false.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool IsNull { get { return this.isNullField; } set { this.isNullField = value; } }
        /// <summary>
        /// The Guid is the whole text of the element, written in its standard hyphenated form.
        /// </summary>
        [XmlText]
        public Guid Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    /// <summary>
    /// Lookup, Owner and Customer add no members. Only their class names differ, and that name is
    /// what xsi:type carries, so each must be used where its property type expects it.
    /// </summary>
    [Serializable, XmlType(Namespace = Ns.Core)]
    public class Lookup : CrmReference
    {
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class Owner : CrmReference
    {
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class Customer : CrmReference
    {
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class Key
    {
        private Guid valueField;

        /// <summary>
        /// The key's Guid is the whole text of the element, with no attributes.
        /// </summary>
        [XmlText]
        public Guid Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class Status
    {
        private int valueField;

        /// <summary>
        /// The status code is the element's text, read and written as an integer.
        /// </summary>
        [XmlText]
        public int Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class Picklist
    {
        private string nameField;
        private bool isNullField;
        private int valueField;

        /// <summary>
        /// The picklist element carries name as an attribute and the chosen option's integer as its
        /// text; IsNull is written only when true.
        /// </summary>
        [XmlAttribute]
        public string name { get { return this.nameField; } set { this.nameField = value; } }
        [XmlAttribute, DefaultValue(false)]
        public bool IsNull { get { return this.isNullField; } set { this.isNullField = value; } }
        [XmlText]
        public int Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class CrmBoolean
    {
        private bool isNullField;
        private bool valueField;

        /// <summary>
        /// Value is written as true or false text, and IsNull appears only when it is true.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool IsNull { get { return this.isNullField; } set { this.isNullField = value; } }
        [XmlText]
        public bool Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class CrmNumber
    {
        private int valueField;

        [XmlText]
        public int Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class CrmFloat
    {
        private double valueField;

        /// <summary>
        /// The number is written as double text, so it carries binary floating-point rounding,
        /// unlike CrmDecimal and CrmMoney.
        /// </summary>
        [XmlText]
        public double Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class CrmDecimal
    {
        private decimal valueField;

        [XmlText]
        public decimal Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class CrmMoney
    {
        /// <summary>
        /// The amount is held as decimal, so it is written without binary rounding.
        /// </summary>
        private decimal valueField;

        [XmlText]
        public decimal Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class CrmDateTime
    {
        private string valueField;

        /// <summary>
        /// The date is kept as text and passes through unparsed, so the caller supplies the format
        /// and a reply's value is returned as the server wrote it.
        /// </summary>
        [XmlText]
        public string Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Core)]
    public class EntityNameReference
    {
        private string valueField;

        /// <summary>
        /// The entity name is plain text, not the EntityName enum, so names outside that enum can
        /// be sent and received.
        /// </summary>
        [XmlText]
        public string Value { get { return this.valueField; } set { this.valueField = value; } }
    }

    #endregion
}
