using System;
using System.Net;

namespace GaldeNix.Tools.CrmProxy
{
    /// <summary>
    /// Holds the one CRM service client of the process. Setting Url makes a new Instance, so later
    /// calls go to the new server; every call goes with the current user's default credentials.
    /// </summary>
    public class Crm
    {
        private static Crm _Instance = null;
        private static string _Url;

        private CrmService _CrmService;

        private Crm()
        {
            _Instance = this;
            _CrmService = new CrmService();
            _CrmService.Url = _Url;
            _CrmService.Credentials = CredentialCache.DefaultCredentials;
        }

        public static string Url
        {
            get { return _Url; }
            set
            {
                _Url = value;
                _Instance = new Crm();
            }
        }

        public static Crm Instance
        {
            get
            {
                if (_Instance == null)
                    new Crm();
                return _Instance;
            }
        }

        public CrmService CrmService
        {
            get { return _CrmService; }
        }

        public Response Execute(Request Request)
        {
            return _CrmService.Execute(Request);
        }

        public string Fetch(string FetchXml)
        {
            return _CrmService.Fetch(FetchXml);
        }

        /// <summary>
        /// Returns the record as its typed entity (for example systemuser) with all columns.
        /// </summary>
        public BusinessEntity Retrive(string EntityName, Guid Id)
        {
            return _CrmService.Retrieve(EntityName, Id, new AllColumns());
        }

        public void Update(DynamicEntity Entity)
        {
            _CrmService.Update(Entity);
        }
    }
}
