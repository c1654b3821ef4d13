using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Complemento de recepción de pagos.
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    public class RecepcionPagos : ComplementoCfdiBase, IComplementoCfdi
    {
    }
}
