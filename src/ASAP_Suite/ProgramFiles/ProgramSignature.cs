using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace ASAP_Suite.ProgramFiles
{
    internal static class ProgramSignature
    {
        internal static class SignatureCheck
        {
            /// <summary>
            /// Whether the program file carries a signature whose signer's certificate chain is
            /// valid; false for a missing or unsigned file.
            /// </summary>
            public static bool IsSigned(string path)
            {
                if (!File.Exists(path))
                {
                    return false;
                }
                try
                {
                    using X509Certificate2 signer = new X509Certificate2(X509Certificate.CreateFromSignedFile(path));
                    using X509Chain chain = new X509Chain();
                    return chain.Build(signer);
                }
                catch (CryptographicException)
                {
                    // The file holds no signature.
                    return false;
                }
            }
        }
    }
}
