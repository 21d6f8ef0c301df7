/*
 * Defines the message classes that XmlSerializer turns into and out of the XML of CRM service
 * calls. Each of the seven request types has a matching response type, and both sides derive from
 * an empty abstract base. The bases list their subclasses with XmlInclude, so a value declared as
 * Request, Response, TargetRetrieve, TargetCreate or TargetUpdate can be written and read as its
 * concrete subtype. The classes hold data only. CrmStore.Execute tests the runtime type of the
 * Request it receives to choose the work, and returns the matching Response subtype.
 */
using System;
using System.Xml.Serialization;

namespace GaldeNix.Tools.CrmProxy
{
    #region Requests and responses

    /// <summary>
    /// XmlSerializer handles only the derived types it is told about. A new Request subclass must
    /// be added to this list, or serializing it through a Request-typed member throws
    /// InvalidOperationException saying the type was not expected.
    /// </summary>
    [XmlInclude(typeof(WhoAmIRequest))]
    [XmlInclude(typeof(RetrieveRequest))]
    [XmlInclude(typeof(RetrieveMultipleRequest))]
    [XmlInclude(typeof(CreateRequest))]
    [XmlInclude(typeof(UpdateRequest))]
    [XmlInclude(typeof(SetStateDynamicEntityRequest))]
    [XmlInclude(typeof(AddMemberListRequest))]
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public abstract class Request
    {
    }

    /// <summary>
    /// This is the same list for the answers, and it must stay in step with the requests above, one
    /// response per request.
    /// </summary>
    [XmlInclude(typeof(WhoAmIResponse))]
    [XmlInclude(typeof(RetrieveResponse))]
    [XmlInclude(typeof(RetrieveMultipleResponse))]
    [XmlInclude(typeof(CreateResponse))]
    [XmlInclude(typeof(UpdateResponse))]
    [XmlInclude(typeof(SetStateDynamicEntityResponse))]
    [XmlInclude(typeof(AddMemberListResponse))]
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public abstract class Response
    {
    }

