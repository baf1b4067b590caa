// Stand-in for the LibplctagWrapper package (libplctag; not served on NuGet here). The PLC is a device, so this
// reads each tag from a tag table file named by the setting SELVENIX_TABLA_PLC instead of the network.
// Table: one tag a line, "Nombre=valor" ('#' starts a comment). A whole number fills the tag's element size in
// little-endian order; a number with a decimal point is a 32-bit float; text in double quotes is stored as its
// bytes; true/false are 1/0. The file is read again on every ReadTag, so edits act as new PLC values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace LibplctagWrapper
{
    public class Tag
    {
        public Tag(string ip, string path, string cpuType, string name, int elementSize, int elementCount, int debugLevel = 0)
        {
            Name = name;
            ElementSize = elementSize;
            ElementCount = elementCount;
        }

        public string Name { get; }
        public int ElementSize { get; }
        public int ElementCount { get; }

        internal int Estado = Libplctag.PLCTAG_STATUS_PENDING;
        internal byte[] Datos;
    }

    public class Libplctag : IDisposable
    {
        internal const int PLCTAG_STATUS_PENDING = 1;
        internal const int PLCTAG_STATUS_OK = 0;
        private const int ERROR_SIN_TABLA = -1;
        private const int ERROR_NO_ENCONTRADA = -2;
        private const int ERROR_VALOR = -3;

        private readonly List<Tag> etiquetas = new List<Tag>();

        public void AddTag(Tag tag)
        {
            tag.Estado = buscarValor(tag.Name, out _);
            etiquetas.Add(tag);
        }

        /// <summary>
        /// Libera las etiquetas agregadas a este cliente, como la libreria destruye sus handles.
        /// </summary>
        public void Dispose()
        {
            foreach (Tag tag in etiquetas)
                tag.Datos = null;
            etiquetas.Clear();
        }

        public int GetStatus(Tag tag)
        {
            return tag.Estado;
        }

        public string DecodeError(int estado)
        {
            switch (estado)
            {
                case PLCTAG_STATUS_OK: return "PLCTAG_STATUS_OK";
                case PLCTAG_STATUS_PENDING: return "PLCTAG_STATUS_PENDING";
                case ERROR_SIN_TABLA: return "No se encontro la tabla de etiquetas (SELVENIX_TABLA_PLC)";
                case ERROR_NO_ENCONTRADA: return "La etiqueta no esta en la tabla";
                case ERROR_VALOR: return "El valor de la etiqueta no es valido para su tamano";
                default: return "Error desconocido " + estado;
            }
        }

        public int ReadTag(Tag tag, int timeout)
        {
            tag.Estado = buscarValor(tag.Name, out string valor);
            if (tag.Estado == PLCTAG_STATUS_OK)
            {
                tag.Datos = codificar(valor, tag.ElementSize * tag.ElementCount, tag.ElementSize);
                if (tag.Datos == null)
                    tag.Estado = ERROR_VALOR;
            }
            return tag.Estado;
        }

        public byte GetUint8Value(Tag tag, int offset)
        {
            return tag.Datos[offset];
        }

        public ushort GetUint16Value(Tag tag, int offset)
        {
            return BitConverter.ToUInt16(tag.Datos, offset);
        }

        public uint GetUint32Value(Tag tag, int offset)
        {
            return BitConverter.ToUInt32(tag.Datos, offset);
        }

        public ulong GetUint64Value(Tag tag, int offset)
        {
            return BitConverter.ToUInt64(tag.Datos, offset);
        }

        public sbyte GetInt8Value(Tag tag, int offset)
        {
            return (sbyte)tag.Datos[offset];
        }

        public int GetInt32Value(Tag tag, int offset)
        {
            return BitConverter.ToInt32(tag.Datos, offset);
        }

        public long GetInt64Value(Tag tag, int offset)
        {
            return BitConverter.ToInt64(tag.Datos, offset);
        }

        public float GetFloat32Value(Tag tag, int offset)
        {
            return BitConverter.ToSingle(tag.Datos, offset);
        }

        /// <summary>
        /// Un bit negativo indica que la etiqueta misma es el bit: verdadero si su valor no es cero.
        /// </summary>
        public bool GetBitValue(Tag tag, int bit, int timeout)
        {
            if (bit < 0)
                return Array.Exists(tag.Datos, b => b != 0);
            return (tag.Datos[bit / 8] >> (bit % 8) & 1) == 1;
        }

        private static int buscarValor(string nombre, out string valor)
        {
            valor = null;
            string ruta = Environment.GetEnvironmentVariable("SELVENIX_TABLA_PLC");
            if (string.IsNullOrEmpty(ruta) || !File.Exists(ruta))
                return ERROR_SIN_TABLA;
            foreach (string linea in File.ReadAllLines(ruta))
            {
                string texto = linea.Trim();
                int igual = texto.IndexOf('=');
                if (texto.StartsWith("#") || igual <= 0)
                    continue;
                if (string.Equals(texto.Substring(0, igual).Trim(), nombre, StringComparison.OrdinalIgnoreCase))
                {
                    valor = texto.Substring(igual + 1).Trim();
                    return PLCTAG_STATUS_OK;
                }
            }
            return ERROR_NO_ENCONTRADA;
        }

        private static byte[] codificar(string valor, int tamano, int tamanoElemento)
        {
            byte[] origen;
            int largo;
            if (valor.Length >= 2 && valor.StartsWith("\"") && valor.EndsWith("\""))
            {
                origen = Encoding.ASCII.GetBytes(valor.Substring(1, valor.Length - 2));
                largo = Math.Min(origen.Length, tamano);
            }
            else if (bool.TryParse(valor, out bool logico))
            {
                origen = new byte[] { (byte)(logico ? 1 : 0) };
                largo = 1;
            }
            else if (long.TryParse(valor, NumberStyles.Integer, CultureInfo.InvariantCulture, out long entero))
            {
                // Se guardan los bytes bajos que caben en el elemento.
                origen = BitConverter.GetBytes(entero);
                largo = Math.Min(origen.Length, tamanoElemento);
            }
            else if (tamanoElemento == 4 && float.TryParse(valor, NumberStyles.Float, CultureInfo.InvariantCulture, out float real))
            {
                origen = BitConverter.GetBytes(real);
                largo = 4;
            }
            else
                return null;
            byte[] datos = new byte[tamano];
            Array.Copy(origen, datos, largo);
            return datos;
        }
    }
}
