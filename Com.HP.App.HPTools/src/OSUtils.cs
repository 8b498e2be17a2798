using System;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Com.HP.App.HPTools
{
    /// <summary>
    /// Operating system helpers shared by the programs.
    /// </summary>
    public static class OSUtils
    {
        /// <summary>
        /// Grants Everyone the given rights on a folder, inherited by what it holds. Where the
        /// platform cannot set the access rule, the failure is traced and the folder stays as it is.
        /// </summary>
        public static void AddDirectorySecurity(string dir, FileSystemRights rights, AccessControlType controlType)
        {
            try
            {
                DirectorySecurity security = Directory.GetAccessControl(dir);
                security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), rights,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, controlType));
                Directory.SetAccessControl(dir, security);
                Trace.WriteLine("AddDirectorySecurity: Finished setting folder access rights for: " + dir);
            }
            catch (Exception e)
            {
                Trace.WriteLine("AddDirectorySecurity: Setting folder access exception error: " + e.Message);
            }
        }
    }
}
