/*
 * Models a query as XmlSerializer writes it. QueryBase gives the entity name and which columns to
 * return, and QueryExpression adds a filter and paging. A FilterExpression joins its conditions
 * with And or Or. Each ConditionExpression compares one attribute with values under Equal or
 * NotEqual, and CrmStore evaluates these in memory for RetrieveMultiple.
 */
using System;
using System.Xml.Serialization;

namespace GaldeNix.Tools.CrmProxy
{
    [XmlInclude(typeof(QueryExpression))]
    [Serializable, XmlType(Namespace = Ns.Query)]
    public abstract class QueryBase
    {
        private string entityNameField;
        private ColumnSetBase columnSetField;

        public string EntityName { get { return this.entityNameField; } set { this.entityNameField = value; } }
        /// <summary>
        /// Holds either AllColumns, meaning every attribute, or a ColumnSet that names them.
        /// </summary>
        public ColumnSetBase ColumnSet { get { return this.columnSetField; } set { this.columnSetField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Query)]
    public class QueryExpression : QueryBase
    {
        private FilterExpression criteriaField;
        private PagingInfo pageInfoField;

        public FilterExpression Criteria { get { return this.criteriaField; } set { this.criteriaField = value; } }
        public PagingInfo PageInfo { get { return this.pageInfoField; } set { this.pageInfoField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Query)]
    public class PagingInfo
    {
    }

    [XmlInclude(typeof(AllColumns))]
    [XmlInclude(typeof(ColumnSet))]
    [Serializable, XmlType(Namespace = Ns.Query)]
    public abstract class ColumnSetBase
    {
    }

    /// <summary>
    /// Has no members; its type alone asks for every column.
    /// </summary>
    [Serializable, XmlType(Namespace = Ns.Query)]
    public class AllColumns : ColumnSetBase
    {
    }

    [Serializable, XmlType(Namespace = Ns.Query)]
    public class ColumnSet : ColumnSetBase
    {
        private string[] attributesField;

        /// <summary>
        /// A null array is left out of the XML. CrmStore treats null like an empty list, so a
        /// RetrieveMultiple then returns only the primary key.
        /// </summary>
        [XmlArrayItem("Attribute", IsNullable = false)]
        public string[] Attributes { get { return this.attributesField; } set { this.attributesField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Query)]
    public class FilterExpression
    {
        private LogicalOperator filterOperatorField;
        private ConditionExpression[] conditionsField;

        /// <summary>
        /// When never set, this defaults to And, the enum's first member.
        /// </summary>
        public LogicalOperator FilterOperator { get { return this.filterOperatorField; } set { this.filterOperatorField = value; } }
        [XmlArrayItem("Condition", IsNullable = false)]
        public ConditionExpression[] Conditions { get { return this.conditionsField; } set { this.conditionsField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Query)]
    public class ConditionExpression
    {
        private string attributeNameField;
        private ConditionOperator operatorField;
        private object[] valuesField;

        public string AttributeName { get { return this.attributeNameField; } set { this.attributeNameField = value; } }
        public ConditionOperator Operator { get { return this.operatorField; } set { this.operatorField = value; } }
        /// <summary>
        /// The values are typed as object, so each one carries its runtime type in the XML.
        /// CrmStore compares only the first value.
        /// </summary>
        [XmlArrayItem("Value", IsNullable = false)]
        public object[] Values { get { return this.valuesField; } set { this.valuesField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Query)]
    public enum LogicalOperator
    {
        And,
        Or,
    }

    [Serializable, XmlType(Namespace = Ns.Query)]
    public enum ConditionOperator
    {
        Equal,
        NotEqual,
    }
}
