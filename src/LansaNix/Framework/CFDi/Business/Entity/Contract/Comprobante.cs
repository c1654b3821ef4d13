/*
 * Classes that XmlSerializer maps to and from the parts of a comprobante document: issuer and
 * receiver with their addresses, line items with their nested parts, customs data and
 * property-account entries, open-ended complement and addenda containers, and the tax summary. A
 * property marked as an XML attribute becomes an attribute with exactly the property's name. An
 * unmarked complex property becomes a child element of the same name and is left out when null. A
 * bool property ending in Specified is paired by XmlSerializer with the value property of the same
 * stem and decides whether that optional attribute is written. The tax classes also carry
 * data-contract markings so they can pass through DataContractSerializer.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    public class ComprobanteEmisor
    {

        /// <summary>
        /// Written as a DomicilioFiscal child element whose address parts are all attributes;
        /// ExpedidoEn below follows the same rule with the other address type.
        /// </summary>
        public t_UbicacionFiscal DomicilioFiscal { get; set; }

        public t_Ubicacion ExpedidoEn { get; set; }

        /// <summary>
        /// Each entry becomes its own RegimenFiscal element directly under the issuer, with no
        /// wrapping element, and repeated elements are read back into the array in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RegimenFiscal")]
        public ComprobanteEmisorRegimenFiscal[] RegimenFiscal { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rfc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nombre { get; set; }
    }

    /// <summary>
    /// Has the same attributes as t_Ubicacion, member for member, but is a separate type, so a
    /// value of one cannot be assigned to a property of the other without copying.
    /// </summary>
    public class t_UbicacionFiscal
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string calle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string noExterior { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string noInterior { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string colonia { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string localidad { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string referencia { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string municipio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string estado { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pais { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codigoPostal { get; set; }
    }

    public class t_Ubicacion
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string calle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string noExterior { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string noInterior { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string colonia { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string localidad { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string referencia { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string municipio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string estado { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pais { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codigoPostal { get; set; }
    }

    public class ComprobanteEmisorRegimenFiscal
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Regimen { get; set; }
    }

    public class ComprobanteReceptor
    {

        public t_Ubicacion Domicilio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rfc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nombre { get; set; }
    }

    public class ComprobanteConcepto
    {

        /// <summary>
        /// A choice list: on read the element name picks which class goes into the array, and on
        /// write each object's runtime type picks the element name, e.g. a t_InformacionAduanera
        /// instance is written as InformacionAduanera. An object of any other type makes
        /// serialization throw, and array order is kept as element order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Parte", typeof(ComprobanteConceptoParte))]
        [System.Xml.Serialization.XmlElementAttribute("ComplementoConcepto", typeof(ComprobanteConceptoComplementoConcepto))]
        [System.Xml.Serialization.XmlElementAttribute("CuentaPredial", typeof(ComprobanteConceptoCuentaPredial))]
        [System.Xml.Serialization.XmlElementAttribute("InformacionAduanera", typeof(t_InformacionAduanera))]
        public object[] Items { get; set; }

        /// <summary>
        /// The decimal attributes of a line item have no Specified partner, so they are always
        /// written, even when 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal cantidad { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unidad { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string noIdentificacion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string descripcion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal valorUnitario { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal importe { get; set; }
    }

    public class ComprobanteConceptoComplementoConcepto
    {

        /// <summary>
        /// Collects every child element as a raw XmlElement, so complement content of any schema
        /// passes through without a typed class here; ComprobanteComplemento and ComprobanteAddenda
        /// work the same way.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any { get; set; }
    }

    public class t_InformacionAduanera
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string numero { get; set; }

        /// <summary>
        /// Serialized as a date only, so any time of day on the DateTime is dropped on write and
        /// comes back as midnight on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime fecha { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string aduana { get; set; }
    }


    public class ComprobanteConceptoParte
    {

        [System.Xml.Serialization.XmlElementAttribute("InformacionAduanera")]
        public t_InformacionAduanera[] InformacionAduanera { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal cantidad { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unidad { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string noIdentificacion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string descripcion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal valorUnitario { get; set; }

        /// <summary>
        /// When false, valorUnitario is not written even if nonzero; on read the flag is set only
        /// when the attribute is present, so a missing attribute leaves valorUnitario at 0 with
        /// this flag false. importeSpecified works the same way for importe.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valorUnitarioSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal importe { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool importeSpecified { get; set; }
    }

    public class ComprobanteComplemento
    {

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any { get; set; }
    }

    public class ComprobanteAddenda
    {

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any { get; set; }
    }

    [DataContract]
    public class ComprobanteImpuestos
    {

        /// <summary>
        /// Starting with empty arrays makes XmlSerializer write empty Retenciones and Traslados
        /// wrapper elements instead of leaving them out, and code that reads new objects meets no
        /// null arrays. DataContractSerializer does not run constructors, so instances it creates
        /// hold only what the data carried.
        /// </summary>
        public ComprobanteImpuestos()
        {
            this.Retenciones = new ComprobanteImpuestosRetencion[0];
            this.Traslados = new ComprobanteImpuestosTraslado[0];
        }

        /// <summary>
        /// Items are written inside a Retenciones wrapper, one Retencion element each; with
        /// IsNullable false, null entries are skipped rather than written as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Retencion", IsNullable = false, Type = typeof(ComprobanteImpuestosRetencion))]

        [DataMember]
        public ComprobanteImpuestosRetencion[] Retenciones { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Traslado", IsNullable = false, Type = typeof(ComprobanteImpuestosTraslado))]
        [DataMember]
        public ComprobanteImpuestosTraslado[] Traslados { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalImpuestosRetenidos { get; set; }

        /// <summary>
        /// Ignored by XML and not a data member, so after a data-contract transfer it reads false
        /// and the total stays out of the XML until the flag is set again;
        /// TotalImpuestosTrasladadosSpecified behaves the same.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalImpuestosRetenidosSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalImpuestosTrasladados { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalImpuestosTrasladadosSpecified { get; set; }
    }

    [DataContract]
    public class ComprobanteImpuestosRetencion
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public ComprobanteImpuestosRetencionImpuesto Impuesto { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal Tasa { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal Importe { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string TipoFactor { get; set; }

        /// <summary>
        /// Marked required in the data contract, so DataContractSerializer rejects incoming data
        /// that lacks Nombre.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember(IsRequired = true)]
        public string Nombre { get; set; }
    }
}
