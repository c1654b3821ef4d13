using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Mensaje base de las respuestas de una operación.
    /// </summary>
    [DataContract]
    public class OperationResult
    {
    }
}
