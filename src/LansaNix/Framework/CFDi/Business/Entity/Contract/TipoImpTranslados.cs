namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Impuesto trasladado.
    /// </summary>
    public enum TipoImpTranslados
    {
        IVA,
        IEPS
    }
}
