using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Horas extra del complemento de nómina 1.1.
    /// </summary>
    [DataContract]
    public class NominaHorasExtra
    {
    }
}
