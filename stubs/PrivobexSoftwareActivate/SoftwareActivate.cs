// Stand-in for SoftwareActivate of Privobex's licence library PrivobexSoftwareActivate.dll, the maker's,
// which no registry serves. Only the members that RenraDex calls. The GK key file is real; every
// activation and every key check is a request to LicenseServer, the stand-in for the Privobex licence
// server, which refuses them all. This assembly carries no signature.
using System;
using System.Collections.Generic;
using System.IO;

namespace PrivobexSoftwareLib
{
    public class SoftwareActivate
    {
        private readonly string SN;
        private readonly string Device;

        public SoftwareActivate(string Name, string GKeyPath) : this(Name, GKeyPath, string.Empty) { }

        public SoftwareActivate(string Name, string GKeyPath, string SN) : this(Name, GKeyPath, SN, string.Empty) { }

        public SoftwareActivate(string Name, string GKeyPath, string SN, string Device)
        {
            PrivobexSoftWareName = Name;
            this.GKeyPath = GKeyPath;
            this.SN = SN;
            this.Device = Device;
        }

        public string PrivobexSoftWareName { get; }
        public string GKeyPath { get; }
        public string PrivobexActivateDesc { get; private set; } = string.Empty;
        public string PrivobexServerDesc { get; private set; } = string.Empty;
        public string GKeyInfo { get; private set; } = string.Empty;
        public string GKey_ActivateDate { get; } = string.Empty;
        public string GKey_AvaiableDate { get; } = string.Empty;
        public string GKey_ExpiredDate { get; } = string.Empty;
        public string GKey_ActiveKey { get; } = string.Empty;
        public string sSNCertification { get; } = string.Empty;
        public string PrivobexLicenseType { get; } = string.Empty;
        public string AdditionalOfficialKey { get; } = string.Empty;
        public string AdditionalTrialKey { get; } = string.Empty;
        public string SLA { get; } = string.Empty;
        public string EULA { get; } = string.Empty;
        public string OrderNumber { get; set; } = string.Empty;
        public string PrivobexTrialDays { get; set; } = string.Empty;
        public string PrivobexSoftwareKey { get; set; } = string.Empty;
        public int iSubscriptionStatus { get; private set; }

        /// <summary>Deletes the GK key file; true when none is left.</summary>
        public bool DeleteGKey()
        {
            try
            {
                File.Delete(GKeyPath);
                return !File.Exists(GKeyPath);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                PrivobexActivateDesc = e.Message;
                return false;
            }
        }

        public int ActivatePrivobexSoftware() => Request("Activate", true);
        public int ActivatePrivobexSoftware_withSLA() => Request("Activate with SLA", true);
        public int ActivatePrivobexSoftware_withEULA() => Request("Activate with EULA", true);
        public int ActivatePrivobexSoftware_withPO() => Request("Activate with PO", true);

        public int QueryGKeyInfo() => QueryGKey(true);
        public int QueryGKeyInfoWithOutSN() => QueryGKey(false);

        /// <summary>Reads the GK key file and has the key checked by the licence server; -25 when there is no file.</summary>
        private int QueryGKey(bool WithSN)
        {
            if (!File.Exists(GKeyPath))
            {
                PrivobexActivateDesc = "Privobex registration key file not found.";
                return -25;
            }
            GKeyInfo = File.ReadAllText(GKeyPath);
            return Request(WithSN ? "Check GK key" : "Check GK key without SN", WithSN);
        }

        /// <summary>Sends a request to the licence server with what it carries, and keeps its answer and route.</summary>
        private int Request(string Action, bool WithSN)
        {
            List<string> Route = new List<string> { PrivobexSoftWareName, Action };
            if (WithSN && SN != string.Empty) Route.Add("SN " + SN);
            if (Device != string.Empty) Route.Add("Device " + Device);
            if (PrivobexTrialDays != string.Empty) Route.Add("Trial days " + PrivobexTrialDays);
            if (PrivobexSoftwareKey != string.Empty) Route.Add("Key " + PrivobexSoftwareKey);
            if (OrderNumber != string.Empty) Route.Add("PO " + OrderNumber);

            iSubscriptionStatus = LicenseServer.Send(Route, out string Reply);
            PrivobexActivateDesc = Reply;
            PrivobexServerDesc = string.Join("->", Route);
            return iSubscriptionStatus;
        }
    }
}