    /// <summary>
    /// Carries no data; the answer is a WhoAmIResponse describing the calling user.
    /// </summary>
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class WhoAmIRequest : Request
    {
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class WhoAmIResponse : Response
    {
        private Guid userIdField;
        private Guid businessUnitIdField;

        /// <summary>
        /// When a Guid element is missing from the XML, the field stays at Guid.Empty, because
        /// XmlSerializer sets only the members it finds.
        /// </summary>
        public Guid UserId { get { return this.userIdField; } set { this.userIdField = value; } }
        public Guid BusinessUnitId { get { return this.businessUnitIdField; } set { this.businessUnitIdField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class RetrieveRequest : Request
    {
        private TargetRetrieve targetField;
        private ColumnSetBase columnSetField;
        /// <summary>
        /// A bool is always written, false included, because XmlSerializer has no null for it and
        /// no matching Specified member is declared.
        /// </summary>
        private bool returnDynamicEntitiesField;

        /// <summary>
        /// Declared as the abstract TargetRetrieve, so the element carries an xsi:type of
        /// TargetRetrieveDynamic or TargetRetrieveBusinessUnit, and CrmStore.Execute branches on
        /// that type.
        /// </summary>
        public TargetRetrieve Target { get { return this.targetField; } set { this.targetField = value; } }
        /// <summary>
        /// Holds AllColumns or a named ColumnSet. CrmStore applies it only for a dynamic target.
        /// </summary>
        public ColumnSetBase ColumnSet { get { return this.columnSetField; } set { this.columnSetField = value; } }
        public bool ReturnDynamicEntities { get { return this.returnDynamicEntitiesField; } set { this.returnDynamicEntitiesField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class RetrieveResponse : Response
    {
        private BusinessEntity businessEntityField;

        public BusinessEntity BusinessEntity { get { return this.businessEntityField; } set { this.businessEntityField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class RetrieveMultipleRequest : Request
    {
        private QueryBase queryField;
        private bool returnDynamicEntitiesField;

        /// <summary>
        /// Only QueryExpression is registered under QueryBase, and CrmStore casts the query to that
        /// type.
        /// </summary>
        public QueryBase Query { get { return this.queryField; } set { this.queryField = value; } }
        public bool ReturnDynamicEntities { get { return this.returnDynamicEntitiesField; } set { this.returnDynamicEntitiesField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class RetrieveMultipleResponse : Response
    {
        private BusinessEntityCollection businessEntityCollectionField;

        /// <summary>
        /// Holds the matched records; from CrmStore each one is a DynamicEntity cut down to the
        /// requested columns.
        /// </summary>
        public BusinessEntityCollection BusinessEntityCollection { get { return this.businessEntityCollectionField; } set { this.businessEntityCollectionField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class CreateRequest : Request
    {
        private TargetCreate targetField;

        public TargetCreate Target { get { return this.targetField; } set { this.targetField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class CreateResponse : Response
    {
        private Guid idField;

        /// <summary>
        /// XmlSerializer takes element names from member names, so the lower-case property name is
        /// also the XML element name. Renaming it to Id would change the element that is written
        /// and read.
        /// </summary>
        public Guid id { get { return this.idField; } set { this.idField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class UpdateRequest : Request
    {
        private TargetUpdate targetField;

        public TargetUpdate Target { get { return this.targetField; } set { this.targetField = value; } }
    }

    /// <summary>
    /// Carries nothing, because a failed update is reported as a fault rather than through this
    /// type.
    /// </summary>
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class UpdateResponse : Response
    {
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class SetStateDynamicEntityRequest : Request
    {
        private Moniker entityField;
        private string stateField;
        private int statusField;

        /// <summary>
        /// Names the record by entity name and id, and CrmStore's Find checks both.
        /// </summary>
        public Moniker Entity { get { return this.entityField; } set { this.entityField = value; } }
        /// <summary>
        /// The state is sent as text, which CrmStore matches against StateOption.Description. The
        /// status is the numeric option value, and CrmStore checks that it belongs to that state.
        /// </summary>
        public string State { get { return this.stateField; } set { this.stateField = value; } }
        public int Status { get { return this.statusField; } set { this.statusField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class SetStateDynamicEntityResponse : Response
    {
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class AddMemberListRequest : Request
    {
        private Guid listIdField;
        private Guid entityIdField;

        /// <summary>
        /// ListId must name a list record, and EntityId can name any existing record. CrmStore
        /// turns the pair into a new listmember record.
        /// </summary>
        public Guid ListId { get { return this.listIdField; } set { this.listIdField = value; } }
        public Guid EntityId { get { return this.entityIdField; } set { this.entityIdField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class AddMemberListResponse : Response
    {
        private Guid idField;

        /// <summary>
        /// This is the id of the new listmember record, not of the list or of the member.
        /// </summary>
        public Guid Id { get { return this.idField; } set { this.idField = value; } }
    }

    #endregion

    #region Targets

    /// <summary>
    /// These are the two ways a Retrieve can name its record. The business-unit form needs no
    /// entity name because its type fixes the entity.
    /// </summary>
    [XmlInclude(typeof(TargetRetrieveDynamic))]
    [XmlInclude(typeof(TargetRetrieveBusinessUnit))]
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public abstract class TargetRetrieve
    {
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class TargetRetrieveDynamic : TargetRetrieve
    {
        private string entityNameField;
        private Guid entityIdField;

        public string EntityName { get { return this.entityNameField; } set { this.entityNameField = value; } }
        public Guid EntityId { get { return this.entityIdField; } set { this.entityIdField = value; } }
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class TargetRetrieveBusinessUnit : TargetRetrieve
    {
        private Guid entityIdField;

        public Guid EntityId { get { return this.entityIdField; } set { this.entityIdField = value; } }
    }

    /// <summary>
    /// Only the dynamic form is registered, so a serialized Create carries a DynamicEntity.
    /// </summary>
    [XmlInclude(typeof(TargetCreateDynamic))]
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public abstract class TargetCreate
    {
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class TargetCreateDynamic : TargetCreate
    {
        private DynamicEntity entityField;

        /// <summary>
        /// Holds the entity name and the properties to store. CrmStore gives the new record a fresh
        /// id and returns it in CreateResponse.
        /// </summary>
        public DynamicEntity Entity { get { return this.entityField; } set { this.entityField = value; } }
    }

    [XmlInclude(typeof(TargetUpdateDynamic))]
    [Serializable, XmlType(Namespace = Ns.Ws)]
    public abstract class TargetUpdate
    {
    }

    [Serializable, XmlType(Namespace = Ns.Ws)]
    public class TargetUpdateDynamic : TargetUpdate
    {
        private DynamicEntity entityField;

        /// <summary>
        /// Must include the entity's primary key as a KeyProperty. CrmStore finds the record by
        /// that key and replaces each other property sent, leaving properties that are not sent
        /// unchanged.
        /// </summary>
        public DynamicEntity Entity { get { return this.entityField; } set { this.entityField = value; } }
    }

    #endregion
}
