using System;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

namespace GaldeNix.License.Core
{
  /// <summary>
  /// Serialized with XmlSerializer, so the property names and XML attributes below fix the element
  /// names that a license file must use.
  /// </summary>
  [Serializable()]
  public class ProductLicense
  {
    private string _Name            = null;
    private string _Version         = null;
    private string _CompanyName     = null;
    private DateTime _ValidFrom     = new DateTime();
    private DateTime _ValidTo       = new DateTime();
    private MachineLicense _ServerLicenses = null;
    private MachineLicense _ClientLicenses = null;
    /// <summary>
    /// Stays null when the license XML has no Information element.
    /// </summary>
    private ProductLicenseInformation[] _Informations = null;

    public ProductLicense()
    {
    }

    /// <summary>
    /// Name of the product
    /// </summary>
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    /// <summary>
    /// Version number of the product
    /// </summary>
    public string Version
    {
      get { return _Version; }
      set { _Version = value; }
    }

    /// <summary>
    /// Information about server applications
    /// </summary>
    public MachineLicense ServerLicenses
    {
      get { return _ServerLicenses; }
      set { _ServerLicenses = value; }
    }

    /// <summary>
    /// Information about client application(s)
    /// </summary>
    public MachineLicense ClientLicenses
    {
      get { return _ClientLicenses; }
      set { _ClientLicenses = value; }
    }

    /// <summary>
    /// Name of the company/person to whom the license is valid
    /// </summary>
    public string CompanyName
    {
      get { return _CompanyName; }
      set { _CompanyName = value; }
    }

    /// <summary>
    /// License is valid from-date
    /// </summary>
    public DateTime ValidFrom
    {
      get { return _ValidFrom; }
      set { _ValidFrom = value; }

    }

    /// <summary>
    /// License is valid to-date
    /// </summary>
    public DateTime ValidTo
    {
      get { return _ValidTo; }
      set { _ValidTo = value; }
    }

    /// <summary>
    /// Serialized as an Information element holding one Key element per entry.
    /// </summary>
    [XmlArray("Information")]
    [XmlArrayItem("Key")]
    public ProductLicenseInformation[] Information
    {
      get { return _Informations; }
      set { _Informations = value; }
    }

    /// <summary>
    /// Returns the license as a xmlstring
    /// </summary>
    override public string ToString()
    {
      XmlSerializer xs = new XmlSerializer(this.GetType());

      System.IO.MemoryStream MS = new System.IO.MemoryStream();
      XmlTextWriter textWriter = new XmlTextWriter(MS, System.Text.Encoding.UTF8);
      xs.Serialize(textWriter, this);
      // Fails with an exception if the serialized output is shorter than 41 bytes.
      return System.Text.Encoding.UTF8.GetString(MS.ToArray(), 41, (int)MS.Length - 41);
    }
  }
}
