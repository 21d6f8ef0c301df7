/*
 * Holds the CRM server and database names. It builds the service URL, the metadata service URL and
 * the base server URL by concatenating the server name into fixed plain HTTP paths.
 */
using GaldeNix.ImportManager.Interfaces;

namespace GaldeNix.ImportManager.Core
{
    public class ImportSettings
    {
        private string _CrmServer;
        public string CrmServer
        {
            get { return _CrmServer; }
            set { _CrmServer = value; }
        }

        private string _CrmDatabase;
        public string CrmDatabase
        {
            get { return _CrmDatabase; }
            set { _CrmDatabase = value; }
        }

        public string ServicePath()
        {
            // CrmServer is not checked; a null server yields a URL with an empty host part.
            return "http://" + _CrmServer + "/mscrmservices/2006/crmservice.asmx";
        }
        public string MetaServicePath()
        {
            return "http://" + _CrmServer + "/mscrmservices/2006/metadataservice.asmx";
        }
        public string Server()
        {
            return "http://" + _CrmServer;
        }
    }
}
