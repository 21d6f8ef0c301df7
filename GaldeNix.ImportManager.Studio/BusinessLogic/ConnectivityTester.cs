/*
 * Configures the CRM and metadata service proxies from the application settings, then offers five
 * checks that each return success and put a readable result in Message. The constructor swallows
 * every exception, so a bad URL shows up later as a failing check rather than as a construction
 * error. Some checks also set shared state as a side effect: TestMetadata loads the metadata,
 * TestSql sets SQLHelper.ConnectionString, and TestLicense sets the trial flag and restrictions.
 * These must run before an import relies on that state.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using GaldeNix.ImportManager.Core.Helpers;
using GaldeNix.ImportManager.Studio.Properties;
using System.IO;
using System.Diagnostics;
using GaldeNix.License.Core;
using WhoAmIRequest = GaldeNix.Tools.CrmProxy.WhoAmIRequest;
using GaldeNix.Tools.CrmProxy;

namespace GaldeNix.ImportManager.Studio.BusinessLogic
{
    internal class ConnectivityTester : IDisposable
    {
        public ConnectivityTester ()
        {
            try
            {
                UriBuilder uri = new UriBuilder(Settings.Default.CrmUrl);
                uri.Path = "/mscrmservices/2006/crmservice.asmx";
                Crm.Url = uri.ToString();
    
                if (Settings.Default.UseUnsafeAuthenticatedConnectionSharing)
                {
                    Crm.Instance.CrmService.UnsafeAuthenticatedConnectionSharing = true;
                    Crm.Instance.CrmService.ConnectionGroupName = "IMS";
                }
                Crm.Instance.CrmService.PreAuthenticate = Settings.Default.UsePreAuthenticate;
    
                uri.Path = "/mscrmservices/2006/metadataservice.asmx";
                Reflector.Url = uri.ToString();
                if (Settings.Default.UseUnsafeAuthenticatedConnectionSharing)
                    Reflector.Instance.MetadataService.UnsafeAuthenticatedConnectionSharing = true;
                Reflector.Instance.MetadataService.PreAuthenticate = Settings.Default.UsePreAuthenticate;
    
            }
            catch
            {
            }
        }

        /// <summary>
        /// Succeeds only if the WhoAmI call and the follow-up retrieval of that systemuser both
        /// work; the message is the user's full name.
        /// </summary>
        public bool TestCrm(out string Message)
        {
            try
            {
                WhoAmIResponse whoAmIResponse = (WhoAmIResponse)Crm.Instance.Execute(new WhoAmIRequest());
                systemuser user = (systemuser)Crm.Instance.Retrive(EntityName.systemuser.ToString(),
                                                                   whoAmIResponse.UserId);

                Message = user.fullname;
                return true;
            }
            catch (Exception err)
            {
                Message = err.Message;
                return false;
            }
        }

        public bool TestMetadata(out string Message)
        {
            try
            {
                string strMetadataCache = Path.Combine(Application.StartupPath, "Metadata.cache");

                // The cache is used only when the metadata timestamp equals the stored setting and
                // the cache file exists. Otherwise the data is downloaded, cached and the new
                // timestamp is saved.
                if (Reflector.Instance.Timestamp.Equals(Settings.Default.MetadataTimestamp) &&
                    File.Exists(strMetadataCache))
                {
                    Reflector.Instance.RetriveDataFromFile(strMetadataCache);
                    Message = "No changes, using cached version";
                    return true;
                }

                Reflector.Instance.RetriveDataFromServer();
                Reflector.Instance.SaveDataToFile(strMetadataCache);
                Settings.Default.MetadataTimestamp = Reflector.Instance.Timestamp;
                Settings.Default.Save();

                Message = "Metadata changed to version " + Reflector.Instance.Timestamp + ". New version downloaded";
                return true;
            }
            catch (Exception err)
            {
                Message = err.Message;
                return false;
            }
        }

        public bool TestSql(out string Message)
        {
            try
            {
                // Only when both server and catalog are empty is SQL skipped as a success; if just
                // one is set, the connection is still attempted.
                if (string.IsNullOrEmpty(Settings.Default.SqlServer) &&
                    string.IsNullOrEmpty(Settings.Default.SqlCatalog))
                {
                    Message = "No SQL Connection specified";
                    return true;
                }

                using (SqlConnection sc = new SqlConnection("Data Source=" + Settings.Default.SqlServer + ";Initial Catalog=" + Settings.Default.SqlCatalog + ";Integrated Security=SSPI"))
                {
                    sc.Open();
                    Message = string.Format("Server version: {0}", sc.ServerVersion);

                    // The helper's connection string is set only after the connection has opened
                    // successfully.
                    SQLHelper.ConnectionString = "Data Source=" + Settings.Default.SqlServer + ";Initial Catalog=" +
                                                 Settings.Default.SqlCatalog + ";Integrated Security=SSPI";
                    return true;
                }
            }
            catch (Exception err)
            {
                Message = err.Message;
                return false;
            }
        }

        public bool TestLicense(out string Message)
        {
            try
            {
                string strLicenseFile = Path.Combine(Application.StartupPath, "ImportManagerStudio2006.license.xml");
                // A missing license file is not a failure: it switches the manager into trial mode
                // and returns true.
                if (!File.Exists(strLicenseFile))
                {
                    ImportExecutionManager.Instance.IsTrial = true;
                    Message = "No license found. Trial version - only 10 rows will be imported";
                    return true;
                }

                CrmLicense license = new CrmLicense(strLicenseFile);
                // A license that fails verification returns false with the license's own error
                // text.
                if (license.Verify())
                {
                    if (license.License.Information != null)
                    {
                        foreach (ProductLicenseInformation info in license.License.Information)
                        {
                            if (info.Name.Equals("restrictions", StringComparison.InvariantCultureIgnoreCase))
                            {
                                string value = info.Value;
                                if (!string.IsNullOrEmpty(value))
                                {
                                    // A value of "A, B" gives the restrictions "A" and "B". Each
                                    // matching "restrictions" entry replaces the collection with a
                                    // new one, so the last such entry wins.
                                    string[] restrictions = value.Split(new char[] {','});
                                    ImportExecutionManager.Instance.Restrictions =
                                        new System.Collections.Specialized.StringCollection();
                                    ImportExecutionManager.Instance.Restrictions.Clear();

                                    foreach (string restriction in restrictions)
                                    {
                                        ImportExecutionManager.Instance.Restrictions.Add(restriction.Trim());
                                    }
                                }
                            }
                        }
                    }

                    Message = string.Format("Licensed to: {0}", license.License.CompanyName);
                    return true;
                }

                Message = license.ErrorMessage;
                return false;
            }
            catch (Exception err)
            {
                Message = err.Message;
                Debug.WriteLine(err);
                return false;
            }
        }

        public bool TestPlugins(out string Message)
        {
            try
            {
                // Any exception raised while reading the plugin list is reported as a failed
                // check.
                Message = string.Format("{0} plugins loaded", PluginManager.Instance.Plugins.Count);

                return true;
            }
            catch (Exception err)
            {
                Message = err.Message;
                return false;
            }
        }

        /// <summary>
        /// Holds nothing to release; it exists so that callers can scope the tester with a using
        /// block.
        /// </summary>
        public void Dispose()
        {
            
        }
    }
}
