using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Concepto de la solicitud de CFDi.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Concepto
    {
    }
}
