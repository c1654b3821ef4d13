namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Cuenta predial de un concepto del comprobante.
    /// </summary>
    public class ComprobanteConceptoCuentaPredial
    {
    }
}
