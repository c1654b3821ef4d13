/*
 * Decrypts a password-protected PKCS#8 RSA private key in DER and builds RSACryptoServiceProvider
 * objects from private or public key bytes. SetParams must run before DERPkcs8. DERPkcs8 walks the
 * key with the nested DerReader and checks each algorithm identifier against the OID constants. It
 * then derives a Triple DES key from the password with PBKDF2, decrypts, and parses the inner RSA
 * key. A structural problem raises PKIException tagged MalformedDER, and an unexpected algorithm
 * raises one tagged UnsupportedAlgorithm; DecodeX509PublicKey does not use the stored state.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using FenveRex.Crypto;

namespace LansaNix.Framework.CFDi.Common.Crypto
{
    /// <summary>
    /// Lee la llave privada de un CSD (.key): un EncryptedPrivateKeyInfo PKCS#8 en DER, cifrado con
    /// PBES2, PBKDF2 (HMAC-SHA1) y DES-EDE3-CBC.
    /// </summary>
    public class PKCS8
    {
        /// <summary>
        /// ReadHeader compares the first byte of each element against one of these tag values
        /// exactly.
        /// </summary>
        private const byte Integer = 0x02;
        private const byte OctetString = 0x04;
        private const byte ObjectIdentifier = 0x06;
        private const byte Sequence = 0x30;

        /// <summary>
        /// Compared as plain strings with ToOid's dotted output, so the text format must match
        /// exactly.
        /// </summary>
        private const string OidPBES2 = "1.2.840.113549.1.5.13";
        private const string OidPBKDF2 = "1.2.840.113549.1.5.12";
        private const string OidHmacWithSHA1 = "1.2.840.113549.2.7";
        private const string OidDesEde3Cbc = "1.2.840.113549.3.7";
        private const string OidRsaEncryption = "1.2.840.113549.1.1.1";

        private SecureString password;
        private byte[] privateKey;

        /// <summary>
        /// DeriveKey reads the password later, so the SecureString must not be disposed before
        /// DERPkcs8 runs.
        /// </summary>
        public void SetParams(SecureString password, byte[] privateKey)
        {
            this.password = password;
            this.privateKey = privateKey;
        }

        /// <summary>
        /// Descifra la llave con la contraseña y la regresa como RSACryptoServiceProvider. Una
        /// contraseña equivocada suele terminar en la CryptographicException del descifrado.
        /// </summary>
        public RSACryptoServiceProvider DERPkcs8()
        {
            // Each ReadSequence returns a child reader over that sequence's content and moves the
            // parent past it, so the reads below follow the ASN.1 field order: algorithm
            // identifier, then encrypted data.
            DerReader encryptedPrivateKeyInfo = new DerReader(privateKey).ReadSequence();
            DerReader encryptionAlgorithm = encryptedPrivateKeyInfo.ReadSequence();
            RequireAlgorithm(encryptionAlgorithm, OidPBES2);
            DerReader pbes2 = encryptionAlgorithm.ReadSequence();
            DerReader keyDerivation = pbes2.ReadSequence();
            RequireAlgorithm(keyDerivation, OidPBKDF2);
            DerReader pbkdf2 = keyDerivation.ReadSequence();
            byte[] salt = pbkdf2.Read(OctetString);
            int iterations = ToInt32(pbkdf2.Read(Integer));
            // PBKDF2 parameters are salt, iteration count, an optional key length and an optional
            // PRF. The key length is skipped because the cipher fixes it, and an absent PRF means
            // the HMAC-SHA1 default.
            if (pbkdf2.HasData && pbkdf2.NextTag == Integer)
            {
                pbkdf2.Read(Integer);
            }
            if (pbkdf2.HasData)
            {
                RequireAlgorithm(pbkdf2.ReadSequence(), OidHmacWithSHA1);
            }
            DerReader cipher = pbes2.ReadSequence();
            RequireAlgorithm(cipher, OidDesEde3Cbc);
            byte[] iv = cipher.Read(OctetString);
            byte[] encryptedData = encryptedPrivateKeyInfo.Read(OctetString);

            byte[] privateKeyInfoBytes;
            using (TripleDES tripleDes = TripleDES.Create())
            {
                tripleDes.Mode = CipherMode.CBC;
                tripleDes.Padding = PaddingMode.PKCS7;
                // TripleDES has a default KeySize of 192 bits, so 24 bytes are derived.
                tripleDes.Key = DeriveKey(salt, iterations, tripleDes.KeySize / 8);
                tripleDes.IV = iv;
                using (ICryptoTransform decryptor = tripleDes.CreateDecryptor())
                {
                    // With a wrong password the PKCS7 padding check usually fails here with
                    // CryptographicException; if garbage happens to pass, the DER parse below
                    // fails with MalformedDER instead.
                    privateKeyInfoBytes = decryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
                }
            }

            DerReader privateKeyInfo = new DerReader(privateKeyInfoBytes).ReadSequence();
            privateKeyInfo.Read(Integer);
            RequireAlgorithm(privateKeyInfo.ReadSequence(), OidRsaEncryption);
            DerReader rsaPrivateKey = new DerReader(privateKeyInfo.Read(OctetString)).ReadSequence();
            // Skips the RSAPrivateKey version; the fields that follow are modulus, public
            // exponent, private exponent, prime1, prime2, exponent1, exponent2 and coefficient, in
            // that order.
            rsaPrivateKey.Read(Integer);
            byte[] modulus = Unsigned(rsaPrivateKey.Read(Integer));
            // ImportParameters expects D as long as the modulus and the CRT values at half that
            // length, so they are left-padded. A 2048-bit key has a 256-byte modulus after the DER
            // sign byte is dropped, so half is 128; a 129-byte modulus gives 65.
            int half = (modulus.Length + 1) / 2;
            RSAParameters parameters = new RSAParameters();
            parameters.Modulus = modulus;
            parameters.Exponent = Unsigned(rsaPrivateKey.Read(Integer));
            parameters.D = Unsigned(rsaPrivateKey.Read(Integer), modulus.Length);
            parameters.P = Unsigned(rsaPrivateKey.Read(Integer), half);
            parameters.Q = Unsigned(rsaPrivateKey.Read(Integer), half);
            parameters.DP = Unsigned(rsaPrivateKey.Read(Integer), half);
            parameters.DQ = Unsigned(rsaPrivateKey.Read(Integer), half);
            parameters.InverseQ = Unsigned(rsaPrivateKey.Read(Integer), half);
            return Import(parameters);
        }

        /// <summary>
        /// Regresa la llave pública tal como la da X509Certificate2.GetPublicKey(): la secuencia
        /// RSAPublicKey de módulo y exponente.
        /// </summary>
        public RSACryptoServiceProvider DecodeX509PublicKey(byte[] publicKey)
        {
            // Expects the bare RSAPublicKey sequence, not a SubjectPublicKeyInfo wrapper; any
            // elements after the exponent are ignored.
            DerReader rsaPublicKey = new DerReader(publicKey).ReadSequence();
            RSAParameters parameters = new RSAParameters();
            parameters.Modulus = Unsigned(rsaPublicKey.Read(Integer));
            parameters.Exponent = Unsigned(rsaPublicKey.Read(Integer));
            return Import(parameters);
        }

        /// <summary>
        /// Shared by both public entry points; the caller owns the returned provider.
        /// </summary>
        private static RSACryptoServiceProvider Import(RSAParameters parameters)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(parameters);
            return rsa;
        }

        /// <summary>
        /// PBKDF2 con HMAC-SHA1 sobre la contraseña en UTF-8.
        /// </summary>
        private byte[] DeriveKey(byte[] salt, int iterations, int length)
        {
            // The password is copied from the SecureString into an unmanaged UTF-16 buffer, then
            // into a char array for UTF-8 encoding. The finally block zeroes all three copies and
            // frees the buffer, even when derivation throws.
            char[] passwordChars = new char[password.Length];
            byte[] passwordBytes = null;
            IntPtr unicode = Marshal.SecureStringToGlobalAllocUnicode(password);
            try
            {
                Marshal.Copy(unicode, passwordChars, 0, passwordChars.Length);
                passwordBytes = Encoding.UTF8.GetBytes(passwordChars);
                // This Rfc2898DeriveBytes constructor uses HMAC-SHA1, the only PRF DERPkcs8
                // accepts.
                using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(passwordBytes, salt, iterations))
                {
                    return pbkdf2.GetBytes(length);
                }
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(unicode);
                Array.Clear(passwordChars, 0, passwordChars.Length);
                if (passwordBytes != null)
                {
                    Array.Clear(passwordBytes, 0, passwordBytes.Length);
                }
            }
        }

        private static void RequireAlgorithm(DerReader algorithmIdentifier, string oid)
        {
            // Reads the OBJECT IDENTIFIER that opens the AlgorithmIdentifier; any parameters after
            // it are left for the caller to read.
            string found = ToOid(algorithmIdentifier.Read(ObjectIdentifier));
            if (found != oid)
            {
                throw new PKIException("Algoritmo no soportado en la llave: " + found, TypeErrorASN1.UnsupportedAlgorithm);
            }
        }

        private static string ToOid(byte[] value)
        {
            if (value.Length == 0)
            {
                throw Malformed();
            }
            StringBuilder oid = new StringBuilder();
            // The first byte packs the first two arcs as 40 * X + Y, and each later arc is
            // base-128 with the high bit set on every byte except the last. For 2A 86 48: 42 gives
            // 1.2, then (6 << 7) + 0x48 = 840.
            oid.Append(value[0] / 40).Append('.').Append(value[0] % 40);
            long arc = 0;
            for (int i = 1; i < value.Length; i++)
            {
                arc = (arc << 7) + (value[i] & 0x7F);
                if ((value[i] & 0x80) == 0)
                {
                    oid.Append('.').Append(arc);
                    arc = 0;
                }
            }
            return oid.ToString();
        }

        private static int ToInt32(byte[] value)
        {
            // Accepts only non-negative values of one to four content bytes so the result fits in
            // an int; for example 08 00 yields 2048.
            if (value.Length == 0 || value.Length > 4 || (value[0] & 0x80) != 0)
            {
                throw Malformed();
            }
            int result = 0;
            foreach (byte b in value)
            {
                result = (result << 8) | b;
            }
            return result;
        }

        /// <summary>
        /// Quita los ceros a la izquierda (el byte de signo) del INTEGER y, si se pide una longitud,
        /// lo rellena con ceros a la izquierda hasta ella.
        /// </summary>
        private static byte[] Unsigned(byte[] value, int length = 0)
        {
            int start = 0;
            // The loop stops one byte short of the end, so an all-zero INTEGER still yields one
            // zero byte. A 257-byte modulus starting with 00 becomes 256 bytes. Length 128 with a
            // 127-byte value adds one leading zero, and a value longer than length is kept whole.
            while (start < value.Length - 1 && value[start] == 0)
            {
                start++;
            }
            int size = value.Length - start;
            if (size > length)
            {
                length = size;
            }
            byte[] result = new byte[length];
            Buffer.BlockCopy(value, start, result, length - size, size);
            return result;
        }

        /// <summary>
        /// Returns the exception instead of throwing it, so callers write throw Malformed() and the
        /// compiler sees that branch end.
        /// </summary>
        private static PKIException Malformed()
        {
            return new PKIException("La llave no tiene una estructura DER valida", TypeErrorASN1.MalformedDER);
        }

        /// <summary>
        /// Lector de los elementos DER que están entre dos posiciones de un arreglo.
        /// </summary>
        private sealed class DerReader
        {
            /// <summary>
            /// Readers made by ReadSequence share this array and differ only in their start and end
            /// window.
            /// </summary>
            private readonly byte[] data;
            private readonly int end;
            private int position;

            public DerReader(byte[] data)
                : this(data, 0, data.Length)
            {
            }

            private DerReader(byte[] data, int start, int end)
            {
                this.data = data;
                this.position = start;
                this.end = end;
            }

            public bool HasData
            {
                get { return position < end; }
            }

            public byte NextTag
            {
                get
                {
                    if (!HasData)
                    {
                        throw Malformed();
                    }
                    return data[position];
                }
            }

            public DerReader ReadSequence()
            {
                int length = ReadHeader(Sequence);
                DerReader content = new DerReader(data, position, position + length);
                position += length;
                return content;
            }

            public byte[] Read(byte tag)
            {
                int length = ReadHeader(tag);
                byte[] content = new byte[length];
                Buffer.BlockCopy(data, position, content, 0, length);
                position += length;
                return content;
            }

            private int ReadHeader(byte tag)
            {
                if (NextTag != tag)
                {
                    throw Malformed();
                }
                position++;
                if (!HasData)
                {
                    throw Malformed();
                }
                // Lengths below 0x80 are short form. 0x81 to 0x84 mean one to four length bytes
                // follow, so 82 01 00 is 256. The indefinite form 0x80 and longer length fields
                // are rejected.
                int length = data[position++];
                if (length > 0x80 && length <= 0x84)
                {
                    int count = length & 0x7F;
                    if (end - position < count)
                    {
                        throw Malformed();
                    }
                    length = 0;
                    for (int i = 0; i < count; i++)
                    {
                        length = (length << 8) | data[position++];
                    }
                }
                else if (length >= 0x80)
                {
                    throw Malformed();
                }
                // A four-byte length can wrap to a negative int, and any length that runs past
                // this reader's window is refused, so Read and ReadSequence never index beyond
                // end.
                if (length < 0 || length > end - position)
                {
                    throw Malformed();
                }
                return length;
            }
        }
    }
}
