/*
 * Carries four strings about a payment certification, each written by XmlSerializer as an
 * attribute, and has no behaviour of its own.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    public class CertificacionDePago
    {
        /// <summary>
        /// XmlSerializer leaves out any of these attributes whose string is null.
        /// </summary>
        [DataMember, XmlAttribute]
        public string TipoCadenaPago { get; set; }

        [XmlAttribute, DataMember]
        public string CertificadoDigital { get; set; }

        [XmlAttribute, DataMember]
        public string CadenaDePago { get; set; }

        [XmlAttribute, DataMember]
        public string SelloDePago { get; set; }
    }
}
