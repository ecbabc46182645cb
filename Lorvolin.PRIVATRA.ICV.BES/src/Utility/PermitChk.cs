/*
 * Writes one error-log line that names a path, the error that prompted the check, and each access
 * rule of that path. If the rules cannot be read, that failure goes into the same line rather than
 * being thrown.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// Diagnosis of a failed file access: writes the access rules of the file or folder to the
    /// error log, with the error that occurred.
    /// </summary>
    public static class PermitChk
    {
        public static void OutLog_AccessRules(string path, Exception error)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Access rules of {0}", path);
            if (error != null)
            {
                sb.AppendFormat(" (error: {0})", error.Message);
            }
            try
            {
                // Any path that is not an existing folder, including a missing one, goes to
                // File.GetAccessControl; its exception is caught below.
                FileSystemSecurity security = Directory.Exists(path)
                    ? (FileSystemSecurity)Directory.GetAccessControl(path)
                    : File.GetAccessControl(path);
                // Both explicit and inherited rules are listed, with identities shown as account
                // names.
                foreach (FileSystemAccessRule rule in security.GetAccessRules(true, true, typeof(NTAccount)))
                {
                    sb.AppendFormat("; {0} {1} {2}", rule.IdentityReference.Value, rule.AccessControlType, rule.FileSystemRights);
                }
            }
            catch (Exception ex)
            {
                // Rules appended before the failure stay in the message.
                sb.AppendFormat("; the rules cannot be read: {0}", ex.Message);
            }
            BesOutputLog.OutputError(sb.ToString());
        }
    }
}
