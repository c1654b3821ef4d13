using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Mensaje base de las solicitudes que viajan en OperationRequest.RequestData.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Request
    {
    }
}
