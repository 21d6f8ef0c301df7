/*
 * Name/value pair carried by a license; ProductLicense serializes an array of these as Key
 * elements under Information, each with Name and Value attributes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldeNix.License.Core
{
    [Serializable]
    public class ProductLicenseInformation
    {
        private string _Name;
        private string _Value;

        public ProductLicenseInformation()
        {
        }

        [XmlAttribute]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        [XmlAttribute]
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
    }
}
