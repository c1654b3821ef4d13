/*
 * Issuer data contract. Through IExtensibleDataObject, DataContractSerializer keeps members it
 * does not recognise in ExtensionData and writes them back out, so newer payloads survive a round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [Serializable]
    [DataContract(Name = "Emisor")]
    public class Emisor : IExtensibleDataObject
    {
        private ExtensionDataObject _extensionData;
        /// <summary>
        /// Obtiene o establece la razon social
        /// </summary>
        [DataMember]
        [XmlAttribute()]
        public string RazonSocial { get; set; }
        /// <summary>
        /// Obtiene o establece el RFC
        /// </summary>
        [DataMember]
        [XmlAttribute()]
        public String RFC { get; set; }

        [DataMember]
        [XmlElement()]
        public byte[] CertificadoDigital{ get; set; }

        [DataMember]
        [XmlElement()]
        public DomicilioFiscal DomicilioFiscal { get; set; }

        [DataMember]
        [XmlElement()]
        public DomicilioFiscal LugarExpedicion { get; set; }

        [DataMember]
        [XmlAttribute()]
        public string Sucursal { get; set; }

        [DataMember]
        [XmlAttribute()]
        public string ClaveSucursal { get; set; }

        /// <summary>
        /// EmitDefaultValue true writes a null list explicitly. XmlArrayItem names each entry
        /// "RegimenessFiscal" as spelled.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [XmlArrayItem(Type = typeof(string), ElementName = "RegimenessFiscal")]
        public List<string> RegimenesFiscales { get; set; }

        [XmlIgnore()]
        [IgnoreDataMember()]
        public ExtensionDataObject ExtensionData
        {
            get { return _extensionData; }
            set { _extensionData = value; }
        }
    }

    /// <summary>
    /// Adds no members; its separate contract name lets it travel as a distinct type.
    /// </summary>
    [Serializable]
    [DataContract(Name = "EmisorV2")]
    public class EmisorV2 : Emisor
    {
    }
}
