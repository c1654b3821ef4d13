namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Operación que solicita OperationHeader.Action.
    /// </summary>
    public enum Operacion
    {
        GeneracionCFDi,
        Activacion,
        InformacionExtra,
        Cancelacion,
        Timbrado
    }
}
