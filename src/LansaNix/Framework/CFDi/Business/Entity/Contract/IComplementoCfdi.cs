namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Complemento que acompaña a un CFDi.
    /// </summary>
    public interface IComplementoCfdi
    {
    }
}
