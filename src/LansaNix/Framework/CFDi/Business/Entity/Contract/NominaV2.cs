/*
 * Payroll complement classes shaped for two serializers at once: XmlSerializer attributes lay out
 * the nested XML for receiver, issuer, perceptions, deductions, other payments and disabilities,
 * while DataContract, DataMember and KnownType markings decide what DataContractSerializer
 * transfers. NominaV2 is the root and derives from the abstract ComplementoCfdiBase, so it can
 * stand wherever a complement of the base type is declared. The two schemes do not cover the same
 * members. XML follows every public property not marked XmlIgnore, whereas in a class marked
 * DataContract only DataMember properties travel, so values such as the issuer's EntidadSNCF exist
 * in one form but not the other. Optional attributes use XmlSerializer's Specified pairing to
 * decide whether they are written.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{

    /// <summary>
    /// Registers the listed complement types with DataContractSerializer so they can be written and
    /// read through a member declared as ComplementoCfdiBase. Serializing a derived type that
    /// appears neither here nor among known types supplied another way throws. The class adds no
    /// members of its own.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ComplementoCfdiBase))]
    [KnownType(typeof(Nomina))]
    [KnownType(typeof(NominaV2))]
    [KnownType(typeof(ImpuestosLocales))]
    [KnownType(typeof(RecepcionPagos))]
    [KnownType(typeof(ComplementoINE))]
    public abstract class ComplementoCfdiBase : IComplementoCfdi
    {

    }

    /// <summary>
    /// Adds the nested payroll classes to the known types DataContractSerializer accepts when it
    /// handles this class.
    /// </summary>
    [DataContract]
    [KnownType(typeof(NominaPercepciones_v33))]
    [KnownType(typeof(NominaDeducciones_v33))]
    [KnownType(typeof(NominaIncapacidad_v33))]
    [KnownType(typeof(NominaHorasExtraTipoHoras))]
    [KnownType(typeof(NominaPercepcionesPercepcionHorasExtra))]
    public class NominaV2 : ComplementoCfdiBase, IComplementoCfdi
    {

        private string versionField;

        /// <summary>
        /// Defaults Version to 1.2 for objects built in code or by XmlSerializer, which runs this
        /// constructor and then overwrites the value only when a Version attribute is present.
        /// DataContractSerializer skips constructors, so its instances get Version only from the
        /// data.
        /// </summary>
        public NominaV2()
        {
            this.versionField = "1.2";
        }

        /// <summary>
        /// IsRequired makes data-contract deserialization throw when Version is absent, since no
        /// constructor default would fill it.
        /// </summary>
        [DataMember(IsRequired = true)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        [DataMember]
        public NominaPercepciones_v33 Percepciones { get; set; }

        [DataMember]
        public NominaDeducciones_v33 Deducciones { get; set; }

        /// <summary>
        /// Written as an Incapacidades wrapper holding one Incapacidad element per entry; null
        /// entries are skipped. OtrosPagos below uses the same wrapper-and-item layout.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Incapacidad", IsNullable = false)]
        [DataMember]
        public NominaIncapacidad_v33[] Incapacidades { get; set; }

        [DataMember]
        public NominaEmisor Emisor { get; set; }

        [DataMember]
        public NominaReceptor Receptor { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("OtroPago", IsNullable = false)]
        [DataMember]
        public NominaOtroPago[] OtrosPagos { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string TipoNomina { get; set; }

        /// <summary>
        /// FechaPago and the two period dates that follow are written as date-only values, so any
        /// time of day is lost.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        [DataMember]
        public System.DateTime FechaPago { get; set; }

        [DataMember]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime FechaInicialPago { get; set; }

        [DataMember]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime FechaFinalPago { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal NumDiasPagados { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalPercepciones { get; set; }

        /// <summary>
        /// Pairs with TotalPercepciones: while false, the attribute is kept out of the XML even
        /// when the total is nonzero. It is not a data member, so after a data-contract transfer it
        /// reads false and must be set again before XML output; the deduction and other-payment
        /// flags below behave the same.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalPercepcionesSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalDeducciones { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalDeduccionesSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalOtrosPagos { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalOtrosPagosSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember(IsRequired = false)]
        public string PeriodoNomina { get; set; }
    }

    [DataContract]
    [KnownType(typeof(NominaEmisorEntidadSNCF))]
    public class NominaEmisor
    {

        /// <summary>
        /// Has no DataMember, so DataContractSerializer drops it, while XmlSerializer still writes
        /// it as an EntidadSNCF child element.
        /// </summary>
        public NominaEmisorEntidadSNCF EntidadSNCF { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string Curp { get; set; }

        [DataMember]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RegistroPatronal { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string RfcPatronOrigen { get; set; }
    }

    /// <summary>
    /// Marked DataContract but has no DataMember at all, so a data-contract transfer carries none
    /// of its values; XmlSerializer still writes its properties as attributes.
    /// </summary>
    [DataContract]
    public class NominaEmisorEntidadSNCF
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OrigenRecurso { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal MontoRecursoPropio { get; set; }

        /// <summary>
        /// While false, MontoRecursoPropio is left out of the XML; e.g. with an amount of 500 and
        /// this flag false, only OrigenRecurso is written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MontoRecursoPropioSpecified { get; set; }
    }

    [DataContract]
    [KnownType(typeof(NominaReceptorSubContratacion))]
    [KnownType(typeof(NominaReceptorSindicalizado))]
    public class NominaReceptor
    {

        /// <summary>
        /// XML-only like EntidadSNCF: each entry becomes a SubContratacion element directly under
        /// the receiver with no wrapper, and the array is not a data member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SubContratacion")]
        public NominaReceptorSubContratacion[] SubContratacion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string Curp { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string NumSeguridadSocial { get; set; }

        /// <summary>
        /// Date-only attribute, written only while FechaInicioRelLaboralSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        [DataMember]
        public System.DateTime FechaInicioRelLaboral { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FechaInicioRelLaboralSpecified { get; set; }

        /// <summary>
        /// The identifier's accented letter is used unchanged as the attribute name and as the
        /// data-contract member name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string Antigüedad { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string TipoContrato { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public NominaReceptorSindicalizado Sindicalizado { get; set; }

        /// <summary>
        /// Decides whether Sindicalizado is written; like every Specified flag in this class, it is
        /// not a data member.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SindicalizadoSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string TipoJornada { get; set; }

        /// <summary>
        /// TipoJornada is a string, yet it still follows the Specified rule: while this flag is
        /// false the attribute is left out even if the string holds text. RiesgoPuesto and Banco
        /// are gated the same way.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoJornadaSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string TipoRegimen { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string NumEmpleado { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string Departamento { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string Puesto { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string RiesgoPuesto { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RiesgoPuestoSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string PeriodicidadPago { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string Banco { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BancoSpecified { get; set; }

        /// <summary>
        /// Kept as a string in memory while mapped to the XML integer type, so no numeric
        /// conversion happens on the object and a long account number is not bound by an int or
        /// long range.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        [DataMember]
        public string CuentaBancaria { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal SalarioBaseCotApor { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalarioBaseCotAporSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal SalarioDiarioIntegrado { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalarioDiarioIntegradoSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string ClaveEntFed { get; set; }
    }

    [DataContract]
    public class NominaReceptorSubContratacion
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RfcLabora { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PorcentajeTiempo { get; set; }
    }

    public class NominaPercepciones_v33
    {

        /// <summary>
        /// Each perception is a Percepcion element directly inside Percepciones, with no wrapper
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Percepcion")]
        public NominaPercepcionesPercepcion_v33[] Percepcion { get; set; }

        /// <summary>
        /// Optional child elements, written only when not null; SeparacionIndemnizacion below
        /// follows the same rule.
        /// </summary>
        public NominaPercepcionesJubilacionPensionRetiro JubilacionPensionRetiro { get; set; }

        public NominaPercepcionesSeparacionIndemnizacion SeparacionIndemnizacion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalSueldos { get; set; }

        /// <summary>
        /// Specified flags decide whether the three matching totals are written, while TotalGravado
        /// and TotalExento have none and are always written, even as 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalSueldosSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalSeparacionIndemnizacion { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalSeparacionIndemnizacionSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalJubilacionPensionRetiro { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalJubilacionPensionRetiroSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalGravado { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalExento { get; set; }
    }

    [KnownType(typeof(NominaPercepcionesPercepcionAccionesOTitulos))]
    [KnownType(typeof(NominaPercepcionesPercepcionHorasExtra))]
    public class NominaPercepcionesPercepcion_v33
    {

        /// <summary>
        /// A single optional AccionesOTitulos child; HorasExtra below is unwrapped and repeats once
        /// per array entry.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AccionesOTitulos")]
        public NominaPercepcionesPercepcionAccionesOTitulos AccionesOTitulos { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("HorasExtra")]
        public NominaPercepcionesPercepcionHorasExtra[] HorasExtra { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string TipoPercepcion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string Clave { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string Concepto { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal ImporteGravado { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal ImporteExento { get; set; }
    }

    public class NominaPercepcionesPercepcionAccionesOTitulos
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal ValorMercado { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal PrecioAlOtorgarse { get; set; }
    }

    /// <summary>
    /// Days and hours are whole int values while ImportePagado is decimal, so fractional days or
    /// hours cannot be held here.
    /// </summary>
    public class NominaPercepcionesPercepcionHorasExtra
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public int Dias { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string TipoHoras { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public int HorasExtra { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal ImportePagado { get; set; }
    }

    public class NominaPercepcionesJubilacionPensionRetiro
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalUnaExhibicion { get; set; }

        /// <summary>
        /// Marked DataMember as well as XmlIgnore, whereas the other Specified flags in this file
        /// are XmlIgnore only; XmlSerializer still reads this flag to decide whether
        /// TotalUnaExhibicion is written. TotalParcialidadSpecified and MontoDiarioSpecified follow
        /// the same pattern.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool TotalUnaExhibicionSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalParcialidad { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool TotalParcialidadSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal MontoDiario { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool MontoDiarioSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal IngresoAcumulable { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal IngresoNoAcumulable { get; set; }
    }

    [DataContract]
    public class NominaPercepcionesSeparacionIndemnizacion
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal TotalPagado { get; set; }

        /// <summary>
        /// A whole number of years, with no Specified flag, so it is always written, even as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public int NumAñosServicio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal UltimoSueldoMensOrd { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal IngresoAcumulable { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal IngresoNoAcumulable { get; set; }
    }

    public class NominaDeducciones_v33
    {

        /// <summary>
        /// Deduccion entries repeat directly inside Deducciones. The class's own totals are
        /// optional attributes gated by their Specified flags, e.g. a TotalImpuestosRetenidos of 0
        /// with its flag false writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Deduccion")]
        public NominaDeduccionesDeduccion_v33[] Deduccion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal TotalOtrasDeducciones { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalOtrasDeduccionesSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal TotalImpuestosRetenidos { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalImpuestosRetenidosSpecified { get; set; }
    }

    public class NominaDeduccionesDeduccion_v33
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoDeduccion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Clave { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Concepto { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Importe { get; set; }
    }

    public class NominaOtroPago
    {
        /// <summary>
        /// Optional child elements, at most one of each per other payment, left out of the XML when
        /// null.
        /// </summary>
        public NominaOtroPagoSubsidioAlEmpleo SubsidioAlEmpleo { get; set; }

        public NominaOtroPagoCompensacionSaldosAFavor CompensacionSaldosAFavor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string TipoOtroPago { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string Clave { get; set; }

        [DataMember]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Concepto { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal Importe { get; set; }
    }

    public class NominaOtroPagoSubsidioAlEmpleo
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SubsidioCausado { get; set; }
    }

    public class NominaOtroPagoCompensacionSaldosAFavor
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SaldoAFavor { get; set; }

        /// <summary>
        /// A short, so the year is written as a plain integer attribute and is limited to the short
        /// range.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Año { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RemanenteSalFav { get; set; }
    }


    public class NominaIncapacidad_v33
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public int DiasIncapacidad { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public string TipoIncapacidad { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember]
        public decimal ImporteMonetario { get; set; }

        /// <summary>
        /// ImporteMonetario is written only while this flag is true, whereas DiasIncapacidad has no
        /// flag and is always written, even as 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImporteMonetarioSpecified { get; set; }
    }
}
