namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud de generación de un CFDi.
    /// </summary>
    public interface ICFDiRequest
    {
    }
}
