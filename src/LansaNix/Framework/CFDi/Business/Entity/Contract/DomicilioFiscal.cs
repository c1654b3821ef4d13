/*
 * Fiscal address contract with nine string fields. Each field is both a WCF data member and an XML
 * attribute, so an address serializes as a single element with attributes. Emisor uses it for both
 * its fiscal address and its place of issue.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    public class DomicilioFiscal
    {
        [DataMember]
        [XmlAttribute()]
        public string Calle { get; set; }
        [DataMember]
        [XmlAttribute()]
        public string CodigoPostal { get; set; }
        [DataMember]
        [XmlAttribute()]
        public string Colonia { get; set; }
        [DataMember]
        [XmlAttribute()]
        public string Localidad { get; set; }
        [DataMember]
        [XmlAttribute()]
        public string Ciudad { get; set; }
        [DataMember]
        [XmlAttribute()]
        public string Pais { get; set; }
        [DataMember]
        [XmlAttribute()]
        public string NumeroExterior { get; set; }
        [DataMember]
        [XmlAttribute()]
        public string NumeroInterior { get; set; }
        [DataMember]
        [XmlAttribute()]
        public string EntidadFederativa { get; set; }
    }
}
