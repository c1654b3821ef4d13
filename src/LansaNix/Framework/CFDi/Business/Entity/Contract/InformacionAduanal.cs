/*
 * Holds customs data as three values that XmlSerializer writes as attributes; FechaPedimento is a
 * DateTime, so it is always written and keeps its time of day.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    public class InformacionAduanal
    {
        [DataMember, XmlAttribute]
        public DateTime FechaPedimento { get; set; }

        [XmlAttribute, DataMember]
        public string NombreAduana { get; set; }

        [DataMember, XmlAttribute]
        public string NumeroPedimento { get; set; }
    }
}
