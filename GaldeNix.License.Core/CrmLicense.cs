/*
 * Checks a signed product license against the CRM organization it runs in. The constructor hands
 * the license location to a ProductLicenseManager, which loads the document. Verify and
 * VerifyWebApp first run the manager's checks. They then find the caller's business unit and its
 * organization, and compare the organization name with the license CompanyName. Next they count
 * users with a non-empty domain name and compare that with the client seats, and require a server
 * seat. A failed check returns ReportError's false, and a thrown exception is caught and its text
 * stored for ErrorMessage.
 */
using System;
using System.Xml;
using System.Web.Services.Protocols;
using GaldeNix.Tools.CrmProxy;


namespace GaldeNix.License.Core
{
  public class CrmLicense
  {
    /// <summary>
    /// Owns the loaded license document and the last error it reported; assigned only in the
    /// constructor.
    /// </summary>
    private ProductLicenseManager _PLM = null;
    /// <summary>
    /// Set only in the catch blocks and never cleared, so after one failed call ErrorMessage keeps
    /// returning this text even if a later call succeeds.
    /// </summary>
    private string _Error = null;

    public CrmLicense(string LicenseUrl)
    {
      // A bad location does not throw here; the manager reports it and keeps an empty document,
      // and the problem shows up when verification runs.
      _PLM = new ProductLicenseManager(LicenseUrl);
    }

    /// <summary>
    /// Runs the manager's full check, including product name, company and version of the entry
    /// assembly, before the CRM checks; returns false on any failed check or exception.
    /// </summary>
    public bool Verify()
    {
      try {
        if (_PLM.VerifyAllAtOnce()) {
          ProductLicense License = _PLM.GetProductLicense();

          WhoAmIRequest WAI = new WhoAmIRequest();
          // WhoAmI gives the calling user's business unit; the organization is read from that
          // unit's record in the next request.
          WhoAmIResponse WAR = (WhoAmIResponse)Crm.Instance.Execute(WAI);

          TargetRetrieveBusinessUnit TRBU = new TargetRetrieveBusinessUnit();
          TRBU.EntityId = WAR.BusinessUnitId;

          RetrieveRequest RReq = new RetrieveRequest();
          RReq.Target = TRBU;
          RReq.ColumnSet = new AllColumns();
          RetrieveResponse RRes = (RetrieveResponse)Crm.Instance.Execute(RReq);

          Lookup OrgInfo = ((businessunit)RRes.BusinessEntity).organizationid;
          string OrgName = OrgInfo.name;
          Guid OrgId = OrgInfo.Value;

          // Case-sensitive ordinal comparison of the organization name with the license
          // CompanyName; a null OrgName throws and ends in the catch below with false.
          if (!OrgName.Equals(License.CompanyName))
            return _PLM.ReportError(801, "License does not belong to this CRM organization", System.Diagnostics.EventLogEntryType.FailureAudit);

          // Counts systemuser records whose domainname is not empty, under the alias NumberOfUsers
          // so the XPath below can find it anywhere in the result.
          const string Query = @"<fetch mapping='logical' aggregate='true'>
   <entity name='systemuser'>
      <attribute name='systemuserid' aggregate='count' alias='NumberOfUsers'/>
      <filter type='and'>
         <condition attribute='domainname' operator='ne' value=''/>
      </filter>
    </entity>
</fetch>";
          XmlDocument Res = new XmlDocument();
          Res.LoadXml(Crm.Instance.Fetch(Query));
          // A missing count node or non-numeric text throws, which the general catch turns into
          // false.
          int NumOfUsers = Int32.Parse(Res.SelectSingleNode("//NumberOfUsers").InnerText);

          // Equal counts pass: Quantity 10 with 10 users is allowed, while 12 users gives error
          // 811; Unlimited skips the check whatever Quantity holds.
          if (!License.ClientLicenses.Unlimited && License.ClientLicenses.Quantity < NumOfUsers)
            return _PLM.ReportError(811, "Not enough ClientLicenses", System.Diagnostics.EventLogEntryType.Warning);

          // One server seat is enough; Quantity 0 without Unlimited fails with 812.
          if (!License.ServerLicenses.Unlimited && License.ServerLicenses.Quantity < 1)
            return _PLM.ReportError(812, "Not enough ServerLicenses", System.Diagnostics.EventLogEntryType.Warning);

          return true;
        }
        else {
          return false;
        }
      }
      catch (SoapException ex) {
        // SOAP faults keep only the message for ErrorMessage, but the exception and its fault
        // detail XML are also written to debug output.
        _Error = ex.Message;
        System.Diagnostics.Debug.WriteLine(ex, "CrmLicense.Verify()");
        System.Diagnostics.Debug.WriteLine(ex.Detail.OuterXml, "CrmLicense.Verify()");

        return false;
      }
      catch (Exception ex) {
        // Covers everything else, such as a signature element missing from the license or a failed
        // parse of the user count.
        _Error = ex.Message;
        System.Diagnostics.Debug.WriteLine(ex, "CrmLicense.Verify()");

        return false;
      }
    }



