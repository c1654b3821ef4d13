namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Tipo de comprobante, como lo escribe el esquema del CFDI 3.2.
    /// </summary>
    public enum TipoComprobante
    {
        ingreso,
        egreso,
        traslado
    }
}
