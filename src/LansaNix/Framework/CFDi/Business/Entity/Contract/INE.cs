using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [System.SerializableAttribute()]
    [DataContract]
    [KnownType(typeof(INEEntidad))]
    [KnownType(typeof(INEEntidadContabilidad))]
    public class ComplementoINE : ComplementoCfdiBase, IComplementoCfdi
    {
        public ComplementoINE()
        {
            Version = "1.1";
        }

        [DataMember, XmlElement("Entidad")]
        public INEEntidad[] Entidad { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public string Version { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public string TipoProceso { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public string TipoComite { get; set; }

        [XmlIgnore, DataMember]
        public bool TipoComiteSpecified { get; set; }

        [DataMember, XmlAttribute]
        public int IdContabilidad { get; set; }

        [XmlIgnore, DataMember]
        public bool IdContabilidadSpecified { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.sat.gob.mx/ine")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [KnownType(typeof(INEEntidadContabilidad))]
    [System.SerializableAttribute()]
    [DataContract]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class INEEntidad
    {

        [DataMember]
        [XmlElement("Contabilidad")]
        public INEEntidadContabilidad[] Contabilidad { get; set; }

        [DataMember, XmlAttribute]
        public string ClaveEntidad { get; set; }

        [XmlAttribute, DataMember]
        public string Ambito { get; set; }

        [DataMember, XmlIgnore]
        public bool AmbitoSpecified { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.sat.gob.mx/ine")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [DataContract]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class INEEntidadContabilidad
    {

        [XmlAttribute, DataMember]
        public int IdContabilidad { get; set; }
    }
}
