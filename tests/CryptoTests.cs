/*
 * xUnit tests for Utils: round trips through Encrypt and Decrypt, SecureString passwords from
 * ProcessPassword, ValidateCertificate's success and failure cases, and getSerialNumber. Fixture
 * certificates and keys are read from a Data folder beside the test assembly. Each test uses the
 * class's Utils instance, and one test also drives PKCS8 directly so its exception can be compared
 * with the error text ValidateCertificate reports.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using FenveRex.Crypto;
using LansaNix.Framework.CFDi.Common.Crypto;
using Xunit;

namespace LansaNix.Framework.CFDi.Tests
{
    public class CryptoTests
    {
        /// <summary>
        /// Password for csd.key. The acento.key test uses a separate non-ASCII password.
        /// </summary>
        private const string KeyPassword = "12345678a";
        private readonly Utils utils = new Utils();

        /// <summary>
        /// Resolves against the test output directory, so fixture files must be copied into a Data
        /// folder there.
        /// </summary>
        private static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        /// <summary>
        /// Copies the SecureString into unmanaged Unicode memory and reads exactly Length
        /// characters. The finally block zeroes and frees that memory even if reading throws.
        /// </summary>
        private static string Plain(SecureString secure)
        {
            IntPtr unicode = Marshal.SecureStringToGlobalAllocUnicode(secure);
            try
            {
                return Marshal.PtrToStringUni(unicode, secure.Length);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(unicode);
            }
        }

        [Fact]
        public void EncryptThenDecryptGiveTheDataBack()
        {
            // The one-argument overloads use a default key. Decrypt returns bytes, so they are
            // decoded as UTF-8 before the compare.
            Assert.Equal("factura 123", Encoding.UTF8.GetString(utils.Decrypt(utils.Encrypt("factura 123"))));

            byte[] data = Encoding.UTF8.GetBytes("datos del cliente");
            byte[] encrypted = utils.Encrypt(data, "llave del cliente");
            Assert.Equal(data, utils.Decrypt(encrypted, "llave del cliente"));
            // A wrong key makes Decrypt return null instead of throwing.
            Assert.Null(utils.Decrypt(encrypted, "otra llave"));
        }

        [Fact]
        public void ProcessPasswordGivesThePasswordCharacters()
        {
            Assert.Equal("contrasena", Plain(utils.ProcessPassword("contrasena", false, false)));
            // Checks that the non-ASCII character survives the conversion.
            Assert.Equal("contraseña", Plain(utils.ProcessPassword("contraseña", false, false)));
            string encrypted = Convert.ToBase64String(utils.Encrypt("secreto"));
            // With both flags true, the input is treated as the Base64 of default-key Encrypt
            // output, and the SecureString holds the decrypted text.
            Assert.Equal("secreto", Plain(utils.ProcessPassword(encrypted, true, true)));
        }

        [Fact]
        public void ValidateCertificateAcceptsTheMatchingPairThroughEveryOverload()
        {
            string error;
            Assert.True(utils.ValidateCertificate(Data("csd.cer"), Data("csd.key"), KeyPassword, out error));
            // On success, error is set to an empty string, not null.
            Assert.Equal(string.Empty, error);

            byte[] cer = File.ReadAllBytes(Data("csd.cer"));
            byte[] key = File.ReadAllBytes(Data("csd.key"));
            // The Base64 overload, with its flag set to true.
            Assert.True(utils.ValidateCertificate(Convert.ToBase64String(cer), Convert.ToBase64String(key), KeyPassword, true, out error));
            Assert.True(utils.ValidateCertificate(cer, key, KeyPassword, out error));
            // acento.key pairs with the same certificate but is protected by a non-ASCII password.
            Assert.True(utils.ValidateCertificate(Data("csd.cer"), Data("acento.key"), "contraseña", out error));
        }

        [Fact]
        public void ValidateCertificateRejectsExpiredFutureAndMismatchedPairs()
        {
            string error;
            // Each rejection returns false and sets a fixed message.
            Assert.False(utils.ValidateCertificate(Data("vencido.cer"), Data("csd.key"), KeyPassword, out error));
            Assert.Equal("El certificado ya vencio", error);
            Assert.False(utils.ValidateCertificate(Data("futuro.cer"), Data("csd.key"), KeyPassword, out error));
            Assert.Equal("El certificado aun no es valido", error);
            Assert.False(utils.ValidateCertificate(Data("csd.cer"), Data("otra.key"), KeyPassword, out error));
            Assert.Equal("No se pueden verificar firmas las llave no son pares", error);
        }

        [Fact]
        public void ValidateCertificateAnswersFalseForAWrongPassword()
        {
            string error;
            Assert.False(utils.ValidateCertificate(Data("csd.cer"), Data("csd.key"), "otra", out error));
            // Only checks that some message is set; the text is not pinned.
            Assert.False(string.IsNullOrEmpty(error));
        }

        [Fact]
        public void ValidateCertificateRequiresBase64()
        {
            string error;
            // With the flag false, input that is not Base64 throws ApplicationException instead of
            // returning false.
            Assert.Throws<ApplicationException>(() => utils.ValidateCertificate("cer", "key", KeyPassword, false, out error));
        }

        [Fact]
        public void ValidateCertificateReportsMalformedAndForeignKeys()
        {
            byte[] cer = File.ReadAllBytes(Data("csd.cer"));
            byte[] key = File.ReadAllBytes(Data("csd.key"));
            // Keeps only the first half of the key bytes, so the DER structure ends early.
            byte[] truncated = new byte[key.Length / 2];
            Array.Copy(key, truncated, truncated.Length);

            var pkcs8 = new PKCS8();
            pkcs8.SetParams(utils.ProcessPassword(KeyPassword, false, false), truncated);
            PKIException malformed = Assert.Throws<PKIException>(() => pkcs8.DERPkcs8());
            Assert.Equal(TypeErrorASN1.MalformedDER, malformed.TypeError);
            string error;
            Assert.False(utils.ValidateCertificate(cer, truncated, KeyPassword, out error));
            // ValidateCertificate reports the parser's exception message as its error instead of
            // throwing.
            Assert.Equal(malformed.Message, error);

            pkcs8.SetParams(utils.ProcessPassword(KeyPassword, false, false), File.ReadAllBytes(Data("aes.key")));
            PKIException foreign = Assert.Throws<PKIException>(() => pkcs8.DERPkcs8());
            // aes.key uses an encryption algorithm PKCS8 rejects, and the message names that
            // algorithm's OID.
            Assert.Equal(TypeErrorASN1.UnsupportedAlgorithm, foreign.TypeError);
            Assert.Contains("2.16.840.1.101.3.4.1.42", foreign.Message);
        }

        [Fact]
        public void GetSerialNumberReadsTheCertificateNumber()
        {
            var cert = new X509Certificate2(Data("csd.cer"));
            Assert.Equal("30001000000500003416", utils.getSerialNumber(cert.GetSerialNumber()));
            // A two-byte input gives null rather than a serial string.
            Assert.Null(utils.getSerialNumber(new byte[] { 0x31, 0x32 }));
            byte[] withZero = cert.GetSerialNumber();
            // A zero byte placed inside the serial number makes the result null.
            withZero[5] = 0;
            Assert.Null(utils.getSerialNumber(withZero));
        }
    }
}
