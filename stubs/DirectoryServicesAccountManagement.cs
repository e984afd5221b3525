// Stand-in for System.DirectoryServices.AccountManagement (a directory sign-in service, not on Mono):
// only the members this site uses. ValidateCredentials checks the pair against a local accounts
// file named by the appSetting "DirectoryAccountsFile"; without that file nobody is accepted.
//
// Accounts file: one "username:password" per line; blank lines and lines starting with # are
// ignored. User names compare case-insensitively, passwords exactly (the password is everything
// after the first colon, spaces included).

using System;
using System.Configuration;
using System.IO;
using System.Web.Hosting;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine,
        Domain,
        ApplicationDirectory
    }

    [Flags]
    public enum ContextOptions
    {
        Negotiate = 1,
        SimpleBind = 2,
        SecureSocketLayer = 4,
        Signing = 8,
        Sealing = 16,
        ServerBind = 32
    }

    public class PrincipalContext : IDisposable
    {
        public const string AccountsFileSetting = "DirectoryAccountsFile";

        public PrincipalContext(ContextType contextType, string name)
        {
            ContextType = contextType;
            Name = name;
        }

        public ContextType ContextType { get; }
        public string Name { get; }

        public bool ValidateCredentials(string userName, string password)
        {
            return ValidateCredentials(userName, password, ContextOptions.Negotiate);
        }

        public bool ValidateCredentials(string userName, string password, ContextOptions options)
        {
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrEmpty(password))
                return false;

            string path = AccountsFilePath();
            if (path == null || !File.Exists(path))
                return false;

            string wantedUser = userName.Trim();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#", StringComparison.Ordinal))
                    continue;
                int colon = line.IndexOf(':');
                if (colon <= 0)
                    continue;
                string user = line.Substring(0, colon).Trim();
                string pass = line.Substring(colon + 1);
                if (user.Length == 0 || pass.Length == 0)
                    continue;
                if (string.Equals(user, wantedUser, StringComparison.OrdinalIgnoreCase))
                    return pass == password;
            }
            return false;
        }

        public void Dispose()
        {
        }

        private static string AccountsFilePath()
        {
            string setting = ConfigurationManager.AppSettings[AccountsFileSetting];
            if (string.IsNullOrWhiteSpace(setting))
                return null;
            setting = setting.Trim();
            if (Path.IsPathRooted(setting))
                return setting;

            string relative = setting.StartsWith("~/", StringComparison.Ordinal) ? setting.Substring(2) : setting;
            string root = HostingEnvironment.IsHosted ? HostingEnvironment.MapPath("~/") : null;
            if (string.IsNullOrEmpty(root))
                root = Directory.GetCurrentDirectory();
            return Path.Combine(root, relative);
        }
    }
}
