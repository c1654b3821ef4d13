/*
 * Holds the fields of a fiscal receipt as plain data members with no logic. The class has no Xml
 * attributes, so XmlSerializer would write each property as a child element named after it.
 */
using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Common.Entity.Contract.CFDi
{
    [DataContract]
    public class ComprobanteConciliacion
    {
        [DataMember]
        public string FolioInterno { get; set; }
        [DataMember]
        public string SerieFisal { get; set; }
        [DataMember]
        public string FolioFiscal { get; set; }
        [DataMember]
        public string SelloDigital { get; set; }
        [DataMember]
        public string CadenaOriginal { get; set; }
        /// <summary>
        /// TipoComprobante and EstatusFactura are plain int codes whose meanings are not defined
        /// here.
        /// </summary>
        [DataMember]
        public int TipoComprobante { get; set; }
        [DataMember]
        public int EstatusFactura { get; set; }
        [DataMember]
        public string CertificadoComprobante { get; set; }
        [DataMember]
        public string UUID { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset FechaTimbrado stays at DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime FechaTimbrado { get; set; }
        [DataMember]
        public string SelloDigitalSat { get; set; }
        [DataMember]
        public string CertificadoSat { get; set; }
    }
}
