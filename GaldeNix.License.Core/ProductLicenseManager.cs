/*
 * Loads a license XML document from a file or URL and verifies it. The embedded XML signature must
 * check against a built-in RSA public key and must cover the ProductLicense element. The validity
 * dates must bracket the current time, and the key carried in the document must equal the built-in
 * one. VerifySignature must run before VerifyLicense, because it fills the received modulus and
 * exponent that VerifyLicense compares; otherwise both are null and the check fails with 121. Each
 * failure goes through ReportError, which writes an event log entry, stores the message and
 * returns false, so callers return its result directly.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Serialization;


namespace GaldeNix.License.Core
{
  /// <summary>
  /// This class is used to verify the authenticity of a product licence file
  /// </summary>
  public class ProductLicenseManager
  {
    private XmlDocument XDoc = null;
    private ProductLicense _License = null;
    private string _ProductName = null;
    private string _LastError = null;

    /// <summary>
    /// Built-in RSA public key modulus in base64; used both to check the signature and to compare
    /// with the key carried in the document.
    /// </summary>
    private readonly string _Modus = "tguavF4lt5vWOwAhrJmAZI1bqW6BF7Fu0qqn6f4Mi8R78wpxCHtLRHH7VMDEMXNQT47/sukibnNpYBsNlHW1x1q5ZPX1xqR/8iLXeGh8HQrlXViN4n96AunZONymrDimstPiVBtJD9bKSCMaC1Pd2haIlAtolLZYfdPp755UHyU=";
    /// <summary>
    /// Filled by VerifySignature from the document's first Modulus element; null until then.
    /// </summary>
    private string _RecivedModus = null;
    private readonly string _Exponent = "AQAB";
    private string _RecivedExponent = null;

    #region "Constructors"

    public ProductLicenseManager(string LicenseLocation)
    {
      Uri FileUri = null;

      XDoc = new XmlDocument();
      // Signature digests cover the exact text, so whitespace must survive loading or
      // CheckSignature fails.
      XDoc.PreserveWhitespace = true;
      // With no resolver, loading does not fetch external DTDs or entities.
      XDoc.XmlResolver = null;

      // Only absolute URIs are accepted: "C:\lic.xml" becomes a file URI, while a relative
      // "lic.xml" fails with 467.
      if (Uri.TryCreate(LicenseLocation, UriKind.Absolute, out FileUri))
      {
        if (FileUri.IsFile)
        {

          try
          {
            // Opens the original string, not the parsed URI.
            TextReader TR = File.OpenText(LicenseLocation);
            XDoc.LoadXml(TR.ReadToEnd());
          }
          catch (Exception ex)
          {
            // Load errors are reported, not thrown, leaving XDoc empty.
            ReportError(402, ex.Message, EventLogEntryType.Error);
          }
        }
        else
        {
          try {
            // Non-file URIs such as http are fetched with the process's default credentials and a
            // 30-second timeout.
            WebRequest req = WebRequest.Create(FileUri);
            req.Credentials = CredentialCache.DefaultCredentials;
            req.Timeout = 30000;
            WebResponse response = req.GetResponse();
            XDoc.Load(response.GetResponseStream());
          }
          catch(Exception ex) {
            ReportError(401, ex.Message, EventLogEntryType.Error);
          }
        }
      }
      else
      {
        ReportError(467, "Invalid path", EventLogEntryType.Error);
      }

      // Clears the cache so GetProductLicense parses from the newly loaded document.
      _License = null;
    }

    #endregion

    #region "Public Functions"
    /// <summary>
    /// This function verifies all that can be verified in one go
    /// </summary>
    public bool VerifyAllAtOnce()
    {
      // Short-circuit order matters: VerifySignature stores the received key fields that
      // VerifyLicense compares.
      return (VerifySignature() && VerifyLicense() && VerifyLicenseAgainstAssembly());
    }

    /// <summary>
    /// This function is used to verify that the license signature is valid
    /// </summary>
    /// <returns>true if the signature is valid otherwise false</returns>
    public bool VerifySignature()
    {
      SignedXml SM = new SignedXml();

      // First Signature element anywhere in the document; if none exists, LoadXml throws instead
      // of returning false.
      XmlNode ND = XDoc.GetElementsByTagName("Signature")[0];
      SM.LoadXml((XmlElement)ND);

      _RecivedModus = XDoc.GetElementsByTagName("Modulus")[0].InnerText;
      _RecivedExponent = XDoc.GetElementsByTagName("Exponent")[0].InnerText;

      using (RSACryptoServiceProvider Key = new RSACryptoServiceProvider())
      {
        // The key is built from the constants, not from the received values, so a document signed
        // with any other key fails here.
        Key.FromXmlString("<RSAKeyValue><Modulus>" + _Modus + "</Modulus><Exponent>" + _Exponent + "</Exponent></RSAKeyValue>");
        if (!SM.CheckSignature(Key))
          return false;
      }

      // CheckSignature only proves the references it lists are intact; this confirms one of them
      // covers the ProductLicense element.
      return IsLicenseSigned(SM, ND, XDoc.GetElementsByTagName("ProductLicense")[0]);

    }

    /// <summary>
    /// This function is used to verify if the actual assembly's version
    /// number matches the version number in the license file.
    /// The Assembly's AssemblyInfo.cs file determines the version numbers
    /// </summary>
    public bool VerifyLicenseAgainstAssembly()
    {
      Assembly A = Assembly.GetEntryAssembly();
      Version V = A.GetName().Version;
      // Indexing [0] throws if the entry assembly has no company attribute.
      string Author = ((AssemblyCompanyAttribute)A.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0]).Company;

      ProductLicense PL = GetProductLicense();

      #region "Verification"

      if (!PL.Name.Equals(GetProductName()))
        return ReportError(101, "The ProductName does not match the License", System.Diagnostics.EventLogEntryType.FailureAudit);

      if (!Author.Equals("GaldeNix ApS"))
        return ReportError(102, "The Assembly does not belong to GaldeNix", System.Diagnostics.EventLogEntryType.FailureAudit);

      // Expects four dot-separated parts, each a number or "*"; "2.*.*.*" matches any version with
      // major 2. The third part is compared with Revision and the fourth with Build, and fewer
      // than four parts throws.
      string[] VersionNumbers = PL.Version.Split('.');

      if (!VersionNumbers[0].Equals("*") && !VersionNumbers[0].Equals(V.Major.ToString()))
        return ReportError(111, "Major version number not correct", System.Diagnostics.EventLogEntryType.FailureAudit);
      if (!VersionNumbers[1].Equals("*") && !VersionNumbers[1].Equals(V.Minor.ToString()))
        return ReportError(112, "Minor version number not correct", System.Diagnostics.EventLogEntryType.FailureAudit);
      if (!VersionNumbers[2].Equals("*") && !VersionNumbers[2].Equals(V.Revision.ToString()))
        return ReportError(113, "Revision version number not correct", System.Diagnostics.EventLogEntryType.FailureAudit);
      if (!VersionNumbers[3].Equals("*") && !VersionNumbers[3].Equals(V.Build.ToString()))
        return ReportError(114, "Build version number not correct", System.Diagnostics.EventLogEntryType.FailureAudit);

      #endregion

      return true;
    }

    /// <summary>
    /// Verifies that the license is valid today
    /// </summary>
    public bool VerifyLicense()
    {
      ProductLicense PL = GetProductLicense();

      // Both bounds are exclusive and compared with local time, so a license is invalid at exactly
      // ValidFrom or ValidTo.
      if (!(DateTime.Compare(PL.ValidFrom, DateTime.Now) < 0 && DateTime.Compare(DateTime.Now, PL.ValidTo) < 0))
        return ReportError(103, "License out of date", System.Diagnostics.EventLogEntryType.FailureAudit);

      if (_RecivedModus == null || !_RecivedModus.Equals(_Modus))
        return ReportError(121, "RSA Modus has an invalid value", System.Diagnostics.EventLogEntryType.FailureAudit);

      // Shares code 121 with the modulus check; only the message tells them apart.
      if (_RecivedExponent == null || !_RecivedExponent.Equals(_Exponent))
        return ReportError(121, "RSA Exponent has an invalid value", System.Diagnostics.EventLogEntryType.FailureAudit);

      return true;
    }

    /// <summary>
    /// Handles the entering of the error message in the eventlog, and sets
    /// the _LastError.
    /// </summary>
    /// <returns>false</returns>
    public bool ReportError(int ErrorCode, string Error, EventLogEntryType Type)
    {
      // The event source is registered under the Application log on first use.
      if (!EventLog.SourceExists("GaldeNix License"))
        EventLog.CreateEventSource("GaldeNix License", "Application");

      EventLog EL = new EventLog();
      EL.Source = "GaldeNix License";
      // ErrorCode becomes the event ID; the entry is prefixed with the product name.
      EL.WriteEntry(GetProductName() + ": " + Error, Type, ErrorCode);

      // For example, code 103 is stored as "[103] License out of date".
      _LastError = string.Format("[{0}] {1}", ErrorCode, Error);
      return false;
    }

    /// <summary>
    /// This function takes the xml contained in the ProductLicense node and passes
    /// it to the ProductLicense xmlserializer. The ProductLicense node is the node of
    /// interest once the ProductLicense file has been successfully verified
    /// </summary>
    public ProductLicense GetProductLicense()
    {
      if (_License == null)
      {
        XmlNode ND = XDoc.GetElementsByTagName("ProductLicense")[0];
        XmlSerializer xs = new XmlSerializer(typeof(ProductLicense));
        // Reparses the element's outer XML; its root name ProductLicense matches the serializer's
        // default root for the class.
        _License = (ProductLicense)xs.Deserialize(new StringReader(ND.OuterXml));
      }

      return _License;
    }

    #endregion

    #region "Private Functions"

    /// <summary>
    /// For each same-document reference such as "#lic", finds a direct Object child of the
    /// Signature with Id "lic" and walks up from LicenseNode through its parents. It returns true
    /// only when LicenseNode is that Object or inside it; references without "#" are skipped.
    /// </summary>
    private static bool IsLicenseSigned(SignedXml SM, XmlNode SignatureNode, XmlNode LicenseNode)
    {
      if (LicenseNode == null)
        return false;

      foreach (Reference R in SM.SignedInfo.References)
      {
        if (R.Uri == null || !R.Uri.StartsWith("#"))
          continue;

        string Id = R.Uri.Substring(1);
        foreach (XmlNode C in SignatureNode.ChildNodes)
        {
          XmlElement E = C as XmlElement;
          if (E != null && E.LocalName == "Object" && E.GetAttribute("Id") == Id)
          {
            for (XmlNode N = LicenseNode; N != null; N = N.ParentNode)
              if (N == E)
                return true;
          }
        }
      }

      return false;
    }

    private string GetProductName()
    {
      // Cached after the first lookup; falls back to "N/A" if the entry assembly or its product
      // attribute is missing.
      if (_ProductName == null) {
        try {
          Assembly A = Assembly.GetEntryAssembly();
          _ProductName = ((AssemblyProductAttribute)A.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
        }
        catch {
          _ProductName = "N/A";
        }
      }

      return _ProductName;
    }

    #endregion

    #region "Public Properties"

    public string LastErrormessage
    {
      get { return _LastError; }
    }

    #endregion
  }
}
