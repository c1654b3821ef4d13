namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Impuesto retenido del comprobante.
    /// </summary>
    public enum ComprobanteImpuestosRetencionImpuesto
    {
        ISR,
        IVA
    }
}
