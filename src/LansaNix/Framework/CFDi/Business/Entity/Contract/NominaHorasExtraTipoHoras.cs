namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Tipo de horas extra de la nómina.
    /// </summary>
    public enum NominaHorasExtraTipoHoras
    {
        Dobles,
        Triples
    }
}
