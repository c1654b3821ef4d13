/*
 * Models the tax section of a CFDi as data for both XmlSerializer and DataContractSerializer.
 * Impuestos holds two decimal totals as attributes and two lists whose items are ImpuestoTranslado
 * and ImpuestoRetencion. Nothing here computes the totals from the items or checks that they
 * match.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    [KnownType(typeof(ImpuestoTranslado))]
    [KnownType(typeof(ImpuestoRetencion))]
    public sealed class Impuestos
    {
        /// <summary>
        /// There is no matching Specified flag, so XmlSerializer always writes this decimal, and an
        /// unset total appears as 0 instead of being left out.
        /// </summary>
        [DataMember(IsRequired = false), XmlAttribute]
        public decimal TotalImpuestosRetenidos { get; set; }

        [XmlAttribute, DataMember(IsRequired = false)]
        public decimal TotalImpuestosTransladados { get; set; }

        /// <summary>
        /// XmlSerializer nests the items under a Transladados wrapper, each item as a Transladado
        /// element; a null list writes no wrapper.
        /// </summary>
        [XmlArrayItem(Type = typeof(ImpuestoTranslado), ElementName = "Transladado"), DataMember(IsRequired = false)]
        public List<ImpuestoTranslado> Transladados { get; set; }

        [XmlArrayItem(Type = typeof(ImpuestoRetencion), ElementName = "Retencion"), DataMember(IsRequired = false)]
        public List<ImpuestoRetencion> Retenciones { get; set; }
    }

    [DataContract]
    [KnownType(typeof(TipoImpTranslados))]
    public class ImpuestoTranslado
    {
        [XmlAttribute, DataMember(IsRequired = true)]
        public string Nombre { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public decimal Tasa { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal Importe { get; set; }

        /// <summary>
        /// XmlSerializer writes the enum member name as the attribute text.
        /// </summary>
        [XmlAttribute, DataMember(IsRequired = true)]
        public TipoImpTranslados TipoImpuesto { get; set; }

        [XmlAttribute, DataMember(IsRequired = false)]
        public string TipoFactor { get; set; }
    }

    [KnownType(typeof(TipoImpRetenidos))]
    [DataContract]
    public class ImpuestoRetencion
    {
        [DataMember(IsRequired = true), XmlAttribute]
        public string Nombre { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public decimal Importe { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public TipoImpRetenidos TipoImpuesto { get; set; }
    }
}
