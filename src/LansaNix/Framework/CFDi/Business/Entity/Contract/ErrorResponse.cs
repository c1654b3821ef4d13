using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Mensaje de respuesta para indicar que el estado de una Operación termino con errores.
    /// </summary>
    [DataContract(Namespace = "http://services.lansanix.example/cfdi/v1/")]
    public sealed class ErrorResponse : OperationResult
    {
        /// <summary>
        /// Código de error que se envia en la respuesta.
        /// </summary>
        [XmlAttribute, DataMember(Order = 0)]
        public string ErrorID { get; set; }
        // Explicación detallada del error.
        [XmlElement, DataMember(Order = 1)]
        public string Mensaje { get; set; }
    }
}
