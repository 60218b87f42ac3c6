/*
 * Reads the current Windows user's name, domain, account SIDs and registry identity ID once, in
 * the static constructor, and exposes them as read-only properties. User is lower-cased and the
 * rest upper-cased; the SIDs are wrapped in braces. Each lookup failure is swallowed, and
 * afterwards any property still null or empty gets a fixed placeholder, so every property ends
 * non-empty and Valid is true.
 */
using System;
using System.Security.Principal;
using Microsoft.Win32;

namespace ELNEZA.Auth
{
    internal static class WindowsUserDetails
    {
        static WindowsUserDetails()
        {
            try
            {
                User = Environment.UserName.ToLowerInvariant();
                Domain = Environment.UserDomainName.ToUpperInvariant();

                WindowsIdentity wi = WindowsIdentity.GetCurrent();
                UserSID = "{" + wi.User.ToString().ToUpperInvariant() + "}";
                DomainSID = "{" + wi.User.AccountDomainSid.ToString().ToUpperInvariant() + "}";
            }
            catch
            {
                // nothing to do
            }
            // This is a separate try block, so a failed identity lookup does not skip the registry
            // read, and a registry failure does not undo the identity values.
            try
            {
                using (RegistryKey k = Registry.CurrentUser.OpenSubKey(@"Identities"))
                {
                    if (k != null)
                    {
                        GUID = ((string)k.GetValue("Default User ID")).ToUpperInvariant();
                    }
                }
            }
            catch
            {
                // fail silently
            }

            // This also covers partial failure: if the first block throws after setting User and
            // Domain, the SIDs are still null and get placeholders here.
            if (string.IsNullOrEmpty(User)) User = "unknown.user";
            if (string.IsNullOrEmpty(Domain)) Domain = "UNKNOWN.DOMAIN";
            if (string.IsNullOrEmpty(UserSID)) UserSID = "{UNKNOWN UserSID}";
            if (string.IsNullOrEmpty(DomainSID)) DomainSID = "{UNKNOWN DomainSID}";
            if (string.IsNullOrEmpty(GUID)) GUID = "{UNKNOWN GUID}";

            Valid = true;
        }

        public static bool Valid { get; private set; }

        public static string User { get; private set; }
        public static string Domain { get; private set; }
        public static string UserSID { get; private set; }
        public static string DomainSID { get; private set; }
        public static string GUID { get; private set; }
    }
}
