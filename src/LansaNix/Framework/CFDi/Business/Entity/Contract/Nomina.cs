/*
 * Models a payroll complement for a CFDi as a tree of serializable data, with no logic besides a
 * version default. Nomina holds employee and period attributes and points to NominaPercepciones
 * and NominaDeducciones, each carrying TotalGravado and TotalExento plus a list of line items. It
 * also holds optional lists of NominaIncapacidad and NominaHorasExtra. XmlSerializer uses the Xml
 * attributes and the Specified flags, while DataContractSerializer uses DataMember, so the two
 * formats do not carry exactly the same members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    [KnownType(typeof(NominaPercepciones))]
    [KnownType(typeof(NominaDeducciones))]
    [KnownType(typeof(NominaIncapacidad))]
    [KnownType(typeof(NominaHorasExtra))]
    [KnownType(typeof(NominaHorasExtraTipoHoras))]
    public class Nomina : ComplementoCfdiBase, IComplementoCfdi
    {
        private string versionField;

        /// <summary>
        /// Only objects built with new get this default; DataContractSerializer skips constructors
        /// and requires Version in its payload instead.
        /// </summary>
        public Nomina()
        {
            versionField = "1.1";
        }

        [DataMember(IsRequired = true), XmlAttribute]
        public string Version
        {
            get { return versionField; }
            set { versionField = value; }
        }

        /// <summary>
        /// This property has no Xml attribute, so XmlSerializer writes it as a child element named
        /// Percepciones holding its list and two total attributes.
        /// </summary>
        [DataMember]
        public NominaPercepciones Percepciones { get; set; }

        [DataMember]
        public NominaDeducciones Deducciones { get; set; }

        /// <summary>
        /// The wrapper is named Incapacidades and each item Incapacidad. HorasExtras below follows
        /// the same pattern.
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlArrayItem(Type = typeof(NominaIncapacidad), ElementName = "Incapacidad")]
        public List<NominaIncapacidad> Incapacidades { get; set; }

        [DataMember(IsRequired = false)]
        [XmlArrayItem(Type = typeof(NominaHorasExtra), ElementName = "HorasExtra")]
        public List<NominaHorasExtra> HorasExtras { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public string RegistroPatronal { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public string NumEmpleado { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public string CURP { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public int TipoRegimen { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public string NumSeguridadSocial { get; set; }

        /// <summary>
        /// DataType date makes XmlSerializer write only the date part and drop any time of day;
        /// FechaInicialPago and FechaFinalPago below do the same.
        /// </summary>
        [DataMember(IsRequired = true), XmlAttribute(DataType = "date")]
        public DateTime FechaPago { get; set; }

        [XmlAttribute(DataType = "date"), DataMember(IsRequired = true)]
        public DateTime FechaInicialPago { get; set; }

        [XmlAttribute(DataType = "date"), DataMember(IsRequired = true)]
        public DateTime FechaFinalPago { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal NumDiasPagados { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public string Departamento { get; set; }

        [XmlAttribute(DataType = "integer"), DataMember(IsRequired = true)]
        public string CLABE { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public int Banco { get; set; }

        /// <summary>
        /// Under the XmlSerializer Specified convention, Banco is written only when this is true.
        /// The flag has no DataMember, so it is false after DataContractSerializer deserialization,
        /// and any later XML output then leaves Banco out.
        /// </summary>
        [XmlIgnore]
        public bool BancoSpecified { get; set; }

        [DataMember(IsRequired = true), XmlAttribute(DataType = "date")]
        public DateTime FechaInicioRelLaboral { get; set; }

        /// <summary>
        /// This follows the same pattern as BancoSpecified: leaving it false omits
        /// FechaInicioRelLaboral from the XML, even though its DataMember is required.
        /// </summary>
        [XmlIgnore]
        public bool FechaInicioRelLaboralSpecified { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public int Antiguedad { get; set; }

        [XmlIgnore]
        public bool AntiguedadSpecified { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public string Puesto { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public string TipoContrato { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public string TipoJornada { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public string PeriodicidadPago { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public decimal SalarioBaseCotApor { get; set; }

        /// <summary>
        /// SalarioBaseCotApor, RiesgoPuesto and SalarioDiarioIntegrado each pair with such a flag.
        /// Value-type members without a flag, such as NumDiasPagados, are always written, with 0
        /// when unset.
        /// </summary>
        [XmlIgnore]
        public bool SalarioBaseCotAporSpecified { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public int RiesgoPuesto { get; set; }

        [XmlIgnore]
        public bool RiesgoPuestoSpecified { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public decimal SalarioDiarioIntegrado { get; set; }

        [XmlIgnore]
        public bool SalarioDiarioIntegradoSpecified { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public string PeriodoNomina { get; set; }
    }

    [DataContract]
    [KnownType(typeof(NominaPercepcionesPercepcion))]
    public class NominaPercepciones
    {
        /// <summary>
        /// The property is also named Percepcion, so XmlSerializer writes the path Percepciones,
        /// then a Percepcion wrapper, then each Percepcion item; Deduccion below nests the same
        /// way.
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlArrayItem(Type = typeof(NominaPercepcionesPercepcion), ElementName = "Percepcion")]
        public List<NominaPercepcionesPercepcion> Percepcion { get; set; }

        /// <summary>
        /// TotalGravado and TotalExento are stored as given and are not summed from the items here.
        /// </summary>
        [DataMember(IsRequired = true), XmlAttribute]
        public decimal TotalGravado { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public decimal TotalExento { get; set; }
    }

    [DataContract]
    public class NominaPercepcionesPercepcion
    {
        [XmlAttribute, DataMember(IsRequired = true)]
        public int TipoPercepcion { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public string Clave { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public string Concepto { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal ImporteGravado { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal ImporteExento { get; set; }
    }

    [DataContract]
    [KnownType(typeof(NominaDeduccionesDeduccion))]
    public class NominaDeducciones
    {
        [XmlArrayItem(Type = typeof(NominaDeduccionesDeduccion), ElementName = "Deduccion"), DataMember(IsRequired = false)]
        public List<NominaDeduccionesDeduccion> Deduccion { get; set; }

        [DataMember(IsRequired = true), XmlAttribute]
        public decimal TotalGravado { get; set; }

        [XmlAttribute, DataMember(IsRequired = true
    )]
        public decimal TotalExento { get; set; }
    }

    /// <summary>
    /// Each deduction line carries a taxed and an exempt amount as decimal attributes, the same
    /// shape as NominaPercepcionesPercepcion apart from TipoDeduccion.
    /// </summary>
    [DataContract]
    public class NominaDeduccionesDeduccion
    {
        [XmlAttribute, DataMember(IsRequired = true)]
        public int TipoDeduccion { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public string Clave { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public string Concepto { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal ImporteGravado { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal ImporteExento { get; set; }
    }

    /// <summary>
    /// Holds one disability entry; with no Specified flags, all three values are always written as
    /// attributes, with 0 when unset.
    /// </summary>
    [DataContract]
    public class NominaIncapacidad
    {
        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal DiasIncapacidad { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public int TipoIncapacidad { get; set; }

        [XmlAttribute, DataMember(IsRequired = true)]
        public decimal Descuento { get; set; }
    }
}
