using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Versión 3 de la solicitud de generación de un CFDi.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CFDiRequestV3")]
    [XmlRoot(ElementName = "CFDiRequestV3")]
    public class CFDiRequestV3 : CFDiRequestV2
    {
    }
}
