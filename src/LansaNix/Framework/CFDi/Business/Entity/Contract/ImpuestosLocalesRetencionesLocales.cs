using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Retención local del complemento de impuestos locales.
    /// </summary>
    [DataContract]
    public class ImpuestosLocalesRetencionesLocales
    {
    }
}
