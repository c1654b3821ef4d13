/*
 * Provides Triple DES encryption and decryption keyed from a SHA-512 hash of a passphrase, plus a
 * check that a certificate and a private key belong together. Encrypt and Decrypt build the key
 * and IV the same way, so data decrypts only under the passphrase it was encrypted with; the
 * overloads that take no key use the built-in passphrase. ProcessPassword puts Decrypt's output,
 * or raw bytes, into a SecureString. ValidateCertificate uses ProcessPassword to hand the key
 * password to PKCS8, then runs a sign-and-verify test. Many failures come back as null or false
 * rather than as exceptions.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using LansaNix.Framework.CFDi.Common.Crypto;

namespace FenveRex.Crypto
{
    public class Utils
    {
        /// <summary>
        /// Passphrase used by every overload that takes no key and by ProcessPassword. Changing it
        /// leaves data encrypted under the old value unreadable.
        /// </summary>
        private const string Password = @"<ENCRYPTION_PASSWORD_PLACEHOLDER>";

        #region Methods

        public byte[] Encrypt(string data)
        {
            // Text is encoded as UTF-8 before encryption, so readers must decode with UTF-8 too,
            // as ProcessPassword does.
            return Encrypt(Encoding.UTF8.GetBytes(data), Password);
        }

        public byte[] Encrypt(byte[] data, string keyRSA)
        {
            TripleDES myTripleDes;
            var sha = new SHA512Managed();

            byte[] sha512Bytes = null;
            CryptoStream cryptoStream = null;
            byte[] finalKey;
            var initVector = new byte[8];

            try
            {
                myTripleDes = TripleDES.Create();
                // Encoding.ASCII turns non-ASCII characters into '?', so passphrases that differ
                // only in such characters give the same key.
                sha512Bytes = sha.ComputeHash(Encoding.ASCII.GetBytes(keyRSA));
                sha.Clear();
                // With TripleDES's default 192-bit key size this copies hash bytes 0 to 23 into
                // the key. The IV loop below takes bytes 1 to 8, so both come from the same
                // 64-byte hash.
                finalKey = new byte[myTripleDes.KeySize/8];
                for (int i = 0; i < myTripleDes.KeySize/8; i++)
                {
                    finalKey[i] = sha512Bytes[i];
                }
                for (int j = 0; j < 8; j++)
                {
                    initVector[j] = sha512Bytes[j + 1];
                }
                myTripleDes.Key = finalKey;
                myTripleDes.IV = initVector;
                var msOutput = new MemoryStream();
                cryptoStream = new CryptoStream(msOutput, myTripleDes.CreateEncryptor(), CryptoStreamMode.Write);
                cryptoStream.Write(data, 0, data.Length);
                // FlushFinalBlock writes the last padded block; without it the output would lack
                // its final bytes. ToArray still works after Close because MemoryStream allows
                // ToArray on a closed stream.
                cryptoStream.FlushFinalBlock();
                cryptoStream.Close();
                return msOutput.ToArray();
            }
            catch (Exception)
            {
                // Any failure, including null data or a null passphrase, yields null instead of an
                // exception.
                return null;
            }
        }

        public byte[] Decrypt(String data, bool inBase64)
        {
            // Base64 decoding happens outside any try block, so malformed Base64 throws
            // FormatException instead of returning null.
            if (inBase64)
                return Decrypt(Convert.FromBase64String(data), Password);
            else
                return Decrypt(Encoding.UTF8.GetBytes(data), Password);
        }

        public byte[] Decrypt(byte[] data)
        {
            return Decrypt(data, Password);
        }

        /// <summary>
        /// Must derive the key and IV exactly as Encrypt does. A wrong passphrase or corrupted
        /// input usually fails the padding check in FlushFinalBlock and returns null.
        /// </summary>
        public byte[] Decrypt(byte[] data, string keyRSA)
        {
            TripleDES myTripleDes;
            var sha = new SHA512Managed();

            byte[] sha512Bytes = null;
            CryptoStream cryptoStream = null;
            byte[] finalKey;
            var initVector = new byte[8];

            try
            {
                myTripleDes = TripleDES.Create();
                sha512Bytes = sha.ComputeHash(Encoding.ASCII.GetBytes(keyRSA));
                sha.Clear();
                finalKey = new byte[myTripleDes.KeySize / 8];
                for (int i = 0; i < myTripleDes.KeySize / 8; i++)
                {
                    finalKey[i] = sha512Bytes[i];
                }
                for (int j = 0; j < 8; j++)
                {
                    initVector[j] = sha512Bytes[j + 1];
                }
                myTripleDes.Key = finalKey;
                myTripleDes.IV = initVector;


                var msOutput = new MemoryStream();
                cryptoStream = new CryptoStream(msOutput, myTripleDes.CreateDecryptor(), CryptoStreamMode.Write);
                cryptoStream.Write(data, 0, data.Length);
                cryptoStream.FlushFinalBlock();
                cryptoStream.Close();
                return msOutput.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        public SecureString ProcessPassword(String data, bool inBase64, bool isEncrypt)
        {
            if (inBase64)
                return ProcessPassword(Convert.FromBase64String(data), isEncrypt);
            else
                return ProcessPassword(Encoding.UTF8.GetBytes(data), isEncrypt);
        }

        /// <summary>
        /// A true Encrypt flag means the input is ciphertext, which is decrypted with the built-in
        /// passphrase; false treats the bytes as plain UTF-8. If decryption yields null, GetChars
        /// throws and the method returns null.
        /// </summary>
        public SecureString ProcessPassword(byte[] passwordEncrypt, bool Encrypt)
        {
            byte[] dataArray = null;
            try
            {
                if (Encrypt)
                {
                    dataArray = Decrypt(passwordEncrypt, Password);
                }
                else
                {
                    dataArray = passwordEncrypt;
                }
                SecureString secureString = new SecureString();
                char[] chars = Encoding.UTF8.GetChars(dataArray);
                for (int i = 0; i < chars.Length; i++)
                {
                    secureString.InsertAt(i, chars[i]);
                }
                return secureString;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool ValidateCertificate(string certPath, string PrivateKeyPath, string password, out string error)
        {
            return ValidateCertificate(FileIO.ReadFile(certPath), FileIO.ReadFile(PrivateKeyPath), password, out error);
        }

        public bool ValidateCertificate(string certB64, string privateKeyB64, string password, bool inBase64, out string error)
        {
            // Only Base64 input is accepted. False throws ApplicationException instead of
            // reporting through error.
            if (inBase64)
            {
                return ValidateCertificate(Convert.FromBase64String(certB64), Convert.FromBase64String(privateKeyB64), password, out error);
            }
            else
                throw new ApplicationException("No se encuentra codificados en base 64");
        }

        public bool ValidateCertificate(byte[] certArray, byte[] privateKeyArray, string password, out string error)
        {
            try
            {
                // Fixed four-byte message that is signed and then verified below. Only the fact
                // that both keys process the same bytes matters.
                byte[] testArray = new byte[] { (byte)'H', (byte)'o', (byte)'l', (byte)'a' };
                X509Certificate2 cert = new X509Certificate2(certArray);
                // Validity is checked against local time. A certificate whose NotAfter equals the
                // current moment already counts as expired.
                if (cert.NotAfter <= DateTime.Now)
                {
                    error = "El certificado ya vencio";
                    return false;
                }

                if (cert.NotBefore > DateTime.Now)
                {
                    error = "El certificado aun no es valido";
                    return false;
                }
                PKCS8 pkcs8 = new PKCS8();                
                // Both flags are false, so the password reaches PKCS8 as plain UTF-8 text, neither
                // Base64-decoded nor decrypted.
                pkcs8.SetParams(ProcessPassword(password, false, false), privateKeyArray);
                RSACryptoServiceProvider privateKey = pkcs8.DERPkcs8();
                RSACryptoServiceProvider publicKey = pkcs8.DecodeX509PublicKey(cert.GetPublicKey());
                // Verification with the certificate's public key succeeds only when it pairs with
                // the private key that made the signature, and this check relies on that.
                byte[] data = privateKey.SignData(testArray, new MD5CryptoServiceProvider());
                if (publicKey.VerifyData(testArray, new MD5CryptoServiceProvider(), data))
                {
                    error = String.Empty;
                    return true;
                }
                else
                {
                    error = "No se pueden verificar firmas las llave no son pares";
                    return false;
                }
            }
            catch (CryptographicException cryptEx)
            {
                // CryptographicException and PKIException become a false result carrying their
                // message; any other exception is rethrown to the caller.
                error = cryptEx.Message;
                return false;
            }
            catch (PKIException pkiEx)
            {
                error = pkiEx.Message;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public String getSerialNumber(byte[] serial)
        {
            int n = 0;

            // Only 20-byte serials are handled, and any zero byte gives null. hex[n] takes
            // serial[19 - n] as one char per byte, so a serial ending in 0x41 yields a string
            // starting with 'A'.
            if (serial.Length == 20)
            {
                char[] hex = new char[serial.Length];
                int i;

                for (i = serial.Length - 1, n = 0; n < serial.Length; --i, ++n)
                {
                    if (serial[n] != 0)
                        hex[n] = (char)serial[i];
                    else
                        return null;
                }

                return new string(hex);
            }
            else
                return null;
        }
        #endregion
    }
}
