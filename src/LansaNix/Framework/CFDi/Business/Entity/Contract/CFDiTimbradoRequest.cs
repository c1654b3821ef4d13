using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Mensaje con el request para la operación de timbrado de un CFDi.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CFDiTimbradoRequest : Request
    {
    }
}
