using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Traslado de los impuestos del comprobante.
    /// </summary>
    [DataContract]
    public class ComprobanteImpuestosTraslado
    {
    }
}
