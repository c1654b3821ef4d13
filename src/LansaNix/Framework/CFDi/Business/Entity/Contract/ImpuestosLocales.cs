/*
 * Describes a local-taxes complement as data only. ImpuestosLocales carries decimal totals for
 * withholdings and transfers plus two optional lists, and ImpuestosLocalesTrasladosLocales is the
 * item type of one of those lists. XmlSerializer reads the properties through the Xml attributes
 * and DataContractSerializer through DataMember.
 */
using LansaNix.Framework.CFDi.Common.Entity.Contract.CFDi;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{

    [DataContract]
    public class ImpuestosLocalesTrasladosLocales
    {

        [DataMember(IsRequired = true), XmlAttribute]
        public string ImpLocTrasladado { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal TasadeTraslado { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal Importe { get; set; }
    }

    [DataContract]
    [KnownType(typeof(ImpuestosLocalesRetencionesLocales))]
    [KnownType(typeof(ImpuestosLocalesTrasladosLocales))]
    public sealed class ImpuestosLocales : ComplementoCfdiBase, IComplementoCfdi
    {

        // CAMPOS
        private string versionField;

        // CONSTRUCTORES
        public ImpuestosLocales()
        {
            // DataContractSerializer does not run constructors, so this default only applies to
            // objects built with new; deserialized objects take version from the payload, where
            // IsRequired makes it mandatory.
            this.versionField = "1.0";
        }

        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal TotaldeRetenciones { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public decimal TotaldeTraslados { get; set; }

        [XmlArrayItem(Type = typeof(ImpuestosLocalesRetencionesLocales), ElementName = "RetencionesLocales"), DataMember(IsRequired = false)]
        public List<ImpuestosLocalesRetencionesLocales> RetencionesLocales { get; set; }

        [DataMember(IsRequired = false)]
        [XmlArrayItem(Type = typeof(ImpuestosLocalesTrasladosLocales), ElementName = "TrasladosLocales")]
        public List<ImpuestosLocalesTrasladosLocales> TrasladosLocales { get; set; }

        /// <summary>
        /// The lowercase property name becomes the XML attribute name as written.
        /// </summary>
        [DataMember(IsRequired = true), XmlAttribute]
        public string version
        {
            get { return versionField; }
            set { versionField = value; }
        }
    }
}
