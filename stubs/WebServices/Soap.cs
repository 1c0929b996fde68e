using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace StandIn
{
    /// <summary>
    /// A SOAP 1.1 document/literal call: the method, its parameters by name, and the reply.
    /// </summary>
    public class SoapCall
    {
        private readonly Dictionary<string, XmlElement> parameters = new Dictionary<string, XmlElement>();

        public SoapCall(string body)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(body);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            XmlElement method = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            Method = method.LocalName;
            Namespace = method.NamespaceURI;
            foreach (XmlNode child in method.ChildNodes)
            {
                if (child is XmlElement)
                {
                    parameters[child.LocalName] = (XmlElement)child;
                }
            }
        }

        public string Method { get; private set; }
        public string Namespace { get; private set; }

        public string Text(string name)
        {
            XmlElement e;
            return parameters.TryGetValue(name, out e) ? e.InnerText : string.Empty;
        }

        public int Int(string name)
        {
            return int.Parse(Text(name), CultureInfo.InvariantCulture);
        }

        public DataSet DataSet(string name)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DataSet), new XmlRootAttribute(name) { Namespace = Namespace });
            return (DataSet)serializer.Deserialize(new XmlNodeReader(parameters[name]));
        }

        /// <summary>
        /// The reply envelope carrying the result (nothing for a void method).
        /// </summary>
        public string Reply(object result)
        {
            StringBuilder text = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(new StringWriter(text), new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement(Method + "Response", Namespace);
                if (result is DataSet)
                {
                    new XmlSerializer(typeof(DataSet), new XmlRootAttribute(Method + "Result") { Namespace = Namespace }).Serialize(w, result);
                }
                else if (result != null)
                {
                    w.WriteElementString(Method + "Result", Namespace, result is bool ? ((bool)result ? "true" : "false") : Convert.ToString(result, CultureInfo.InvariantCulture));
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return text.ToString();
        }

        public static string Fault(string message)
        {
            return "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                + System.Security.SecurityElement.Escape(message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
        }
    }
}
