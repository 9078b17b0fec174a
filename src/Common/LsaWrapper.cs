using System;
using System.Text;
using Microsoft.Deployment.WindowsInstaller;

namespace InstallCustomActions.Common
{
    /// <summary>
    /// Grants one LSA account right to a local or domain account by resolving its SID, opening the
    /// local policy object and adding the right. It returns a Windows error code, where zero means
    /// success.
    /// </summary>
    public static class LsaWrapper
    {

        // Object that is passed to the LSAOpenPolicy function
        private struct LSA_OBJECT_ATTRIBUTES
        {
            /// <summary>
            /// Zero is passed here because LsaOpenPolicy ignores the contents of this structure,
            /// but a reference to it must still be supplied.
            /// </summary>
            public int Length;
            public IntPtr RootDirectory;
            public readonly LSA_UNICODE_STRING ObjectName;
            public uint Attributes;
            public IntPtr SecurityDescriptor;
            public IntPtr SecurityQualityOfService;
        }

        // Strings are passed to LSA policy functions as this object
        private struct LSA_UNICODE_STRING
        {
            public ushort Length;
            public ushort MaximumLength;
            public IntPtr Buffer;
        }

        //The enum type for all of the access values, combined with | operator when we call the LsaOpenPolicy() DLLImport
        private enum LSA_AccessPolicy : long
        {
            POLICY_VIEW_LOCAL_INFORMATION = 0x00000001L,
            POLICY_VIEW_AUDIT_INFORMATION = 0x00000002L,
            POLICY_GET_PRIVATE_INFORMATION = 0x00000004L,
            POLICY_TRUST_ADMIN = 0x00000008L,
            POLICY_CREATE_ACCOUNT = 0x00000010L,
            POLICY_CREATE_SECRET = 0x00000020L,
            POLICY_CREATE_PRIVILEGE = 0x00000040L,
            POLICY_SET_DEFAULT_QUOTA_LIMITS = 0x00000080L,
            POLICY_SET_AUDIT_REQUIREMENTS = 0x00000100L,
            POLICY_AUDIT_LOG_ADMIN = 0x00000200L,
            POLICY_SERVER_ADMIN = 0x00000400L,
            POLICY_LOOKUP_NAMES = 0x00000800L,
            POLICY_NOTIFICATION = 0x00001000L
        }


        // The LsaOpenPolicy function opens a handle to the Policy object on a local or remote system. The handle returned by LsaOpenPolicy
        // can be passed to the LSA policy functions that require a handle
        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        private static extern uint LsaOpenPolicy(
            ref LSA_UNICODE_STRING SystemName,
            ref LSA_OBJECT_ATTRIBUTES ObjectAttributes,
            int DesiredAccess,
            out IntPtr PolicyHandle
        );


        //The LsaAddAccountRights function assigns one or more privileges to an account.
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        private static extern uint LsaAddAccountRights(
            IntPtr PolicyHandle,
            IntPtr AccountSid,
            LSA_UNICODE_STRING[] UserRights,
            uint CountOfRights
        );


        [System.Runtime.InteropServices.DllImport("advapi32")]
        public static extern void FreeSid(IntPtr pSid);      


