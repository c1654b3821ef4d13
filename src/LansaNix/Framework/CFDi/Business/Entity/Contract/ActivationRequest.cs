using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Mensaje con el request para la operación de activación.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ActivationRequest : Request
    {
    }
}
