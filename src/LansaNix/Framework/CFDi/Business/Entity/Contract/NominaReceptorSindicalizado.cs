namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Indica si el receptor de la nómina está sindicalizado.
    /// </summary>
    public enum NominaReceptorSindicalizado
    {
        Sí,
        No
    }
}
