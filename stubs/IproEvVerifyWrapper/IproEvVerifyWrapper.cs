// Stand-in for IproEvVerifyWrapper.dll, the native MP4 signature verifier that the back-end
// server's IntegrityChecker asks for the public key a recorder stored in a signed MP4 file. The
// real verifier parses the recorder's signature box; this stand-in cannot, so it finds no key.
using System;

namespace IproEvVerifyWrapper
{
    /// <summary>Results of the verifier.</summary>
    public enum MP4VerifyResultW
    {
        MP4_RESULT_SUCCESS = 0,
        MP4_RESULT_ERROR = 1,
    }

    /// <summary>Reads the signature key of one MP4 file.</summary>
    public class MP4VerifyerWrapper : IDisposable
    {
        /// <summary>Sets the file the key is read from: no signature can be read here.</summary>
        public MP4VerifyResultW SetPublicKeyByMP4File(string mp4File)
        {
            return MP4VerifyResultW.MP4_RESULT_ERROR;
        }

        /// <summary>Copies the public key and its exponent: there is none.</summary>
        public MP4VerifyResultW GetPublicKey(byte[] publicKey, int publicKeyLength, byte[] publicKeyExp, ref int publicKeyExpLength)
        {
            return MP4VerifyResultW.MP4_RESULT_ERROR;
        }

        public void Dispose()
        {
        }
    }
}
