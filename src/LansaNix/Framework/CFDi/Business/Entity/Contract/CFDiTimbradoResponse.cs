using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using LansaNix.Framework.CFDi.Common;
using LansaNix.Framework.CFDi.Common.Entity.Contract.CFDi;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Operación para timbrar un nuevo CFDi.
    /// </summary>
    [DataContract]
    public class CFDiTimbradoResponse : OperationResult
    {
         /// <summary>
        /// XML del CFDi incluyendo la sección del CFDi
        /// </summary>
        [DataMember, XmlElement]
        public XmlElement Factura { get; set; }

        /// <summary>
        /// UUID del acuse de recepción del envío del CFDi al SAT (un UDDI) .
        /// </summary>
        [XmlAttribute, DataMember]
        public string UUID { get; set; }

         [XmlAttribute, DataMember]
        public DateTime FechaRespuesta { get; set; }

         /// <summary>
         /// Sent as base64 in both XML and data contract form; a null array carries no content.
         /// </summary>
         [DataMember, XmlElement]
         public byte[] VersionImpresa { get; set; }

         /// <summary>
         /// The DateTime Kind affects the output, so Local and Utc values are written with
         /// different offsets.
         /// </summary>
         [XmlAttribute, DataMember]
         public DateTime FechaFactura { get; set; }
    }
}
