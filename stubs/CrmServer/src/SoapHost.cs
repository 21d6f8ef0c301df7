// Stand-in for a CRM 3.0 server: the SOAP 1.1 document/literal layer of crmservice.asmx and
// metadataservice.asmx. Bodies are read and written by XmlSerializer with the members of the
// CrmProxy client methods themselves, so both sides agree on every shape.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using GaldeNix.Tools.CrmProxy;

namespace GaldeNix.Stubs.CrmServer
{
    /// <summary>
    /// A problem the server reports as a SOAP fault whose detail names it.
    /// </summary>
    internal class CrmFault : Exception
    {
        public CrmFault(string Message, params object[] Args) : base(string.Format(Message, Args)) { }
    }

    internal class SoapHost
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private CrmStore _Store;
        private Dictionary<MethodInfo, XmlSerializer[]> _Serializers = new Dictionary<MethodInfo, XmlSerializer[]>();

        public SoapHost(CrmStore Store)
        {
            _Store = Store;
        }

        public void Serve(HttpListenerContext Context)
        {
            string path = Context.Request.Url.AbsolutePath.ToLowerInvariant();
            Type client = path == "/mscrmservices/2006/crmservice.asmx" ? typeof(CrmService)
                : path == "/mscrmservices/2006/metadataservice.asmx" ? typeof(MetadataService) : null;
            string line = Context.Request.HttpMethod + " " + Context.Request.Url.AbsolutePath;
            MemoryStream body = new MemoryStream();
            int status = 200;
            try
            {
                if (client == null || Context.Request.HttpMethod != "POST")
                    status = 404;
                else
                {
                    // Read straight from the stream, so the envelope's namespace prefixes stay in scope.
                    XmlReader call = XmlReader.Create(Context.Request.InputStream);
                    call.ReadToFollowing("Body", SoapNs);
                    call.Read();
                    call.MoveToContent();
                    line += " " + call.LocalName;
                    MethodInfo method = client.GetMethod(call.LocalName);
                    if (method == null || method.DeclaringType != client)
                        throw new CrmFault("Unknown method {0}", call.LocalName);
                    XmlSerializer[] s = Serializers(method);
                    object[] args = (object[])s[0].Deserialize(call);
                    if (args.Length == 1 && args[0] is Request)
                        line += " " + args[0].GetType().Name;
                    object result = Invoke(method, args);
                    Envelope(body, w => s[1].Serialize(w, method.ReturnType == typeof(void) ? new object[0] : new object[] { result }));
                }
            }
            catch (Exception ex)
            {
                string message = ex is CrmFault ? ex.Message : ex.GetBaseException().Message;
                line += " fault: " + message;
                status = 500;
                body.SetLength(0);
                Envelope(body, w =>
                {
                    w.WriteStartElement("soap", "Fault", SoapNs);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", message);
                    w.WriteStartElement("detail");
                    w.WriteStartElement("error");
                    w.WriteElementString("description", message);
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                });
            }
            Console.WriteLine("{0} -> {1}", line, status);
            Context.Response.StatusCode = status;
            Context.Response.ContentType = "text/xml; charset=utf-8";
            Context.Response.ContentLength64 = body.Length;
            Context.Response.OutputStream.Write(body.GetBuffer(), 0, (int)body.Length);
            Context.Response.Close();
        }

        /// <summary>
        /// Calls the store's method of the same name and parameters, passing on its own faults.
        /// </summary>
        private object Invoke(MethodInfo Method, object[] Args)
        {
            try
            {
                return _Store.GetType().GetMethod(Method.Name, Method.GetParameters().Select(p => p.ParameterType).ToArray()).Invoke(_Store, Args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// The request and response serializers of a client method, built as the client builds
        /// them: wrapped in the method's element and its Response element, the members named by
        /// the parameters and by the return value's XmlElement (or method name + "Result").
        /// </summary>
        private XmlSerializer[] Serializers(MethodInfo Method)
        {
            if (!_Serializers.ContainsKey(Method))
            {
                SoapDocumentMethodAttribute soap = (SoapDocumentMethodAttribute)Method.GetCustomAttributes(typeof(SoapDocumentMethodAttribute), false)[0];
                XmlReflectionMember[] ins = Method.GetParameters().Select(p => new XmlReflectionMember
                    { MemberName = p.Name, MemberType = p.ParameterType, XmlAttributes = new XmlAttributes(p) }).ToArray();
                XmlReflectionMember[] outs = Method.ReturnType == typeof(void) ? new XmlReflectionMember[0] : new XmlReflectionMember[] { new XmlReflectionMember
                    { MemberName = Method.Name + "Result", MemberType = Method.ReturnType, XmlAttributes = new XmlAttributes(Method.ReturnTypeCustomAttributes) } };
                // Built one at a time: Mono's FromMappings fails on two mappings of the same member type.
                XmlReflectionImporter importer = new XmlReflectionImporter();
                _Serializers[Method] = new XmlSerializer[] {
                    XmlSerializer.FromMappings(new XmlMapping[] { importer.ImportMembersMapping(Method.Name, soap.RequestNamespace, ins, true) })[0],
                    XmlSerializer.FromMappings(new XmlMapping[] { importer.ImportMembersMapping(Method.Name + "Response", soap.ResponseNamespace, outs, true) })[0] };
            }
            return _Serializers[Method];
        }

        private static void Envelope(Stream Output, Action<XmlWriter> Body)
        {
            using (XmlWriter w = XmlWriter.Create(Output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteAttributeString("xmlns", "xsi", null, XmlSchema.InstanceNamespace);
                w.WriteAttributeString("xmlns", "xsd", null, XmlSchema.Namespace);
                w.WriteStartElement("soap", "Body", SoapNs);
                Body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }
    }
}
