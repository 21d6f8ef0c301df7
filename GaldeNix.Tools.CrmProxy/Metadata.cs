/*
 * Describes the CRM schema as XmlSerializer reads it from the metadata file: a Metadata root holds
 * the entities, and attribute metadata subclasses add value ranges, a maximum length or option
 * lists according to the attribute kind. Enums name the attribute kinds and requirement levels,
 * and three Flags enums combine bits. State and status options point at each other by option
 * value: a StateOption names its default status, and a StatusOption names the state it belongs to.
 * CrmStore uses both links when it creates records or changes their state.
 */
using System;
using System.Xml.Serialization;

namespace GaldeNix.Tools.CrmProxy
{
    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class Metadata
    {
        private EntityMetadata[] entitiesField;

        /// <summary>
        /// Each entry is written as an Entity element inside Entities. IsNullable = false makes the
        /// serializer skip null entries rather than write them with xsi:nil.
        /// </summary>
        [XmlArrayItem("Entity", IsNullable = false)]
        public EntityMetadata[] Entities { get { return this.entitiesField; } set { this.entitiesField = value; } }
    }

    /// <summary>
    /// The bits combine: EntitiesOnly | IncludeAttributes is 3, and All is 15, the sum 1 + 2 + 4 +
    /// 8 of the other four flags.
    /// </summary>
    [Flags]
    [Serializable, XmlType(Namespace = Ns.Meta)]
    public enum MetadataFlags
    {
        EntitiesOnly = 1,
        IncludeAttributes = 2,
        IncludePrivileges = 4,
        IncludeRelationships = 8,
        All = 15,
    }

    /// <summary>
    /// The numeric values follow declaration order from 0. XmlSerializer writes and reads enum
    /// names, though, so the file uses names such as Picklist, and inserting a member here shifts
    /// only the numbers.
    /// </summary>
    [Serializable, XmlType(Namespace = Ns.Meta)]
    public enum AttributeType
    {
        Boolean,
        Customer,
        DateTime,
        Decimal,
        Float,
        UniqueIdentifier,
        Integer,
        Lookup,
        Memo,
        Money,
        Owner,
        PartyList,
        Picklist,
        PrimaryKey,
        State,
        Status,
        String,
    }

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public enum AttributeRequiredLevel
    {
        None,
        SystemRequired,
        Required,
        Recommended,
        ReadOnly,
    }

    /// <summary>
    /// XmlSerializer writes a combined value as its flag names separated by spaces, so 9 is written
    /// as PrimaryName ValidForForm.
    /// </summary>
    [Flags]
    [Serializable, XmlType(Namespace = Ns.Meta)]
    public enum DisplayMasks
    {
        None = 0,
        PrimaryName = 1,
        ObjectTypeCode = 2,
        ValidForAdvancedFind = 4,
        ValidForForm = 8,
        ValidForGrid = 16,
    }

    [Flags]
    [Serializable, XmlType(Namespace = Ns.Meta)]
    public enum OwnershipTypes
    {
        /// <summary>
        /// None is 0 and stands only for no bits set; UserOwned | TeamOwned is 3.
        /// </summary>
        None = 0,
        UserOwned = 1,
        TeamOwned = 2,
        BusinessOwned = 4,
        OrganizationOwned = 8,
    }

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class SecurityPrivilege
    {
        private Guid privilegeIdField;
        private string nameField;

        public Guid PrivilegeId { get { return this.privilegeIdField; } set { this.privilegeIdField = value; } }
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }

    #region Options

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class Option
    {
        /// <summary>
        /// This is the stored integer of the option, and states and statuses refer to one another
        /// by this number.
        /// </summary>
        private int optionValueField;
        private string descriptionField;

        public int OptionValue { get { return this.optionValueField; } set { this.optionValueField = value; } }
        /// <summary>
        /// This is the option's text. For a state it is also the text that
        /// SetStateDynamicEntityRequest.State must match in CrmStore.
        /// </summary>
        public string Description { get { return this.descriptionField; } set { this.descriptionField = value; } }
    }

    /// <summary>
    /// A state, with the status a record gets when set to it without one.
    /// </summary>
    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class StateOption : Option
    {
        /// <summary>
        /// Holds the OptionValue of one StatusOption of this state. CrmStore gives new records the
        /// default status of the first state.
        /// </summary>
        private int defaultStatusField;

        public int DefaultStatus { get { return this.defaultStatusField; } set { this.defaultStatusField = value; } }
    }

    /// <summary>
    /// A status, with the value of the state it belongs to.
    /// </summary>
    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class StatusOption : Option
    {
        /// <summary>
        /// For example, a state with OptionValue 0 and DefaultStatus 1 accepts status 1 only if
        /// that StatusOption has State 0. CrmStore faults on a status whose State differs.
        /// </summary>
        private int stateField;

        public int State { get { return this.stateField; } set { this.stateField = value; } }
    }

    #endregion

    #region Attribute metadata

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class IntegerAttributeMetadata : AttributeMetadata
    {
        private int minValueField;
        private int maxValueField;

        public int MinValue { get { return this.minValueField; } set { this.minValueField = value; } }
        public int MaxValue { get { return this.maxValueField; } set { this.maxValueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class FloatAttributeMetadata : AttributeMetadata
    {
        private double minValueField;
        private double maxValueField;

        public double MinValue { get { return this.minValueField; } set { this.minValueField = value; } }
        public double MaxValue { get { return this.maxValueField; } set { this.maxValueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class DecimalAttributeMetadata : AttributeMetadata
    {
        /// <summary>
        /// These bounds use decimal, unlike the double bounds of the Float and Money metadata, so
        /// the file's values are read without binary rounding.
        /// </summary>
        private decimal minValueField;
        private decimal maxValueField;

        public decimal MinValue { get { return this.minValueField; } set { this.minValueField = value; } }
        public decimal MaxValue { get { return this.maxValueField; } set { this.maxValueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class MoneyAttributeMetadata : AttributeMetadata
    {
        private double minValueField;
        private double maxValueField;

        public double MinValue { get { return this.minValueField; } set { this.minValueField = value; } }
        public double MaxValue { get { return this.maxValueField; } set { this.maxValueField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class StringAttributeMetadata : AttributeMetadata
    {
        private int maxLengthField;

        public int MaxLength { get { return this.maxLengthField; } set { this.maxLengthField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class PicklistAttributeMetadata : AttributeMetadata
    {
        private Option[] optionsField;

        /// <summary>
        /// Each option is an Option element. The state and status classes below use the same
        /// element name, but their typed arrays make the serializer read the element as a
        /// StateOption or StatusOption according to the property that holds it.
        /// </summary>
        [XmlArrayItem("Option", IsNullable = false)]
        public Option[] Options { get { return this.optionsField; } set { this.optionsField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class StateAttributeMetadata : AttributeMetadata
    {
        private StateOption[] optionsField;

        /// <summary>
        /// Order matters here, because CrmStore takes Options[0] as the state of every new record.
        /// </summary>
        [XmlArrayItem("Option", IsNullable = false)]
        public StateOption[] Options { get { return this.optionsField; } set { this.optionsField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Meta)]
    public class StatusAttributeMetadata : AttributeMetadata
    {
        private StatusOption[] optionsField;

        [XmlArrayItem("Option", IsNullable = false)]
        public StatusOption[] Options { get { return this.optionsField; } set { this.optionsField = value; } }
    }

    #endregion
}
