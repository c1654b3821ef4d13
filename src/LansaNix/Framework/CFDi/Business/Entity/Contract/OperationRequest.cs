/*
 * Defines the service envelope and invoice request contracts. OperationRequest pairs an
 * OperationHeader, holding version, action, user, encoded password and date, with a polymorphic
 * Request body. CFDiRequest carries the invoice data, and CFDiRequestV2 extends it with payment,
 * expedition and complement fields. CFDiExtraResponse returns a status flag and a data string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// DataContractSerializer deserializes RequestData only as one of these listed types; a Request
    /// subclass missing from this list fails to deserialize.
    /// </summary>
    [DataContract(Namespace = "http://services.invoicing.example/cfdi/v1/")]
	[KnownType(typeof(CFDiRequest))]
	[KnownType(typeof(CFDiRequestV2))]
	[KnownType(typeof(CFDiRequestV3))]
	[KnownType(typeof(ActivationRequest))]
	[KnownType(typeof(Request))]
	[KnownType(typeof(CFDiExtraRequest))]
	[KnownType(typeof(CFDiCancelacionRequest))]
	[KnownType(typeof(CFDiTimbradoRequest))]
	public sealed class OperationRequest
	{
		/// <summary>
		/// Order 0 and 1 fix the header before the body, and IsRequired makes a payload missing
		/// either element fail deserialization.
		/// </summary>
		[DataMember(IsRequired = true, Order = 0)]
		[XmlElement()]
		public OperationHeader DataOperation { get; set; }

		[DataMember(IsRequired = true, Order = 1)]
		[XmlElement()]
		public Request RequestData { get; set; }
	}	

    /// <summary>
    /// XmlRoot sets the root element name when this type is serialized directly with XmlSerializer.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(ElementName = "CFDiRequest")]
    public class CFDiRequest : Request, ICFDiRequest
    {
        [DataMember(IsRequired = true)]
        [XmlAttribute()]
        public string Folio { get; set; }

		[DataMember(IsRequired = true)]
		[XmlAttribute()]
		public bool PreComprobante { get; set; }

		[DataMember(IsRequired = true)]
        [XmlAttribute()]
        public TipoComprobante TipoDeComprobante { get; set; }
        
        [DataMember(IsRequired = false)]
        [XmlAttribute()]
        public string Serie { get; set; }
        
		[DataMember(IsRequired = false)]
        [XmlAttribute()]
        public FormaPago FormaDePago { get; set; }
        
		/// <summary>
		/// Virtual so CFDiRequestV2 can redeclare it with its own member attributes.
		/// </summary>
		[DataMember(IsRequired = false)]
        [XmlAttribute()]
        public virtual string CondicionesDePago { get; set; }

        [DataMember(IsRequired = false)]
        [XmlElement()]
        public Descuento InformacionDeDescuento { get; set; }

        [DataMember(IsRequired = true)]
        [XmlAttribute()]
        public decimal TotalFacturar { get; set; }

        [DataMember(IsRequired = true)]
        [XmlAttribute()]
        public decimal SubTotal { get; set; }
        
        [DataMember(IsRequired = false)]
        [XmlAttribute()]
		public string Moneda { get; set; }

        /// <summary>
        /// Non-nullable, so an absent value deserializes as 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute()]
        public decimal TipoDeCambio { get; set; }
        
        /// <summary>
        /// XmlSerializer writes each list entry as a "Concepto" element inside a Conceptos wrapper.
        /// </summary>
        [DataMember]
        [XmlArrayItem(Type = typeof(Concepto), ElementName = "Concepto")]
        public virtual List<Concepto> Conceptos { get; set; }
        
        [DataMember(IsRequired = true)]
        [XmlElement()]
        public virtual Emisor Emisor { get; set; }
        
        [DataMember(IsRequired = true)]
        [XmlElement()]
        public Receptor Receptor { get; set; }
        
        /// <summary>
        /// IsNullable false makes XmlSerializer omit a null Impuestos entirely rather than write an
        /// xsi:nil element.
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlElement(IsNullable=false, Type = typeof(Impuestos))]
        public Impuestos Impuestos { get; set; }
    }

    /// <summary>
    /// Has its own contract and XML root name, so a V2 payload is distinguishable from a base
    /// CFDiRequest on the wire.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CFDiRequestV2")]
    [XmlRoot(ElementName = "CFDiRequestV2")]
    public class CFDiRequestV2 : CFDiRequest
    {
		[DataMember(IsRequired = true)]
		[XmlAttribute()]
		public string FormaDePagoFactura { get; set; }

        [DataMember(IsRequired = false)]
        [XmlAttribute()]
        public override string CondicionesDePago { get; set; }
        
		[DataMember(IsRequired = true)]
        [XmlAttribute()]
        public string MetodoDePago { get; set; }

        [DataMember(IsRequired = false)]
        [XmlAttribute()]
        public string NumeroCuentaPago { get; set; }

        [DataMember(IsRequired = false)]
        [XmlAttribute()]
        public string FolioFiscalOriginal { get; set; }

        /// <summary>
        /// Non-nullable, so an absent value deserializes as DateTime.MinValue.
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute()]
        public DateTime FechaFolioFiscalOriginal { get; set; }

        [DataMember(IsRequired = false)]
        [XmlAttribute()]
        public decimal MontoFolioFiscalOriginal { get; set; }

        [DataMember(IsRequired = true)]
        [XmlAttribute()]
        public string LugarDeExpedicion { get; set; }

        /// <summary>
        /// The XML attribute name starts lowercase while the data member keeps the property name,
        /// so the two formats spell this field differently.
        /// </summary>
        [DataMember]
        [XmlAttribute("tipoMonedaAbrev")]
        public String TipoMonedaAbrev { get; set; }
		
		[DataMember(IsRequired = false)]
		[XmlElement()]
		public string NotaFactura { get; set; }

        [DataMember(IsRequired = false)]
        [XmlArrayItem(Type = typeof(string), ElementName = "NotaDeVenta")]
        public List<string> NotaDeVentas { get; set; }

        /// <summary>
        /// IsNullable true makes a null Complemento appear as an xsi:nil element instead of being
        /// omitted.
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlElement("Complemento",IsNullable = true,Type=typeof(Complemento))]
        public Complemento Complemento { get; set; }
    }

    /// <summary>
    /// Result contract adding a success flag and a free-form data string to OperationResult.
    /// </summary>
    [DataContract]
    public sealed class CFDiExtraResponse : OperationResult
    {
        [DataMember()]
        public Boolean EstatusOperacion { get; set; }

        [DataMember()]
        public String Data { get; set; }
    }

    /// <summary>
	/// Cabecera que contiene los datos para la autorizacion y datos de la operacion
	/// </summary>
    [DataContract]
    public sealed class OperationHeader
    {
        /// <summary>
        /// Version de la operacion APIv
        /// </summary>
        [DataMember()]
        [XmlAttribute()]
		public int Version { get; set; }
		
		/// <summary>
		/// Obtiene o establece la operacion a realizar
		/// </summary>
		[DataMember()]
		[XmlAttribute()]
		public Operacion Action { get; set; }
		
		/// <summary>
		/// Obtiene o establece el usuario que realiza la operacion
		/// </summary>
		[DataMember()]
		[XmlElement()]
		public string UserName { get; set; }

		/// <summary>
		/// Obtiene o establece la contraseña encodeada
		/// </summary>
        [DataMember()]
		[XmlElement()]
		public string PasswordEncoded { get; set; }

        /// <summary>
        /// Obtiene o establece la fecha de operacion
        /// </summary>
        [DataMember()]
        [XmlAttribute()]
        public DateTime DateOperation { get; set; }
    }
}
