/*
 * Command-line sample that checks a certificate with its private key file and password, prints the
 * certificate's serial number, and writes a cancellation request for one UUID to standard output
 * as indented data-contract XML. The XML is written whether or not the check passed; only the exit
 * code carries the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using FenveRex.Crypto;
using LansaNix.Framework.CFDi.Business.Entity.Contract;

namespace LansaNix.Framework.CFDi.Example
{
    /// <summary>
    /// Valida un CSD y escribe la solicitud de cancelación de un CFDi que lleva su certificado.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Exactly five arguments are needed; any other count prints the usage line and exits
            // with 2 before any file is read.
            if (args.Length != 5)
            {
                Console.Error.WriteLine("Uso: Example.exe <certificado.cer> <llave.key> <password> <RFC> <UUID>");
                return 2;
            }

            var utils = new Utils();
            string error;
            bool valido = utils.ValidateCertificate(args[0], args[1], args[2], out error);
            Console.WriteLine("ValidateCertificate: " + valido + (valido ? string.Empty : " (" + error + ")"));

            byte[] certificado = File.ReadAllBytes(args[0]);
            Console.WriteLine("Numero de certificado: " + utils.getSerialNumber(new X509Certificate2(certificado).GetSerialNumber()));

            var request = new OperationRequest
            {
                DataOperation = new OperationHeader { Action = Operacion.Cancelacion, DateOperation = DateTime.Now },
                RequestData = new CFDiCancelacionRequest { RFC = args[3], UUIDs = new List<Guid> { new Guid(args[4]) }, CERT = certificado }
            };
            using (XmlWriter writer = XmlWriter.Create(Console.Out, new XmlWriterSettings { Indent = true }))
            {
                new DataContractSerializer(typeof(OperationRequest)).WriteObject(writer, request);
            }
            Console.WriteLine();
            // 1 means the certificate check failed and 0 that it passed; a malformed UUID or an
            // unreadable file throws before this point instead.
            return valido ? 0 : 1;
        }
    }
}
