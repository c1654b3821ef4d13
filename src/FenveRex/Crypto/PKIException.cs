/*
 * Exception that carries an ASN.1 error category, kept both as the TypeErrorASN1 value and as its
 * integer code; ValidateCertificate turns its message into a false result.
 */
using System;

namespace FenveRex.Crypto
{
    public sealed class PKIException: Exception
    {
        public int CodeError { get; private set; }

        public TypeErrorASN1 TypeError { get; private set; }

        public PKIException()
            : base()
        {

        }

        public PKIException(string message, TypeErrorASN1 errorType): base(message)
        {
            this.CodeError = (int)errorType;
            this.TypeError = errorType;       
        }
    }
}
