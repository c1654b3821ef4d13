namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Impuesto retenido.
    /// </summary>
    public enum TipoImpRetenidos
    {
        ISR,
        IVA
    }
}
