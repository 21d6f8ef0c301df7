/*
 * Builds SOAP clients for two web services on top of SoapHttpClientProtocol. Each public method
 * names its operation in a SoapDocumentMethod attribute and hands its arguments, in order, to
 * Invoke. Invoke serializes them with XmlSerializer and returns the reply's values as an object
 * array whose first item is the result. CrmService sets neither Url nor credentials itself, so
 * whoever creates it must set them, as Crm does. MetadataService takes the user's default
 * credentials when constructed but leaves Url to its caller. Every attribute here takes its
 * namespaces from the Ns constants.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace GaldeNix.Tools.CrmProxy
{
    /// <summary>
    /// The XML namespaces of the CRM 3.0 web services and their types.
    /// </summary>
    internal static class Ns
    {
        /// <summary>
        /// Ws is the namespace of the operation wrappers and of the entity and property types; Core
        /// holds the value types such as Lookup and CrmNumber.
        /// </summary>
        public const string Ws = "http://schemas.microsoft.com/crm/2006/WebServices";
        public const string Core = "http://schemas.microsoft.com/crm/2006/CoreTypes";
        public const string Query = "http://schemas.microsoft.com/crm/2006/Query";
        /// <summary>
        /// Meta names the elements of metadata replies, as used by the return attributes of
        /// MetadataService.
        /// </summary>
        public const string Meta = "http://schemas.microsoft.com/crm/2006/Metadata";
    }

    /// <summary>
    /// SOAP client of /mscrmservices/2006/crmservice.asmx.
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "CrmServiceSoap", Namespace = Ns.Ws)]
    public class CrmService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Wrapped style puts the arguments inside one element named after the operation, in Ns.Ws,
        /// with Literal use. Parameter names such as Request therefore become element names, and
        /// renaming them changes the request.
        /// </summary>
        [SoapDocumentMethod(Ns.Ws + "/Execute", RequestNamespace = Ns.Ws, ResponseNamespace = Ns.Ws, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Response")]
        public Response Execute(Request Request)
        {
            // Index 0 of Invoke's result is the return value, read from the element named by the
            // return attribute and cast to Response.
            return (Response)this.Invoke("Execute", new object[] { Request })[0];
        }

        [SoapDocumentMethod(Ns.Ws + "/Fetch", RequestNamespace = Ns.Ws, ResponseNamespace = Ns.Ws, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("FetchResult")]
        public string Fetch(string fetchXml)
        {
            return (string)this.Invoke("Fetch", new object[] { fetchXml })[0];
        }

        [SoapDocumentMethod(Ns.Ws + "/Retrieve", RequestNamespace = Ns.Ws, ResponseNamespace = Ns.Ws, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("RetrieveResult")]
        public BusinessEntity Retrieve(string entityName, Guid id, ColumnSetBase columnSet)
        {
            // The columnSet argument is serialized with its runtime type, so any ColumnSetBase
            // subclass the serializer knows can be passed, as Crm does with AllColumns.
            return (BusinessEntity)this.Invoke("Retrieve", new object[] { entityName, id, columnSet })[0];
        }

        [SoapDocumentMethod(Ns.Ws + "/Update", RequestNamespace = Ns.Ws, ResponseNamespace = Ns.Ws, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Update(BusinessEntity entity)
        {
            // Update has no return value, so Invoke's result is dropped; a SOAP fault still
            // surfaces as an exception from Invoke.
            this.Invoke("Update", new object[] { entity });
        }
    }

    /// <summary>
    /// SOAP client of /mscrmservices/2006/metadataservice.asmx.
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "MetadataServiceSoap", Namespace = Ns.Ws)]
    public class MetadataService : SoapHttpClientProtocol
    {
        public MetadataService()
        {
            // Unlike CrmService, this client sets the current user's default credentials when it
            // is constructed.
            this.Credentials = CredentialCache.DefaultCredentials;
        }

        [SoapDocumentMethod(Ns.Ws + "/RetrieveMetadata", RequestNamespace = Ns.Ws, ResponseNamespace = Ns.Ws, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Metadata", Namespace = Ns.Meta)]
        public Metadata RetrieveMetadata(MetadataFlags flags)
        {
            return (Metadata)this.Invoke("RetrieveMetadata", new object[] { flags })[0];
        }

        [SoapDocumentMethod(Ns.Ws + "/RetrieveAttributeMetadata", RequestNamespace = Ns.Ws, ResponseNamespace = Ns.Ws, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("AttributeMetadata", Namespace = Ns.Meta)]
        public AttributeMetadata RetrieveAttributeMetadata(string entityName, string attributeName)
        {
            return (AttributeMetadata)this.Invoke("RetrieveAttributeMetadata", new object[] { entityName, attributeName })[0];
        }

        [SoapDocumentMethod(Ns.Ws + "/GetTimestamp", RequestNamespace = Ns.Ws, ResponseNamespace = Ns.Ws, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("GetTimestampResult")]
        public string GetTimestamp()
        {
            return (string)this.Invoke("GetTimestamp", new object[0])[0];
        }
    }
}
