using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Receptor de la solicitud de CFDi.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Receptor
    {
    }
}