    /// <summary>
    /// Same CRM checks as Verify, but runs only the signature and date/key checks, skipping the
    /// assembly name, company and version comparison.
    /// </summary>
    public bool VerifyWebApp()
    {
      try {
        if (_PLM.VerifySignature() && _PLM.VerifyLicense()) {
          ProductLicense License = _PLM.GetProductLicense();

          WhoAmIRequest WAI = new WhoAmIRequest();
          WhoAmIResponse WAR = (WhoAmIResponse)Crm.Instance.Execute(WAI);

          TargetRetrieveBusinessUnit TRBU = new TargetRetrieveBusinessUnit();
          TRBU.EntityId = WAR.BusinessUnitId;

          RetrieveRequest RReq = new RetrieveRequest();
          RReq.Target = TRBU;
          RReq.ColumnSet = new AllColumns();
          RetrieveResponse RRes = (RetrieveResponse)Crm.Instance.Execute(RReq);

          Lookup OrgInfo = ((businessunit)RRes.BusinessEntity).organizationid;
          string OrgName = OrgInfo.name;
          Guid OrgId = OrgInfo.Value;

          if (!OrgName.Equals(License.CompanyName))
            return _PLM.ReportError(801, "License does not belong to this CRM organization", System.Diagnostics.EventLogEntryType.FailureAudit);

          const string Query = @"<fetch mapping='logical' aggregate='true'>
   <entity name='systemuser'>
      <attribute name='systemuserid' aggregate='count' alias='NumberOfUsers'/>
      <filter type='and'>
         <condition attribute='domainname' operator='ne' value=''/>
      </filter>
    </entity>
</fetch>";
          XmlDocument Res = new XmlDocument();
          Res.LoadXml(Crm.Instance.Fetch(Query));
          int NumOfUsers = Int32.Parse(Res.SelectSingleNode("//NumberOfUsers").InnerText);

          if (!License.ClientLicenses.Unlimited && License.ClientLicenses.Quantity < NumOfUsers)
            return _PLM.ReportError(811, "Not enough ClientLicenses", System.Diagnostics.EventLogEntryType.Warning);

          if (!License.ServerLicenses.Unlimited && License.ServerLicenses.Quantity < 1)
            return _PLM.ReportError(812, "Not enough ServerLicenses", System.Diagnostics.EventLogEntryType.Warning);

          return true;
        }
        else {
          return false;
        }        
      }
      catch (Exception ex) {
        // Keeps the full exception text, stack trace included, instead of only the message, and
        // writes nothing to debug output.
        _Error = ex.ToString();
        return false;
      }      
    }

    #region "Public properties"

    public ProductLicense License
    {
      // The manager deserializes the license once and returns the cached object afterwards; this
      // throws if the document has no ProductLicense element.
      get { return _PLM.GetProductLicense(); }
    }
    public string ErrorMessage
    {
      // A caught exception's text takes priority over the manager's last reported error.
      get { return _Error != null ? _Error : (_PLM != null? _PLM.LastErrormessage : null); }
    }

    #endregion
}
}
