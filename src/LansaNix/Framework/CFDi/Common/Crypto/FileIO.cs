using System.IO;

namespace LansaNix.Framework.CFDi.Common.Crypto
{
    public static class FileIO
    {
        /// <summary>
        /// Regresa los bytes del archivo.
        /// </summary>
        public static byte[] ReadFile(string path)
        {
            return File.ReadAllBytes(path);
        }
    }
}
