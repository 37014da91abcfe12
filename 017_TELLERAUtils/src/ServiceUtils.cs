/*
 * Finds the account a Windows service runs under by querying WMI's Win32_Service class, then turns
 * that start name into the account name Windows reports for it. Three wrappers pass fixed service
 * names to ServiceLogin. IsBuiltInServiceUser checks a name against the localized names of the
 * LocalSystem, NetworkService and LocalService accounts, the same form ServiceLogin returns for
 * LocalSystem.
 */
using System;
using System.Management;
using System.Security.Principal;

namespace TELLERAUtils
{
    public class ServiceUtils
    {
        public static string Apache22ServiceLogin()
        {
            return ServiceLogin("Apache2.2");
        }

        public static string ArchiveServiceLogin()
        {
            return ServiceLogin("TELLERAArchiveService");
        }

        public static string DataServiceLogin()
        {
            return ServiceLogin("ObviVan");
        }

        public static string ServiceLogin(string sService)
        {
            // Null becomes empty, and backslashes and single quotes are escaped so the name stays
            // inside the quoted WQL literal.
            string escapedService = (sService ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            SelectQuery objService = new SelectQuery("select name, startname from Win32_Service where name = '" + escapedService + "'");
            string startUserName = string.Empty;

            using (ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(objService))
            {
                // If no service matches, startUserName stays empty; if several match, the last one
                // wins.
                foreach (ManagementObject objService1 in objSearcher.Get())
                    startUserName = objService1["startname"].ToString();
            }

            // WMI reports the literal "LocalSystem", which is not an account name, so it is mapped
            // through its well-known SID to the localized name.
            if (startUserName == "LocalSystem")
                return new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null).Translate(typeof(NTAccount)).Value;

            try
            {
                if (string.IsNullOrEmpty(startUserName))
                    return string.Empty;

                NTAccount acct = new NTAccount(startUserName);

                // Translating name to SID and back gives the canonical form Windows reports for
                // the account.
                if (acct.IsValidTargetType(typeof(SecurityIdentifier)))
                {
                    var acctId = acct.Translate(typeof(SecurityIdentifier));
                    if (acctId.IsValidTargetType(typeof(NTAccount)))
                    {
                        return acctId.Translate(typeof(NTAccount)).Value;
                    }
                }
                return startUserName;
            }
            catch (IdentityNotMappedException)
            {
                // A name that cannot be resolved is returned unchanged instead of throwing.
                return startUserName;
            }
        }

        public static bool IsBuiltInServiceUser(string username)
        {
            // These names are built from SIDs because their text depends on the system language.
            string[] accountNames = {
                new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null).Translate(typeof(NTAccount)).Value,
                new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null).Translate(typeof(NTAccount)).Value,
                new SecurityIdentifier(WellKnownSidType.LocalServiceSid, null).Translate(typeof(NTAccount)).Value
            };
            // The match is exact and case-sensitive, so a name differing only in case returns
            // false.
            foreach (var name in accountNames)
                if (name == username)
                    return true;
            return false;
        }

    }
}