        // The LookupAccountName function retrieves the SID for an account name.
        [System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern bool LookupAccountName(
            string lpSystemName,
            string lpAccountName,
            IntPtr psid,
            ref int cbsid,
            StringBuilder domainName,
            ref int cbdomainLength,
            ref int use
        );


        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        private static extern bool IsValidSid(IntPtr pSid);


        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        private static extern long LsaClose(IntPtr ObjectHandle);


        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern int GetLastError();


        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        private static extern uint LsaNtStatusToWinError(uint status);


        /// <summary>
        /// Returns 0 on success. Otherwise it returns the Win32 error from the SID lookup or the
        /// converted NTSTATUS from the policy calls, and callers treat any non-zero value as
        /// failure.
        /// </summary>
        public static long SetRight(Session session, string accountName, String privilegeName)
        {
            session.Log($"InstallCustomActions.Common.{nameof(LsaWrapper)}.{nameof(SetRight)}() -> {nameof(SetRight)}() invoked, {nameof(accountName)}: {accountName}, {nameof(privilegeName)}: {privilegeName}.");

            long result = 0;
            IntPtr sid = IntPtr.Zero;
            int sidSize = 0;
            StringBuilder domainName = new StringBuilder();
            int nameSize = 0;
            int accountType = 0;

            // Get the SID for AccountName
            LookupAccountName(string.Empty, accountName, sid, ref sidSize, domainName, ref nameSize, ref accountType);

            domainName = new StringBuilder(nameSize);
            // Unmanaged memory is used because LookupAccountName writes the SID into a raw buffer
            // whose size is known only after the first call.
            sid = System.Runtime.InteropServices.Marshal.AllocHGlobal(sidSize);

            if (!LookupAccountName(string.Empty, accountName, sid, ref sidSize, domainName, ref nameSize, ref accountType))
            {
                result = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                session.Log($"InstallCustomActions.Common.{nameof(LsaWrapper)}.{nameof(SetRight)}() -> {nameof(LookupAccountName)} failed, error code: {result}.");
                System.Runtime.InteropServices.Marshal.FreeHGlobal(sid);
                return result;
            }

            //Setup the policy handle
            LSA_UNICODE_STRING systemName = new LSA_UNICODE_STRING();
            LSA_AccessPolicy policyAccess = LSA_AccessPolicy.POLICY_VIEW_LOCAL_INFORMATION |
                                            LSA_AccessPolicy.POLICY_VIEW_AUDIT_INFORMATION |
                                            LSA_AccessPolicy.POLICY_GET_PRIVATE_INFORMATION |
                                            LSA_AccessPolicy.POLICY_TRUST_ADMIN |
                                            LSA_AccessPolicy.POLICY_CREATE_ACCOUNT |
                                            LSA_AccessPolicy.POLICY_CREATE_SECRET |
                                            LSA_AccessPolicy.POLICY_CREATE_PRIVILEGE |
                                            LSA_AccessPolicy.POLICY_SET_DEFAULT_QUOTA_LIMITS |
                                            LSA_AccessPolicy.POLICY_SET_AUDIT_REQUIREMENTS |
                                            LSA_AccessPolicy.POLICY_AUDIT_LOG_ADMIN |
                                            LSA_AccessPolicy.POLICY_SERVER_ADMIN |
                                            LSA_AccessPolicy.POLICY_LOOKUP_NAMES |
                                            LSA_AccessPolicy.POLICY_NOTIFICATION;

            IntPtr policyHandle = IntPtr.Zero;

            LSA_OBJECT_ATTRIBUTES objectAttributes = new LSA_OBJECT_ATTRIBUTES { Length = 0, RootDirectory = IntPtr.Zero, Attributes = 0, SecurityDescriptor = IntPtr.Zero, SecurityQualityOfService = IntPtr.Zero };
            
            // Initialize an empty LSA_OBJECT_ATTRIBUTES structure and then open the policy handle.
            result = LsaNtStatusToWinError(LsaOpenPolicy(ref systemName, ref objectAttributes, (int)policyAccess, out policyHandle));

            if (result != 0)
            {
                // LsaOpenPolicy return an NTSTATUS that is not a Windows Error code.The LsaNtStatusToWinError function converts an NTSTATUS code returned by the Local Security Authority(LSA) functions into the corresponding Windows error code.
                session.Log($"InstallCustomActions.Common.{nameof(LsaWrapper)}.{nameof(SetRight)}() -> OpenPolicy failed, error code: {result}.");
                System.Runtime.InteropServices.Marshal.FreeHGlobal(sid);
                return result;
            }

            //Create an array of unicode strings.
            //You could pass an array of structures
            LSA_UNICODE_STRING[] userRights = new LSA_UNICODE_STRING[1];
            // LSA string lengths are in bytes and exclude the terminator. For example,
            // "SeServiceLogonRight" has 19 characters, so Length is 38 and MaximumLength is 40.
            userRights[0] = new LSA_UNICODE_STRING { Buffer = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(privilegeName), Length = (ushort)(privilegeName.Length * sizeof(char)), MaximumLength = (ushort)((privilegeName.Length + 1) * sizeof(char)) };

            //Add the right to the account
            result = LsaNtStatusToWinError(LsaAddAccountRights(policyHandle, sid, userRights, 1));

            if (result != 0)
            {
                session.Log($"InstallCustomActions.Common.{nameof(LsaWrapper)}.{nameof(SetRight)}() -> {nameof(LsaAddAccountRights)} failed, error code: {result}.");
            }
                
            // The policy handle is closed and the SID is released whether or not the add
            // succeeded, so the result is only returned after both have been released.
            LsaClose(policyHandle);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(sid);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(userRights[0].Buffer);
            
            return result;
        }
    }
}
