/*
 * Reads one value from a Logix PLC through the libplctag wrapper and returns it as text.
 * leerEtiqueta stores the connection in a static field, builds a tag whose byte size comes from
 * the type string, waits for tag creation, reads it, then converts the buffer to a string by the
 * same type string. crearEtiqueta reads that static field, so it relies on leerEtiqueta having set
 * it first.
 */
using System;
using System.Text;
using System.Threading;
using LibplctagWrapper;


namespace libSelvenix
{
    internal static class clsPlcLogix
    {
        /// <summary>
        /// Holds the connection from the most recent leerEtiqueta call; it supplies the address and
        /// timeout for tag creation and reading.
        /// </summary>
        private static modConexionPlc PLC;

        public static modEtiquetaPlc leerEtiqueta(modConexionPlc _PLC, modEtiquetaPlc etiqueta)
        {
            PLC = _PLC;
            // The client is disposed on return or throw, which releases its tag.
            using Libplctag client = new Libplctag();
            Tag tag = crearEtiqueta(etiqueta);
            client.AddTag(tag);
            int contador = 0;
            // Status 1 is waited on at most once: the first pass sleeps one TimeOut, and if the
            // status is still 1 on the second pass it throws.
            while (client.GetStatus(tag) == 1)
            {
                if (contador > 0) throw new Exception("No se pudo crear la etiqueta '" + tag.Name + "'. Error " + client.DecodeError(client.GetStatus(tag)));
                Thread.Sleep(PLC.TimeOut);
                contador++;

            }
            // Any non-zero status left after the wait counts as a setup failure.
            if (client.GetStatus(tag) != 0) throw new Exception("Error al configurar '" + tag.Name + "'. Error " + client.DecodeError(client.GetStatus(tag)));

            int rc = client.ReadTag(tag, PLC.TimeOut);
            if (rc != 0) throw new Exception("Error de lectura '" + tag.Name + "'. Error " + client.DecodeError(client.GetStatus(tag)));
            else
            {
                // Valor is written into the object passed in, and that same instance is returned.
                etiqueta.Valor = lecturaEtiqueta(client, tag, etiqueta);
            }

            return etiqueta;


        }

        private static Tag crearEtiqueta(modEtiquetaPlc etiqueta)
        {
            Tag tag;
            switch (etiqueta.Tipo)
            {
                // Enteros de 8 bits
                case "Int8":
                    // The fifth argument is the element size in bytes, with one element per tag;
                    // Bool gets 2 bytes to match its 16-bit read below.
                    tag = new Tag(PLC.Ip, PLC.Path, PLC.Type, etiqueta.Nombre, 1, 1, 0);
                    break;
                // Enteros de 32 bits
                case "Int32":
                    tag = new Tag(PLC.Ip, PLC.Path, PLC.Type, etiqueta.Nombre, 4, 1, 0);
                    break;
                // Números de punto flotante de 32 bits
                case "Float32":
                    tag = new Tag(PLC.Ip, PLC.Path, PLC.Type, etiqueta.Nombre, 4, 1, 0);
                    break;
                // Booleano
                case "Bool":
                    tag = new Tag(PLC.Ip, PLC.Path, PLC.Type, etiqueta.Nombre, 2, 1, 0);
                    break;
                // DINT (Double INTeger) de 32 bits
                case "DINT":
                    tag = new Tag(PLC.Ip, PLC.Path, PLC.Type, etiqueta.Nombre, 4, 1, 0);
                    break;
                // SINT (Signed INTeger) de 8 bits
                case "SINT":
                    tag = new Tag(PLC.Ip, PLC.Path, PLC.Type, etiqueta.Nombre, 1, 1, 0);
                    break;
                // LINT (Long INTeger) de 64 bits
                case "LINT":
                    tag = new Tag(PLC.Ip, PLC.Path, PLC.Type, etiqueta.Nombre, 8, 1, 0);
                    break;
                // Any other Tipo, null included, lands here as an 88-byte text buffer that
                // lecturaEtiqueta decodes as characters.
                default:
                    // Buffering
                    tag = new Tag(PLC.Ip, PLC.Path, PLC.Type, etiqueta.Nombre, 88, 1, 0);
                    break;
            }
            return tag;
        }

        private static string lecturaEtiqueta(Libplctag client, Tag tag, modEtiquetaPlc etiqueta)
        {
            string resultado = "";

            switch (etiqueta.Tipo)
            {
                // Enteros de 8 bits
                case "Int8":
                    resultado = $"{client.GetUint8Value(tag, 0)}";
                    break;
                // Enteros de 32 bits
                case "Int32":
                    // Int32 is read unsigned, so a stored -1 appears as "4294967295", unlike DINT,
                    // which reads signed.
                    resultado = $"{client.GetUint32Value(tag, 0)}";
                    break;
                // Números de punto flotante de 32 bits
                case "Float32":
                    // String interpolation formats with the current culture, so the decimal
                    // separator can differ between machines.
                    resultado = $"{client.GetFloat32Value(tag, 0)}";
                    break;
                // Booleano
                case "Bool":
                    // The result is the raw number, for example "1", not "True".
                    resultado = $"{client.GetUint16Value(tag, 0)}";
                    break;
                // DINT (Double INTeger) de 32 bits
                case "DINT":
                    resultado = $"{client.GetInt32Value(tag, 0)}";
                    break;
                // SINT (Signed INTeger) de 8 bits
                case "SINT":
                    resultado = $"{client.GetInt8Value(tag, 0)}";
                    break;
                // LINT (Long INTeger) de 64 bits
                case "LINT":
                    resultado = $"{client.GetInt64Value(tag, 0)}";
                    break;
                // Only bytes 32 to 125 become characters, and all others are dropped; for example,
                // bytes 65, 0, 66 give "AB".
                default:
                    // Buffering
                    for (int element_index = 0; element_index < tag.ElementCount; element_index++)
                    {
                        StringBuilder buffer = new StringBuilder();

                        for (int i = 0; i < tag.ElementSize; i++)
                        {
                            byte c = client.GetUint8Value(tag, element_index * tag.ElementSize + i);

                            if (c >= 32 && c <= 125)
                            {
                                buffer.Append((char)client.GetUint8Value(tag, element_index * tag.ElementSize + i));
                            }



                        }
                        // resultado is replaced for each element, so only the last element's text
                        // is kept; crearEtiqueta sets one element.
                        resultado = $"{buffer}";

                    }
                    break;

            }
            return resultado;
        }
    }
}
