using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Common;
using LansaNix.Framework.CFDi.Common.Entity.Contract.CFDi;
using System.Xml.Serialization;
namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Mensaje con el resquest para la operación de cancelación siguiendo el nuevo
    /// esquema de cancelación definido en enero 2014 solicitado por el SAT como parte
    /// de mejoras al esquema actual de cancelación de CFDi.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(ElementName = "CFDiCancelacionNuevoEsquemaRequest")]
    public class CFDiCancelacionNuevoEsquemaRequest : Request
    {
        /// <summary>
        /// RFC del emisor.
        /// </summary>
        [DataMember]
        public string RFC { get; set; }

        /// <summary>
        /// Lista de identificadores únicos de los CFDi emitidos/generados que se
        /// cancelaran siguiendo el nuevo esquema de cancelación definido en enero 2014 solicitado
        /// por el SAT.
        /// </summary>
        [DataMember]
        public List<Guid> UUIDs { get; set; }


        /// <summary>
        /// Lista de identificadores únicos de las respuestas de aceptaciòn de los UUIDS emitidos.
        /// </summary>
        [DataMember]
        public List<string> UUIDRespuestas { get; set; }

        /// <summary>
        /// Certificado que amparo la emisión de los CFDi.
        /// </summary>
        [DataMember]
        public byte[] CERT { get; set; }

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
    }
}
