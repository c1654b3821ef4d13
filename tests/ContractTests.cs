/*
 * xUnit tests that send the contract classes through DataContractSerializer and XmlSerializer and
 * check that values, derived types and XML element names survive. The helpers write and read each
 * format as strings, and RoundTrip chains the data-contract pair. NewCFDiRequest builds a request
 * that two tests serialize and AssertCFDiRequest checks after reading back, so changing one means
 * changing the other. Some tests edit the written XML to see which members reading requires.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Common.Entity.Contract.CFDi;
using Xunit;

namespace LansaNix.Framework.CFDi.Tests
{
    public class ContractTests
    {
        private static string WriteContract<T>(T value)
        {
            // The bytes are decoded as UTF-8, the encoding DataContractSerializer uses when
            // writing to a bare stream, so ReadContract can parse the string back.
            var stream = new MemoryStream();
            new DataContractSerializer(typeof(T)).WriteObject(stream, value);
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }

        private static T ReadContract<T>(string xml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
            }
        }

        /// <summary>
        /// Serializes as T and reads the text back as T, so each test compares a fresh object graph
        /// with the original.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            return ReadContract<T>(WriteContract(value));
        }

        /// <summary>
        /// Unlike the data-contract helpers, XmlSerializer output follows the XmlElement and
        /// XmlRoot attributes, so the element-name tests use this pair.
        /// </summary>
        private static string WriteXml<T>(T value)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(writer, value);
            return writer.ToString();
        }

        private static T ReadXml<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        private static CFDiRequestV2 NewCFDiRequest()
        {
            // Nombre says IVA while TipoImpuesto is IEPS, so the assertions check the enum apart
            // from the name text.
            return new CFDiRequestV2
            {
                Folio = "A-100",
                TipoDeComprobante = TipoComprobante.egreso,
                SubTotal = 100m,
                TotalFacturar = 116m,
                MetodoDePago = "Transferencia",
                LugarDeExpedicion = "64000",
                Emisor = new Emisor { RFC = "AAA010101AAA", RazonSocial = "Empresa de Prueba" },
                Receptor = new Receptor(),
                Impuestos = new Impuestos
                {
                    TotalImpuestosTransladados = 16m,
                    Transladados = new List<ImpuestoTranslado>
                    {
                        new ImpuestoTranslado { Nombre = "IVA", Tasa = 16m, Importe = 16m, TipoImpuesto = TipoImpTranslados.IEPS }
                    }
                },
                Complemento = new Complemento
                {
                    Items = new ComplementoCfdiBase[]
                    {
                        new Nomina
                        {
                            // Version is never set here, so the "1.1" asserted later has to come
                            // from Nomina's own default and survive both serializers.
                            NumEmpleado = "E-7",
                            FechaPago = new DateTime(2026, 12, 15),
                            Incapacidades = new List<NominaIncapacidad> { new NominaIncapacidad { DiasIncapacidad = 2m } },
                            HorasExtras = new List<NominaHorasExtra> { new NominaHorasExtra() }
                        },
                        new ComplementoINE { TipoProceso = "Ordinario", Entidad = new[] { new INEEntidad { ClaveEntidad = "NLE" } } }
                    }
                }
            };
        }

        private static void AssertCFDiRequest(CFDiRequestV2 cfdi)
        {
            Assert.Equal("A-100", cfdi.Folio);
            Assert.Equal(TipoComprobante.egreso, cfdi.TipoDeComprobante);
            // FormaDePago is never assigned in NewCFDiRequest, so this expects
            // PagoEnUnaSolaExhibicion after reading back.
            Assert.Equal(FormaPago.PagoEnUnaSolaExhibicion, cfdi.FormaDePago);
            Assert.Equal(116m, cfdi.TotalFacturar);
            Assert.Equal("AAA010101AAA", cfdi.Emisor.RFC);
            ImpuestoTranslado traslado = Assert.Single(cfdi.Impuestos.Transladados);
            Assert.Equal(TipoImpTranslados.IEPS, traslado.TipoImpuesto);
            Assert.Equal(16m, traslado.Importe);
            // Order matters: Items[0] must come back as Nomina and Items[1] as ComplementoINE, not
            // as the base type.
            Assert.Equal(2, cfdi.Complemento.Items.Length);
            Nomina nomina = Assert.IsType<Nomina>(cfdi.Complemento.Items[0]);
            Assert.Equal("E-7", nomina.NumEmpleado);
            Assert.Equal(2m, Assert.Single(nomina.Incapacidades).DiasIncapacidad);
            Assert.Equal("1.1", nomina.Version);
            ComplementoINE ine = Assert.IsType<ComplementoINE>(cfdi.Complemento.Items[1]);
            Assert.Equal("Ordinario", ine.TipoProceso);
            Assert.Equal("NLE", ine.Entidad[0].ClaveEntidad);
        }

        [Fact]
        public void OperationRequestCarriesACFDiRequestThroughDataContracts()
        {
            var request = new OperationRequest
            {
                DataOperation = new OperationHeader { Version = 2, Action = Operacion.GeneracionCFDi, UserName = "usuario" },
                RequestData = NewCFDiRequest()
            };

            OperationRequest back = RoundTrip(request);

            Assert.Equal(Operacion.GeneracionCFDi, back.DataOperation.Action);
            Assert.Equal("usuario", back.DataOperation.UserName);
            // RequestData was set to a CFDiRequestV2, so IsType shows that the derived type
            // crossed the data contract.
            AssertCFDiRequest(Assert.IsType<CFDiRequestV2>(back.RequestData));
        }

        [Fact]
        public void CFDiRequestWritesEachComplementAsItsOwnElement()
        {
            string xml = WriteXml(NewCFDiRequest());

            // Each complement is written under the element name its type maps to in Complemento,
            // so names and order follow the Items array.
            XElement complemento = XDocument.Parse(xml).Root.Element("Complemento");
            Assert.Equal(new[] { "Nomina", "ComplementoINE" }, complemento.Elements().Select(e => e.Name.LocalName));
            // List items inside Nomina use singular element names, not the property name or the
            // type name.
            Assert.Equal("Incapacidad", complemento.Element("Nomina").Element("Incapacidades").Elements().Single().Name.LocalName);
            Assert.Equal("HorasExtra", complemento.Element("Nomina").Element("HorasExtras").Elements().Single().Name.LocalName);
            AssertCFDiRequest(ReadXml<CFDiRequestV2>(xml));
        }

        [Fact]
        public void EveryKnownComplementCrossesBothSerializers()
        {
            var complemento = new Complemento
            {
                Items = new ComplementoCfdiBase[]
                {
                    new NominaV2
                    {
                        TipoNomina = "O",
                        Incapacidades = new[] { new NominaIncapacidad_v33 { DiasIncapacidad = 2 } },
                        OtrosPagos = new[] { new NominaOtroPago { Clave = "002" } }
                    },
                    new ImpuestosLocales { TotaldeTraslados = 3m },
                    new RecepcionPagos()
                }
            };

            XElement nomina = XDocument.Parse(WriteXml(complemento)).Root.Element("NominaV2");
            Assert.Equal("Incapacidad", nomina.Element("Incapacidades").Elements().Single().Name.LocalName);
            Assert.Equal("OtroPago", nomina.Element("OtrosPagos").Elements().Single().Name.LocalName);

            // The same checks run on the data-contract copy and the XmlSerializer copy, and each
            // keeps the Items order NominaV2, ImpuestosLocales, RecepcionPagos.
            foreach (Complemento back in new[] { RoundTrip(complemento), ReadXml<Complemento>(WriteXml(complemento)) })
            {
                Assert.Equal("O", Assert.IsType<NominaV2>(back.Items[0]).TipoNomina);
                Assert.Equal(3m, Assert.IsType<ImpuestosLocales>(back.Items[1]).TotaldeTraslados);
                Assert.IsType<RecepcionPagos>(back.Items[2]);
            }
        }

        [Fact]
        public void CancellationRequestsKeepTheirUUIDsAndCertificate()
        {
            Guid uuid = Guid.NewGuid();
            var request = new OperationRequest
            {
                DataOperation = new OperationHeader { Action = Operacion.Cancelacion },
                RequestData = new CFDiCancelacionRequest { RFC = "AAA010101AAA", UUIDs = new List<Guid> { uuid }, CERT = new byte[] { 1, 2, 3 } }
            };
            // The newer cancellation request is serialized on its own, not inside
            // OperationRequest, and carries a response list beside the UUIDs.
            var nuevoEsquema = new CFDiCancelacionNuevoEsquemaRequest
            {
                UUIDs = new List<Guid> { uuid },
                UUIDRespuestas = new List<string> { "aceptada" },
                CERT = new byte[] { 4, 5 }
            };

            OperationRequest back = RoundTrip(request);
            CFDiCancelacionNuevoEsquemaRequest nuevoBack = RoundTrip(nuevoEsquema);

            Assert.Equal(Operacion.Cancelacion, back.DataOperation.Action);
            CFDiCancelacionRequest cancelacion = Assert.IsType<CFDiCancelacionRequest>(back.RequestData);
            Assert.Equal(uuid, Assert.Single(cancelacion.UUIDs));
            // Byte arrays are compared by content, so CERT must come back with the same bytes, not
            // just the same length.
            Assert.Equal(new byte[] { 1, 2, 3 }, cancelacion.CERT);
            Assert.Equal(uuid, Assert.Single(nuevoBack.UUIDs));
            Assert.Equal("aceptada", Assert.Single(nuevoBack.UUIDRespuestas));
            Assert.Equal(new byte[] { 4, 5 }, nuevoBack.CERT);
        }

        [Fact]
        public void ExtraRequestAndResponseComeBack()
        {
            Guid id = Guid.NewGuid();

            CFDiExtraRequest request = RoundTrip(new CFDiExtraRequest { ComprobanteID = id, RFCEmisor = "AAA010101AAA", Data = "extra" });
            CFDiExtraResponse response = RoundTrip(new CFDiExtraResponse { EstatusOperacion = true, Data = "respuesta" });

            Assert.Equal(id, request.ComprobanteID);
            Assert.Equal("extra", request.Data);
            Assert.True(response.EstatusOperacion);
            Assert.Equal("respuesta", response.Data);
        }

        [Fact]
        public void RequiredMembersAreEnforcedAndOptionalOnesDefault()
        {
            // An empty header and request are enough to produce XML that is then edited below.
            string operation = WriteContract(new OperationRequest { DataOperation = new OperationHeader(), RequestData = new CFDiExtraRequest() });
            XDocument withoutRequest = XDocument.Parse(operation);
            withoutRequest.Root.Elements().Single(e => e.Name.LocalName == "RequestData").Remove();
            // With RequestData removed, reading must throw SerializationException, so the contract
            // requires that member.
            Assert.ThrowsAny<SerializationException>(() => ReadContract<OperationRequest>(withoutRequest.ToString()));

            XDocument withoutID = XDocument.Parse(WriteContract(new CFDiExtraRequest { ComprobanteID = Guid.NewGuid(), Data = "extra" }));
            withoutID.Root.Elements().Single(e => e.Name.LocalName == "ComprobanteID").Remove();
            // Dropping ComprobanteID still reads: the Guid is left as Guid.Empty and Data is
            // untouched.
            CFDiExtraRequest request = ReadContract<CFDiExtraRequest>(withoutID.ToString());
            Assert.Equal(Guid.Empty, request.ComprobanteID);
            Assert.Equal("extra", request.Data);
        }

        [Fact]
        public void StampingAndErrorResponsesComeBack()
        {
            var factura = new XmlDocument();
            factura.LoadXml("<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/3\" Folio=\"A-100\"/>");
            // Factura holds an XmlElement, so the round trip must keep its namespace-qualified
            // element name and its attributes.
            var response = new CFDiTimbradoResponse { Factura = factura.DocumentElement, UUID = "uuid", VersionImpresa = new byte[] { 9, 8, 7 }, FechaRespuesta = new DateTime(2026, 12, 14) };

            CFDiTimbradoResponse back = RoundTrip(response);
            ErrorResponse error = RoundTrip(new ErrorResponse { ErrorID = "301", Mensaje = "Sello invalido" });

            Assert.Equal("Comprobante", back.Factura.LocalName);
            Assert.Equal("A-100", back.Factura.GetAttribute("Folio"));
            Assert.Equal("uuid", back.UUID);
            Assert.Equal(new byte[] { 9, 8, 7 }, back.VersionImpresa);
            Assert.Equal(new DateTime(2026, 12, 14), back.FechaRespuesta);
            Assert.Equal("301", error.ErrorID);
            Assert.Equal("Sello invalido", error.Mensaje);
        }

        [Fact]
        public void VoucherPartsWriteTheirElementsAndSpecifiedTotals()
        {
            var concepto = new ComprobanteConcepto
            {
                Items = new object[] { new ComprobanteConceptoParte(), new ComprobanteConceptoCuentaPredial(), new t_InformacionAduanera { numero = "123" } }
            };
            var impuestos = new ComprobanteImpuestos
            {
                Traslados = new[] { new ComprobanteImpuestosTraslado() },
                TotalImpuestosTrasladados = 16m,
                TotalImpuestosTrasladadosSpecified = true,
                TotalImpuestosRetenidos = 4m
            };

            XElement conceptoXml = XDocument.Parse(WriteXml(concepto)).Root;
            XElement impuestosXml = XDocument.Parse(WriteXml(impuestos)).Root;

            // The object-typed Items are written under the element names mapped for each runtime
            // type, in array order.
            Assert.Equal(new[] { "Parte", "CuentaPredial", "InformacionAduanera" }, conceptoXml.Elements().Select(e => e.Name.LocalName));
            // TotalImpuestosTrasladados is written only because its Specified flag is true;
            // TotalImpuestosRetenidos is set to 4 without any flag, and the test expects it
            // omitted.
            Assert.Equal("16", (string)impuestosXml.Attribute("TotalImpuestosTrasladados"));
            Assert.Null(impuestosXml.Attribute("TotalImpuestosRetenidos"));
            Assert.Single(impuestosXml.Element("Traslados").Elements("Traslado"));
        }

        [Fact]
        public void ReconciliationRecordComesBack()
        {
            // Each of the four fields set here, the DateTime included, is checked after the
            // data-contract round trip.
            var record = new ComprobanteConciliacion { SerieFisal = "A", UUID = "uuid", TipoComprobante = 2, FechaTimbrado = new DateTime(2026, 12, 1) };

            ComprobanteConciliacion back = RoundTrip(record);

            Assert.Equal("A", back.SerieFisal);
            Assert.Equal("uuid", back.UUID);
            Assert.Equal(2, back.TipoComprobante);
            Assert.Equal(new DateTime(2026, 12, 1), back.FechaTimbrado);
        }
    }
}
