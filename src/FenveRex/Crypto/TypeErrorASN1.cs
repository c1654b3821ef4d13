namespace FenveRex.Crypto
{
    /// <summary>
    /// Tipo de falla que reporta PKCS8 al leer una llave.
    /// </summary>
    public enum TypeErrorASN1
    {
        /// <summary>
        /// El DER está mal formado: una etiqueta inesperada o una longitud fuera de los datos.
        /// </summary>
        MalformedDER,

        /// <summary>
        /// La llave nombra un algoritmo distinto de PBES2, PBKDF2 con HMAC-SHA1, DES-EDE3-CBC o RSA.
        /// </summary>
        UnsupportedAlgorithm
    }
}
