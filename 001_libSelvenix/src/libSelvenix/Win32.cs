/*
 * Declares P/Invoke entry points into crypt32.dll for encoding an X.500 name, creating a
 * self-signed certificate from that name and a key provider, and freeing the returned certificate
 * context.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
namespace libSelvenix
{
    public class Win32
    {
        /// <summary>
        /// SetLastError lets callers read the failure code with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern IntPtr CertCreateSelfSignCertificate(IntPtr hProv, ref CERT_NAME_BLOB pSubjectIssuerBlob, uint dwFlagsm, ref CRYPT_KEY_PROV_INFO pKeyProvInfo, IntPtr pSignatureAlgorithm, IntPtr pStartTime, IntPtr pEndTime, IntPtr other);
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern bool CertStrToName(uint dwCertEncodingType, string pszX500, uint dwStrType, IntPtr pvReserved, [In, Out] byte[] pbEncoded, ref uint pcbEncoded, IntPtr other);
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern bool CertFreeCertificateContext(IntPtr hCertStore);
    }
}
