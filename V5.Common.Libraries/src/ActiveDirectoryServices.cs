namespace V5.Common.Libraries
{
    using System;
    using System.DirectoryServices.AccountManagement;
    using System.Security.Principal;

    /// <summary>Libs needed by App for Active Directory</summary>
    public class ActiveDirectoryServices
    {
        /// <summary>Event raised on general log for debug</summary>
        public static event EventHandler<string> Debug;

        /// <summary>Check if username and passwords are correct</summary>
        /// <param name="username">Username</param>
        /// <param name="password">Passowrd</param>
        /// <returns>True if user and pasword are correct</returns>
        public static bool ValidateUsernameAndPassword(string username, string password)
        {
            bool isValidated = false;
            // Any failure, such as an unreachable domain or a lookup error, is passed to Debug and
            // the method returns false. A false result therefore does not tell wrong credentials
            // apart from a directory failure.
            try
            {
                using PrincipalContext pc = new PrincipalContext(ContextType.Domain, Environment.UserDomainName);
                if (pc != null)
                {
                    // Negotiate lets Windows pick Kerberos or NTLM for the bind. An empty password is
                    // refused before the bind, as a directory may take it as an unauthenticated bind.
                    if (!string.IsNullOrEmpty(password) && pc.ValidateCredentials(username, password, ContextOptions.Negotiate))
                    {
                        isValidated = true;
                    }
                }
            }
            catch (Exception e)
            {
                RaiseDebugEvent(e);
            }
            return isValidated;
        }

        /// <summary>Check if the username is member of the specified group</summary>
        /// <param name="username">[string] name of user</param>
        /// <param name="groupname">[string] name of group</param>
        /// <returns>True if user is member of the group. False otherwise</returns>
        public static bool IsUserMemberOfGroup(string username, string groupname)
        {
            bool isUserMemberOfGroup = false;
            // Any lookup failure is logged and gives false, which lets IsCurrentUserMemberOfGroup
            // fall back to the token check.
            try
            {
                using PrincipalContext pc = new PrincipalContext(ContextType.Domain, Environment.UserDomainName);
                using UserPrincipal user = UserPrincipal.FindByIdentity(pc, username);
                using GroupPrincipal group = GroupPrincipal.FindByIdentity(pc, groupname);
                // If either the user or the group is not found, the result is false.
                if ((user != null) && (group != null))
                {
                    if (user.IsMemberOf(group))
                    {
                        isUserMemberOfGroup = true;
                    }
                }
            }
            catch (Exception e)
            {
                RaiseDebugEvent(e);
            }
            return isUserMemberOfGroup;
        }

        /// <summary>Return current windows username</summary>
        /// <returns>Username of the current user</returns>
        public static string GetCurrentUsername()
        {
            return WindowsIdentity.GetCurrent().Name;
        }

        /// <summary>Check if current windows user is member of the specified group</summary>
        /// <param name="groupName">[string] name of group</param>
        /// <returns>True if current username is member of the group</returns>
        public static bool IsCurrentUserMemberOfGroup(string groupName)
        {
            bool isCurrentUserMemberOfGroup = IsUserMemberOfGroup(GetCurrentUsername(), groupName);
            if (!isCurrentUserMemberOfGroup)
            {
                // Reached when the directory says no or could not be asked. The answer then comes
                // from the groups in the current process token, so it works without a domain
                // controller.
                isCurrentUserMemberOfGroup = IsUserMemberOfGroupOffline(groupName);
            }
            return isCurrentUserMemberOfGroup;
        }

        /// <summary>Check if a user is member of a specified group</summary>
        /// <param name="groupName">Name of group to check</param>
        /// <returns>True if user is member of the specified group. False otherwise</returns>
        private static bool IsUserMemberOfGroupOffline(string groupName)
        {
            bool isUserMember = true;
            // isUserMember starts true, and only a pass through this block with no exception keeps
            // it true.
            try
            {
                WindowsIdentity currentUser = WindowsIdentity.GetCurrent();
                // An unknown group name makes Translate throw. The catch below turns that into
                // false.
                SecurityIdentifier groupSid = (SecurityIdentifier)new NTAccount(groupName).Translate(typeof(SecurityIdentifier));
                // Token groups are fixed at logon, so a membership change made since then is not
                // seen here until the user logs on again.
                bool isGroupMember = currentUser.Groups.Contains(groupSid);
                if (!isGroupMember)
                {
                    // Throwing sends control to the catch, so a missing group and any other
                    // failure both end as false.
                    throw new UnauthorizedAccessException("User is not a member of required group");
                }
            }
            catch (Exception)
            {
                isUserMember = false;
            }
            return isUserMember;
        }

        /// <summary>Get Group by SID</summary>
        /// <param name="accountSid">string SID of desired</param>
        /// <returns>Group found</returns>
        private static GroupPrincipal GetGroup(string accountSid)
        {
            /* Find groupBy Sid */
            return GroupPrincipal.FindByIdentity(GetPrincipalContext(), IdentityType.Sid, accountSid);
        }

        /// <summary>Return principal context for the domain</summary>
        /// <returns>Principal context of Domain</returns>
        private static PrincipalContext GetPrincipalContext()
        {
            return new PrincipalContext(ContextType.Domain, Environment.MachineName);
        }

        /// <summary>Raise debug event for logging</summary>
        /// <param name="e">Exception to handle</param>
        private static void RaiseDebugEvent(Exception e)
        {
            // The sender is null because the event is static. With no subscribers the exception is
            // dropped.
            Debug?.Invoke(null, e.ToString());
        }
    }
}
