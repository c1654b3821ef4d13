using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LansaNix.Framework.CFDi.Common;
using LansaNix.Framework.CFDi.Common.Entity.Contract.CFDi;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Mensaje con el resquest para la operación de cancelación.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(ElementName = "CFDiCancelacionRequest")]
    public class CFDiCancelacionRequest : Request
    {
        /// <summary>
        /// RFC del emisor.
        /// </summary>
        [DataMember]
        public string RFC { get; set; }

        /// <summary>
        /// Lista de identificadores únicos de los CFDi emitidos/generados que se
        /// cancelaran.
        /// </summary>
        [DataMember]
        public List<Guid> UUIDs { get; set; }

        /// <summary>
        /// PFX del certificado que amparó la generación de los CFDi
        /// a cancelar.
        /// </summary>
        [DataMember]
        public byte[] PFX { get; set; }

        /// <summary>
        /// Contraseña del PFX.
        /// </summary>
        [DataMember]
        public string PasswordPFX { get; set; }

        /// <summary>
        /// CER del certificdo que amparó la generación de los CFDi
        /// a cancelar.
        /// </summary>
        [DataMember]
        public byte[] CERT { get; set; }
    }
}
