using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Complementos que acompañan al CFDi.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Complemento
    {
        /// <summary>
        /// Cada complemento se escribe con el nombre de elemento de su tipo concreto; un objeto de
        /// otro tipo hace fallar la serialización XML.
        /// </summary>
        [DataMember]
        [XmlElement("Nomina", typeof(Nomina))]
        [XmlElement("NominaV2", typeof(NominaV2))]
        [XmlElement("ImpuestosLocales", typeof(ImpuestosLocales))]
        [XmlElement("ComplementoINE", typeof(ComplementoINE))]
        [XmlElement("RecepcionPagos", typeof(RecepcionPagos))]
        public ComplementoCfdiBase[] Items { get; set; }
    }
}
