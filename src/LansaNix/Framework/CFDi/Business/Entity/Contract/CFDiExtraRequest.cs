using System;
using System.Runtime.Serialization;
using LansaNix.Framework.CFDi.Common;
using LansaNix.Framework.CFDi.Common.Entity.Contract.CFDi;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Mensaje que contiene la información para obtener información extra del CFDI
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class CFDiExtraRequest : Request
    {
        /// <summary>
        /// Not required. If the caller omits it, it arrives as Guid.Empty instead of failing
        /// deserialization.
        /// </summary>
        [DataMember]
        public Guid ComprobanteID { get; set; }

        /// <summary>
        /// Like ComprobanteID, these members are optional in the data contract; a missing string
        /// arrives as null.
        /// </summary>
        [DataMember]
        public string FolioComprobante { get; set; }

        [DataMember]
        public string RFCEmisor { get; set; }

        [DataMember]
        public string Data { get; set; }
    }
}
