using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Información de descuento de la solicitud de CFDi.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Descuento
    {
    }
}
