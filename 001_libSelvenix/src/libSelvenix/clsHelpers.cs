using ClosedXML.Excel;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace libSelvenix
{
    /// <summary>
    /// Funciones de apoyo sin estado: fechas con zona horaria, enumeradores, XML, tablas, textos,
    /// cifrado, conexiones, plantillas embebidas y archivos exportados.
    /// </summary>
    public static class clsHelpers
    {
        #region Fechas

        private const string formatoFecha = "yyyy-MM-dd HH:mm:ss";

        public static DateTime DateNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Fecha y hora local desplazada las horas de la zona horaria de la sesion.
        /// </summary>
        public static DateTime DateNow(this int zonaHoraria)
        {
            return DateTime.Now.AddHours(zonaHoraria);
        }

        public static DateTime DateNow(double zonaHoraria)
        {
            return DateTime.Now.AddHours(zonaHoraria);
        }

        /// <summary>
        /// Como DateNow, pero en segundos enteros, para que la fecha guardada se compare igual
        /// que su texto yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public static DateTime Date(int zonaHoraria)
        {
            return Date(DateTime.Now.AddHours(zonaHoraria));
        }

        public static DateTime Date(DateTime fecha)
        {
            return new DateTime(fecha.Ticks - (fecha.Ticks % TimeSpan.TicksPerSecond), fecha.Kind);
        }

        /// <summary>
        /// Fecha de un registro nunca sincronizado.
        /// </summary>
        public static DateTime DateMin()
        {
            return DateTime.MinValue;
        }

        /// <summary>
        /// Texto de la fecha para ir entre comillas dentro de una instruccion SQL.
        /// </summary>
        public static string Fecha(DateTime fecha)
        {
            return fecha.ToString(formatoFecha, CultureInfo.InvariantCulture);
        }

        public static string FechaHoy()
        {
            return Fecha(DateTime.Now);
        }

        public static string FechaHoy(int zonaHoraria)
        {
            return Fecha(DateNow(zonaHoraria));
        }

        public static string FechaMin()
        {
            return Fecha(DateTime.MinValue);
        }

        #endregion

        #region Enumeradores

        /// <summary>
        /// Convierte un nombre (o el elemento de una lista, por su ToString) en el miembro del
        /// enumerador, sin distinguir mayusculas; tambien acepta el texto de su Description.
        /// Devuelve null cuando no es un miembro.
        /// </summary>
        public static TEnum? convertir<TEnum>(this object valor) where TEnum : struct, Enum
        {
            if (valor == null) return null;
            if (valor is TEnum miembro) return miembro;

            string texto = valor.ToString().Trim();
            if (texto == "") return null;

            if (Enum.TryParse(texto, true, out TEnum resultado) && Enum.IsDefined(typeof(TEnum), resultado))
                return resultado;

            foreach (FieldInfo campo in typeof(TEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var descripcion = campo.GetCustomAttribute<DescriptionAttribute>();
                if (descripcion != null && string.Equals(descripcion.Description, texto, StringComparison.OrdinalIgnoreCase))
                    return (TEnum)campo.GetValue(null);
            }

            return null;
        }

        /// <summary>
        /// Nombres de todos los miembros del enumerador.
        /// </summary>
        public static List<string> listaEnum<TEnum>() where TEnum : struct, Enum
        {
            return Enum.GetNames(typeof(TEnum)).ToList();
        }

        /// <summary>
        /// Todos los valores del enumerador, en el mismo orden que Enum.GetValues con que se
        /// llenan las listas de seleccion.
        /// </summary>
        public static TEnum[] listadoEnum<TEnum>() where TEnum : struct, Enum
        {
            return Enum.GetValues<TEnum>();
        }

        /// <summary>
        /// Texto del atributo Description del miembro, o su nombre cuando no lo tiene.
        /// </summary>
        public static string descripcionListadoEnum(Enum valor)
        {
            if (valor == null) return string.Empty;
            Type tipo = valor.GetType();

            FieldInfo campo = tipo.GetField(valor.ToString(), BindingFlags.Public | BindingFlags.Static);
            var descripcion = campo?.GetCustomAttribute<DescriptionAttribute>();
            if (descripcion != null) return descripcion.Description;

            // Un alias del mismo valor puede ser el que lleva la descripcion.
            foreach (FieldInfo otro in tipo.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!Equals(otro.GetValue(null), valor)) continue;
                descripcion = otro.GetCustomAttribute<DescriptionAttribute>();
                if (descripcion != null) return descripcion.Description;
            }

            return valor.ToString();
        }

        public static bool esDocumentoCfdi(enumDocumento documento)
        {
            return perteneceA<enumDocumentoCfdi>(documento);
        }

        /// <summary>
        /// Cierto para los documentos de clientes; los demas son de proveedores. Acepta el
        /// enumerador o su nombre.
        /// </summary>
        public static bool esDocumentoCliente(object documento)
        {
            return perteneceA<enumDocumentoCliente>(documento);
        }

        // Los alias (Factura = facturaventa) se comparan por todos los nombres de su valor.
        private static bool perteneceA<TEnum>(object documento) where TEnum : struct, Enum
        {
            if (documento == null) return false;
            var nombres = new List<string>();
            if (documento is Enum miembro)
            {
                foreach (FieldInfo campo in miembro.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
                    if (Equals(campo.GetValue(null), miembro)) nombres.Add(campo.Name);
            }
            else
            {
                string texto = documento.ToString().Trim();
                var valor = texto.convertir<enumDocumento>();
                if (valor != null) return perteneceA<TEnum>(valor.Value);
                nombres.Add(texto);
            }

            return nombres.Any(n => Enum.GetNames(typeof(TEnum)).Contains(n, StringComparer.OrdinalIgnoreCase));
        }

        #endregion

        #region XML y tablas

        /// <summary>
        /// Lee un objeto con XmlSerializer. Si la raiz del texto no es la del tipo (por ejemplo
        /// un complemento dentro de un CFDI timbrado), se toma el primer elemento que si lo es.
        /// </summary>
        public static T modeloDeUnXml<T>(this string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return default;

            var serializador = new XmlSerializer(typeof(T));
            XDocument documento = XDocument.Parse(xml);
            XElement elemento = documento.Root;

            XmlRootAttribute raiz = typeof(T).GetCustomAttribute<XmlRootAttribute>();
            string nombre = string.IsNullOrEmpty(raiz?.ElementName) ? typeof(T).Name : raiz.ElementName;
            if (typeof(T).IsGenericType || typeof(T).IsArray) nombre = null;
            string espacio = raiz?.Namespace ?? "";

            if (nombre != null && !(elemento.Name.LocalName == nombre && elemento.Name.NamespaceName == espacio))
            {
                XElement encontrado = documento.Descendants(XName.Get(nombre, espacio)).FirstOrDefault();
                if (encontrado != null) elemento = encontrado;
            }

            using (XmlReader lector = elemento.CreateReader())
            {
                return (T)serializador.Deserialize(lector);
            }
        }

        /// <summary>
        /// Escribe el objeto con XmlSerializer en UTF-8. Un objeto de una clase derivada se
        /// escribe con la raiz de T, para que modeloDeUnXml&lt;T&gt; lo pueda leer.
        /// </summary>
        public static string xmlDeUnModelo<T>(this T modelo)
        {
            if (modelo == null) return string.Empty;

            Type tipo = modelo.GetType();
            XmlSerializer serializador;
            if (tipo == typeof(T))
                serializador = new XmlSerializer(typeof(T));
            else
                serializador = serializadorConRaiz(tipo, typeof(T));

            var configuracion = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (var memoria = new MemoryStream())
            {
                using (XmlWriter escritor = XmlWriter.Create(memoria, configuracion))
                {
                    serializador.Serialize(escritor, modelo);
                }
                return Encoding.UTF8.GetString(memoria.ToArray());
            }
        }

        // XmlSerializer con raiz sustituida genera un ensamblado por instancia; se guarda uno por
        // pareja de tipos.
        private static readonly Dictionary<string, XmlSerializer> serializadores = new Dictionary<string, XmlSerializer>();

        private static XmlSerializer serializadorConRaiz(Type tipo, Type tipoRaiz)
        {
            string llave = tipo.AssemblyQualifiedName + "|" + tipoRaiz.AssemblyQualifiedName;
            lock (serializadores)
            {
                if (!serializadores.TryGetValue(llave, out XmlSerializer serializador))
                {
                    XmlRootAttribute raiz = tipoRaiz.GetCustomAttribute<XmlRootAttribute>();
                    var nuevaRaiz = new XmlRootAttribute(string.IsNullOrEmpty(raiz?.ElementName) ? tipoRaiz.Name : raiz.ElementName)
                    {
                        Namespace = raiz?.Namespace
                    };
                    serializador = new XmlSerializer(tipo, nuevaRaiz);
                    serializadores[llave] = serializador;
                }
                return serializador;
            }
        }

        /// <summary>
        /// XML de los renglones de la tabla, con cada renglon como elemento del nombre dado.
        /// </summary>
        public static string xmlDeUnDataSet(DataTable tabla, string nombre)
        {
            DataTable copia = tabla.Copy();
            copia.TableName = nombre;
            using (var escritor = new StringWriter(CultureInfo.InvariantCulture))
            {
                copia.WriteXml(escritor, XmlWriteMode.IgnoreSchema);
                return escritor.ToString();
            }
        }

        /// <summary>
        /// Parejas (primera columna, segunda columna) de cada renglon; con una sola columna, el
        /// mismo valor en ambas.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> valoresTabla(this DataTable tabla)
        {
            var lista = new List<KeyValuePair<string, string>>();
            if (tabla == null || tabla.Columns.Count == 0) return lista;

            int columnaValor = tabla.Columns.Count > 1 ? 1 : 0;
            foreach (DataRow renglon in tabla.Rows)
                lista.Add(new KeyValuePair<string, string>(renglon[0].ToString(), renglon[columnaValor].ToString()));
            return lista;
        }

        public static DataTable convertirDataReaderDataTable(DbDataReader lector)
        {
            var tabla = new DataTable();
            // Una columna que calcula la consulta toma el tipo de su primer renglon: si es numero, queda decimal.
            DataTable esquema = lector.GetSchemaTable();
            for (int i = 0; i < lector.FieldCount; i++)
            {
                Type tipo = lector.GetFieldType(i);
                bool calculada = esquema.Rows[i]["IsExpression"] is true && (tipo == typeof(long) || tipo == typeof(double));
                if (!tabla.Columns.Contains(lector.GetName(i))) tabla.Columns.Add(lector.GetName(i), lector.esDecimal(i) || calculada ? typeof(decimal) : tipo);
            }
            tabla.Load(lector);
            return tabla;
        }

        /// <summary>
        /// Si la columna se declara decimal: SQLite entrega como entero el valor sin centavos, y una
        /// tabla fija el tipo de la columna con su primer renglon.
        /// </summary>
        public static bool esDecimal(this IDataRecord registro, int i)
        {
            return registro.GetDataTypeName(i).Equals("decimal", StringComparison.OrdinalIgnoreCase);
        }

        public static object valorCampo(this IDataRecord registro, int i)
        {
            return registro.esDecimal(i) && !registro.IsDBNull(i) ? Convert.ToDecimal(registro.GetValue(i), CultureInfo.InvariantCulture) : registro.GetValue(i);
        }

        /// <summary>
        /// Tabla con los renglones de una lectura dinamica (diccionarios nombre-valor) u objetos
        /// con propiedades.
        /// </summary>
        public static DataTable convertirIEnumerableTabla(IEnumerable<object> registros, string nombre)
        {
            var filas = new List<List<KeyValuePair<string, object>>>();
            foreach (object registro in registros)
            {
                var valores = new List<KeyValuePair<string, object>>();
                if (registro is IDictionary<string, object> diccionario)
                    valores.AddRange(diccionario);
                else if (registro != null)
                    foreach (PropertyInfo propiedad in registro.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                        if (propiedad.CanRead && propiedad.GetIndexParameters().Length == 0)
                            valores.Add(new KeyValuePair<string, object>(propiedad.Name, propiedad.GetValue(registro)));
                filas.Add(valores);
            }

            var tabla = new DataTable(nombre);
            foreach (var valor in filas.SelectMany(f => f))
                if (!tabla.Columns.Contains(valor.Key)) tabla.Columns.Add(valor.Key, typeof(object));

            foreach (var fila in filas)
            {
                DataRow renglon = tabla.NewRow();
                foreach (var valor in fila)
                    renglon[valor.Key] = valor.Value ?? DBNull.Value;
                tabla.Rows.Add(renglon);
            }
            return tabla;
        }

        /// <summary>
        /// Texto de la tabla: encabezados en la primera linea y un renglon por linea, separados
        /// por el caracter cuyo codigo es separador (9, tabulador, por omision; ver
        /// enumSeparadorColumnas). Las columnas ocultas (las de relacion que agrega
        /// DataSet.ReadXml) solo van cuando incluirColumnasOcultas es cierto.
        /// </summary>
        public static string convertirTablaTexto(DataTable tabla, int separador = 9, bool incluirColumnasOcultas = true)
        {
            return textoTabla(tabla, separador, true, incluirColumnasOcultas);
        }

        private static string textoTabla(DataTable tabla, int separador, bool encabezados, bool incluirColumnasOcultas)
        {
            if (tabla == null) return string.Empty;
            string caracter = separador > 0 ? ((char)separador).ToString() : "\t";

            List<DataColumn> columnas = tabla.Columns.Cast<DataColumn>()
                .Where(c => incluirColumnasOcultas || c.ColumnMapping != MappingType.Hidden).ToList();

            var texto = new StringBuilder();
            if (encabezados)
                texto.Append(string.Join(caracter, columnas.Select(c => c.ColumnName))).Append("\r\n");

            foreach (DataRow renglon in tabla.Rows)
            {
                if (renglon.RowState == DataRowState.Deleted) continue;
                var valores = columnas.Select(c => textoValor(renglon[c]).Replace(caracter, " ").Replace("\r", " ").Replace("\n", " "));
                texto.Append(string.Join(caracter, valores)).Append("\r\n");
            }
            return texto.ToString();
        }

        private static string textoValor(object valor)
        {
            if (valor == null || valor == DBNull.Value) return string.Empty;
            if (valor is DateTime fecha) return Fecha(fecha);
            if (valor is IFormattable numero) return numero.ToString(null, CultureInfo.InvariantCulture);
            return valor.ToString();
        }

        public static int convertirEntero(object valor)
        {
            if (valor == null || valor == DBNull.Value) return 0;
            if (int.TryParse(valor.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int entero)) return entero;
            if (decimal.TryParse(valor.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal numero))
                return (int)Math.Truncate(numero);
            return 0;
        }

        public static Stream convertirTextoStream(string texto)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(texto ?? string.Empty));
        }

        public static MemoryStream leerArchivo(string ruta)
        {
            return new MemoryStream(File.ReadAllBytes(ruta));
        }

        #endregion

        #region Texto a instrucciones SQL

        /// <summary>
        /// Convierte texto pegado (encabezados en la primera linea, columnas separadas por
        /// tabulador) en una pareja insercion/edicion por renglon para datos.nombreTabla.
        /// La insercion lleva todas las columnas de la entidad ef de la tabla (valores por omision
        /// de una instancia nueva, sustituidos por los pegados), un Id consecutivo despues de
        /// datos.ultimoId cuando el texto no trae Id, el IdDocumento indicado y las fechas y
        /// usuarios de auditoria. La edicion actualiza el registro por Id, o por IdDocumento e
        /// IdArticulo en un desglose; en el modo "Eliminar y agregar" es un DELETE del mismo
        /// registro. Las columnas que la entidad no tiene se ignoran. Con un correo, sus
        /// Observaciones van en Comentarios cuando el texto no trae esa columna.
        /// </summary>
        public static modTextoInstruccionesSql convertirTextoAinstruccionesSql(modConvertirTexto datos, modCorreoLeido correo = null)
        {
            var resultado = new modTextoInstruccionesSql { modoImportacion = datos.modoImportacion };
            string nombreTabla = datos.nombreTabla ?? string.Empty;
            if (!nombreTabla.All(c => char.IsLetterOrDigit(c) || c == '_') || nombreTabla == "")
                throw new Exception("Nombre de TABLA invalido: " + nombreTabla);

            string[] lineas = (datos.textoCopiado ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            int inicio = Array.FindIndex(lineas, l => l.Trim() != "");
            if (inicio < 0) return resultado;

            Type entidad = tipoEntidad(nombreTabla);
            Dictionary<string, PropertyInfo> columnasEntidad = entidad == null ? null : columnasMapeadas(entidad);

            // Encabezados pegados que corresponden a una columna (sin distinguir mayusculas ni espacios).
            string[] encabezados = lineas[inicio].Split('\t').Select(e => e.Trim()).ToArray();
            var columnasTexto = new Dictionary<int, string>();
            for (int i = 0; i < encabezados.Length; i++)
            {
                string nombre = encabezados[i].Replace(" ", "");
                if (nombre == "" || !nombre.All(c => char.IsLetterOrDigit(c) || c == '_')) continue;
                if (columnasEntidad != null)
                {
                    PropertyInfo propiedad;
                    if (!columnasEntidad.TryGetValue(nombre, out propiedad)) continue;
                    nombre = propiedad.Name;
                }
                if (!columnasTexto.ContainsValue(nombre)) columnasTexto[i] = nombre;
            }

            string prefijo = (nombreTabla == "permisos" || nombreTabla == "sucursales" || nombreTabla == "terminales") ? "" : "Tabla.";
            string tabla = prefijo + nombreTabla;
            DateTime ahora = Date(datos.zonaHoraria);
            int consecutivo = numeroConsecutivo(datos.ultimoId);
            bool eliminarYAgregar = datos.modoImportacion == "Eliminar y agregar";

            for (int l = inicio + 1; l < lineas.Length; l++)
            {
                if (lineas[l].Trim() == "") continue;
                string[] celdas = lineas[l].Split('\t');

                // Valores del renglon: por omision de la entidad y luego los pegados.
                var valores = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                object instancia = null;
                if (entidad != null)
                {
                    instancia = Activator.CreateInstance(entidad);
                    foreach (var columna in columnasEntidad.Values)
                        valores[columna.Name] = columna.GetValue(instancia);
                }

                var pegadas = new List<string>();
                foreach (var columna in columnasTexto)
                {
                    string celda = columna.Key < celdas.Length ? celdas[columna.Key].Trim() : "";
                    if (columnasEntidad != null)
                    {
                        PropertyInfo propiedad = columnasEntidad[columna.Value];
                        valores[columna.Value] = convertirValor(celda, propiedad.PropertyType, propiedad.GetValue(instancia));
                    }
                    else
                        valores[columna.Value] = celda;
                    pegadas.Add(columna.Value);
                }
                if (pegadas.Count == 0) continue;

                string idPegado = valores.ContainsKey("Id") && pegadas.Contains("Id") ? Convert.ToString(valores["Id"]) : "";
                string id = idPegado;
                if (id == "")
                {
                    consecutivo++;
                    id = datos.idTerminal + Right("000000" + consecutivo.ToString(CultureInfo.InvariantCulture), 6);
                }
                valores["Id"] = id;

                bool tieneIdDocumento = columnasEntidad == null || columnasEntidad.ContainsKey("IdDocumento");
                if (datos.idDocumento != "" && tieneIdDocumento) valores["IdDocumento"] = datos.idDocumento;

                if (correo != null && correo.Observaciones != "" && columnasEntidad != null &&
                    columnasEntidad.ContainsKey("Comentarios") && !pegadas.Contains("Comentarios"))
                    valores["Comentarios"] = correo.Observaciones;

                // Un renglon importado queda activo salvo que el texto traiga su Estatus.
                if (columnasEntidad != null && columnasEntidad.ContainsKey("Estatus") && !pegadas.Contains("Estatus"))
                    valores["Estatus"] = 1;

                asignarAuditoria(valores, columnasEntidad, datos, ahora);

                // Registro que edita la segunda instruccion.
                string condicion;
                string idArticulo = pegadas.Contains("IdArticulo") ? Convert.ToString(valores["IdArticulo"]) : "";
                if (idPegado != "")
                    condicion = "Id = " + valorSql(idPegado, datos.esMotorSql);
                else if (datos.idDocumento != "" && tieneIdDocumento && idArticulo != "")
                    condicion = "IdDocumento = " + valorSql(datos.idDocumento, datos.esMotorSql) + " AND IdArticulo = " + valorSql(idArticulo, datos.esMotorSql);
                else
                    condicion = "Id = " + valorSql(id, datos.esMotorSql);

                var comando = new modComandoSql();
                comando.instruccionInsercion = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", tabla,
                    string.Join(", ", valores.Keys), string.Join(", ", valores.Values.Select(v => valorSql(v, datos.esMotorSql))));

                if (eliminarYAgregar)
                    comando.instruccionEdicion = string.Format("DELETE FROM {0} WHERE {1}", tabla, condicion);
                else
                {
                    var noEditables = new[] { "Id", "IdDocumento", "TerminalCreacion", "FechaCreacion", "UsuarioCreacion", "FechaSincronizacion", "UsuarioSincronizacion" };
                    IEnumerable<string> editar = datos.actualizarTodosCampos ? valores.Keys : pegadas.Concat(new[] { "FechaModificacion", "UsuarioModificacion", "FechaActualizacion", "UsuarioActualizacion" });
                    editar = editar.Where(c => valores.ContainsKey(c) && !noEditables.Contains(c, StringComparer.OrdinalIgnoreCase)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                    if (condicion.Contains("IdArticulo")) editar = editar.Where(c => !c.Equals("IdArticulo", StringComparison.OrdinalIgnoreCase));
                    comando.instruccionEdicion = string.Format("UPDATE {0} SET {1} WHERE {2}", tabla,
                        string.Join(", ", editar.Select(c => c + " = " + valorSql(valores[c], datos.esMotorSql))), condicion);
                }
                resultado.comando.Add(comando);
            }

            return resultado;
        }

        private static void asignarAuditoria(Dictionary<string, object> valores, Dictionary<string, PropertyInfo> columnas, modConvertirTexto datos, DateTime ahora)
        {
            var auditoria = new Dictionary<string, object>
            {
                { "TerminalCreacion", datos.idTerminal },
                { "FechaCreacion", ahora },
                { "UsuarioCreacion", datos.nombreUsuario },
                { "FechaModificacion", ahora },
                { "UsuarioModificacion", datos.nombreUsuario },
                { "FechaActualizacion", ahora },
                { "UsuarioActualizacion", datos.nombreUsuario },
                { "FechaSincronizacion", DateTime.MinValue },
                { "UsuarioSincronizacion", "" }
            };
            foreach (var campo in auditoria)
                if (columnas == null || columnas.ContainsKey(campo.Key))
                    valores[campo.Key] = campo.Value;
        }

        // Parte numerica del ultimo Id (sus 6 ultimos caracteres, como calcularConsecutivo).
        private static int numeroConsecutivo(string ultimoId)
        {
            if (string.IsNullOrEmpty(ultimoId)) return 0;
            int.TryParse(Right(ultimoId, 6), NumberStyles.Integer, CultureInfo.InvariantCulture, out int numero);
            return numero;
        }

        // La entidad de la tabla se llama "ef" + nombre de la tabla (efDesgloseFacturaCompra para desglosefacturacompra).
        private static Type tipoEntidad(string nombreTabla)
        {
            Type[] tipos;
            try
            {
                tipos = typeof(clsHelpers).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                tipos = ex.Types.Where(t => t != null).ToArray();
            }
            return tipos.FirstOrDefault(t => t.Namespace == "libSelvenix" && t.IsClass && !t.IsAbstract &&
                t.Name.Equals("ef" + nombreTabla, StringComparison.OrdinalIgnoreCase) &&
                t.GetConstructor(Type.EmptyTypes) != null);
        }

        private static Dictionary<string, PropertyInfo> columnasMapeadas(Type entidad)
        {
            var columnas = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo propiedad in entidad.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!propiedad.CanRead || !propiedad.CanWrite || propiedad.GetIndexParameters().Length > 0) continue;
                if (propiedad.GetCustomAttribute<NotMappedAttribute>() != null) continue;
                Type tipo = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
                if (!(tipo.IsPrimitive || tipo.IsEnum || tipo == typeof(string) || tipo == typeof(decimal) || tipo == typeof(DateTime))) continue;
                if (!columnas.ContainsKey(propiedad.Name)) columnas[propiedad.Name] = propiedad;
            }
            return columnas;
        }

        private static object convertirValor(string texto, Type tipo, object valorDefault)
        {
            Type subyacente = Nullable.GetUnderlyingType(tipo);
            if (tipo == typeof(string)) return texto;
            if (texto == "") return subyacente != null ? null : valorDefault;
            tipo = subyacente ?? tipo;

            if (tipo == typeof(bool))
            {
                string valor = texto.ToLowerInvariant();
                if (valor == "1" || valor == "true" || valor == "si" || valor == "sí" || valor == "verdadero") return true;
                if (valor == "0" || valor == "false" || valor == "no" || valor == "falso") return false;
                return valorDefault;
            }
            if (tipo == typeof(DateTime))
            {
                if (DateTime.TryParse(texto, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime fecha)) return fecha;
                if (DateTime.TryParse(texto, CultureInfo.CurrentCulture, DateTimeStyles.None, out fecha)) return fecha;
                if (DateTime.TryParseExact(texto, new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "d/M/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha)) return fecha;
                return valorDefault;
            }
            if (tipo.IsEnum)
            {
                try { return Enum.Parse(tipo, texto, true); } catch { return valorDefault; }
            }

            string limpio = texto.Replace("$", "").Replace(",", "").Replace(" ", "");
            if (decimal.TryParse(limpio, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal numero))
            {
                try { return Convert.ChangeType(numero, tipo, CultureInfo.InvariantCulture); } catch { }
            }
            return valorDefault;
        }

        private static string valorSql(object valor, bool esMotorSql)
        {
            if (valor == null || valor == DBNull.Value) return "NULL";
            if (valor is string texto) return "'" + texto.Replace("'", "''") + "'";
            if (valor is bool logico) return logico ? "1" : "0";
            // SQL Server lee sin ambiguedad la forma ISO con T; SQLite compara el texto tal como lo guarda EF.
            if (valor is DateTime fecha) return "'" + fecha.ToString(esMotorSql ? "yyyy-MM-ddTHH:mm:ss" : formatoFecha, CultureInfo.InvariantCulture) + "'";
            if (valor is Enum miembro) return Convert.ToInt64(miembro, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            if (valor is IFormattable numero) return numero.ToString(null, CultureInfo.InvariantCulture);
            return "'" + valor.ToString().Replace("'", "''") + "'";
        }

        #endregion

        #region Cadenas

        /// <summary>
        /// Los ultimos cantidad caracteres (todo el texto si es mas corto).
        /// </summary>
        public static string Right(string texto, int cantidad)
        {
            if (string.IsNullOrEmpty(texto) || cantidad <= 0) return string.Empty;
            return texto.Length <= cantidad ? texto : texto.Substring(texto.Length - cantidad);
        }

        /// <summary>
        /// Texto despues del primer caracter inicio (o desde el principio si no esta) hasta el
        /// primer caracter fin que le sigue (o hasta el final).
        /// </summary>
        public static string Substring(string texto, char inicio, char fin)
        {
            if (string.IsNullOrEmpty(texto)) return string.Empty;
            int posicionInicio = texto.IndexOf(inicio);
            posicionInicio = posicionInicio < 0 ? 0 : posicionInicio + 1;
            int posicionFin = texto.IndexOf(fin, posicionInicio);
            if (posicionFin < 0) posicionFin = texto.Length;
            return texto.Substring(posicionInicio, posicionFin - posicionInicio);
        }

        /// <summary>
        /// Desde la primera aparicion de inicio hasta el primer fin que le sigue, ambos incluidos;
        /// vacio si falta alguno.
        /// </summary>
        public static string SubstringCompleto(string texto, string inicio, string fin)
        {
            if (string.IsNullOrEmpty(texto)) return string.Empty;
            int posicionInicio = texto.IndexOf(inicio, StringComparison.Ordinal);
            if (posicionInicio < 0) return string.Empty;
            int posicionFin = texto.IndexOf(fin, posicionInicio + inicio.Length, StringComparison.Ordinal);
            if (posicionFin < 0) return string.Empty;
            return texto.Substring(posicionInicio, posicionFin + fin.Length - posicionInicio);
        }

        /// <summary>
        /// El texto entre la primera aparicion de inicio y el primer fin que le sigue, sin
        /// incluirlos; vacio si falta alguno. Ejemplo: ("SELECT * FROM articulos WHERE", "FROM ",
        /// " ") da "articulos".
        /// </summary>
        public static string SubstringContenidoEntre(string texto, string inicio, string fin)
        {
            if (string.IsNullOrEmpty(texto)) return string.Empty;
            int posicionInicio = texto.IndexOf(inicio, StringComparison.Ordinal);
            if (posicionInicio < 0) return string.Empty;
            posicionInicio += inicio.Length;
            int posicionFin = texto.IndexOf(fin, posicionInicio, StringComparison.Ordinal);
            if (posicionFin < 0) return string.Empty;
            return texto.Substring(posicionInicio, posicionFin - posicionInicio);
        }

        public static bool IsNumeric(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto)) return false;
            return decimal.TryParse(texto.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out _);
        }

        public static bool esEmail(string correo)
        {
            if (string.IsNullOrWhiteSpace(correo)) return false;
            correo = correo.Trim();
            try
            {
                var direccion = new System.Net.Mail.MailAddress(correo);
                string dominio = direccion.Host;
                return direccion.Address == correo && dominio.Contains('.') && !dominio.StartsWith(".") && !dominio.EndsWith(".");
            }
            catch (FormatException)
            {
                return false;
            }
        }

        public static string crearGUID()
        {
            return Guid.NewGuid().ToString();
        }

        #endregion

        #region Cifrado

        /// <summary>
        /// Clave propia del proyecto: la variable de entorno SELVENIX_CLAVE_AES o, sin ella, la
        /// clave local por omision.
        /// </summary>
        private static string claveAES()
        {
            string clave = Environment.GetEnvironmentVariable("SELVENIX_CLAVE_AES");
            return string.IsNullOrEmpty(clave) ? "clave-local-por-omision-cambiar-en-produccion" : clave;
        }

        // AES-CBC con clave y vector derivados de la clave: el mismo texto da siempre el mismo
        // cifrado, porque los valores cifrados se comparan guardados contra recien cifrados.
        private static Aes crearAes()
        {
            Aes aes = Aes.Create();
            string clave = claveAES();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(clave));
            aes.IV = SHA256.HashData(Encoding.UTF8.GetBytes("iv:" + clave)).Take(16).ToArray();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }

        public static string encriptarAES(string texto)
        {
            if (string.IsNullOrEmpty(texto)) return string.Empty;
            using (Aes aes = crearAes())
            using (ICryptoTransform cifrador = aes.CreateEncryptor())
            {
                byte[] datos = Encoding.UTF8.GetBytes(texto);
                return Convert.ToBase64String(cifrador.TransformFinalBlock(datos, 0, datos.Length));
            }
        }

        public static string desEncriptarAES(string textoCifrado)
        {
            if (string.IsNullOrEmpty(textoCifrado)) return string.Empty;
            using (Aes aes = crearAes())
            using (ICryptoTransform descifrador = aes.CreateDecryptor())
            {
                byte[] datos = Convert.FromBase64String(textoCifrado);
                return Encoding.UTF8.GetString(descifrador.TransformFinalBlock(datos, 0, datos.Length));
            }
        }

        /// <summary>
        /// Huella SHA-256 (hexadecimal) de la contrasena: siempre la misma para el mismo texto,
        /// asi la guardada en usuarios.Contrasena se compara con la tecleada.
        /// </summary>
        public static string encriptarContrasena(string contrasena)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(contrasena ?? string.Empty)));
        }

        /// <summary>
        /// Base64 de los datos con el prefijo data:tipo;base64, del tipo MIME indicado.
        /// </summary>
        public static string encriptarB64(byte[] datos, string tipoMime)
        {
            string base64 = Convert.ToBase64String(datos ?? new byte[0]);
            if (string.IsNullOrEmpty(tipoMime)) return base64;
            if (!tipoMime.Contains('/')) tipoMime = "image/" + tipoMime.TrimStart('.');
            return "data:" + tipoMime + ";base64," + base64;
        }

        /// <summary>
        /// Bytes de un texto Base64; con esArchivo se quita antes el prefijo data:tipo;base64,.
        /// </summary>
        public static byte[] desEncriptarB64(string base64, bool esArchivo)
        {
            if (string.IsNullOrEmpty(base64)) return new byte[0];
            if (esArchivo && base64.StartsWith("data:", StringComparison.OrdinalIgnoreCase))
            {
                int coma = base64.IndexOf(',');
                base64 = coma < 0 ? string.Empty : base64.Substring(coma + 1);
            }
            return Convert.FromBase64String(base64.Trim());
        }

        #endregion

        #region Conexiones

        /// <summary>
        /// Copia de la lista con Master, Admin y Usuario descifrados; la lista recibida queda
        /// cifrada para pasarla a otras clases.
        /// </summary>
        public static List<modConexiones> desencriptarConexiones(List<modConexiones> conexiones)
        {
            return conexiones.Select(c => new modConexiones
            {
                Master = desEncriptarAES(c.Master),
                Admin = desEncriptarAES(c.Admin),
                Usuario = desEncriptarAES(c.Usuario),
                Prefijo = c.Prefijo,
                IdEmpresa = c.IdEmpresa
            }).ToList();
        }

        /// <summary>
        /// Una de las conexiones, al azar, para repartir la carga entre servidores.
        /// </summary>
        public static modConexiones conexionAleatoria(List<modConexiones> conexiones)
        {
            if (conexiones == null || conexiones.Count == 0)
                throw new Exception("No hay conexiones configuradas");
            return conexiones[Random.Shared.Next(conexiones.Count)];
        }

        #endregion

        #region Plantillas y archivos

        /// <summary>
        /// Texto del recurso embebido nombre.html (carpeta Plantillas), sin distinguir mayusculas.
        /// Si no existe devuelve vacio, o lanza una excepcion cuando es obligatorio.
        /// </summary>
        public static string cargarHtmEmbebido(string nombre, bool obligatorio)
        {
            Assembly ensamblado = typeof(clsHelpers).Assembly;
            string recurso = ensamblado.GetManifestResourceNames()
                .FirstOrDefault(r => r.EndsWith("." + nombre + ".html", StringComparison.OrdinalIgnoreCase));
            if (recurso == null)
            {
                if (obligatorio) throw new Exception("No se encontro el formato de impresion " + nombre);
                return string.Empty;
            }

            using (Stream flujo = ensamblado.GetManifestResourceStream(recurso))
            using (var lector = new StreamReader(flujo, Encoding.UTF8))
            {
                return lector.ReadToEnd();
            }
        }

        // Ruta del archivo: la carpeta puede terminar en \ o /; sin nombre se usa Reporte + fecha.
        private static string rutaArchivo(string archivo, string carpeta, string extension)
        {
            if (string.IsNullOrEmpty(archivo)) archivo = "Reporte" + DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            carpeta = (carpeta ?? string.Empty).TrimEnd('\\', '/');
            if (carpeta == "") carpeta = Directory.GetCurrentDirectory();
            Directory.CreateDirectory(carpeta);
            return Path.Combine(carpeta, archivo + "." + extension);
        }

        public static string guardarArchivoExcel(DbDataReader datos, string archivo, string carpeta)
        {
            return guardarArchivoExcel(convertirDataReaderDataTable(datos), false, archivo, carpeta);
        }

        /// <summary>
        /// Guarda la tabla como libro xlsx (una hoja con la tabla y sus encabezados) y devuelve la
        /// ruta; con protegerHoja la hoja queda protegida contra cambios.
        /// </summary>
        public static string guardarArchivoExcel(DataTable datos, bool protegerHoja, string archivo, string carpeta)
        {
            string ruta = rutaArchivo(archivo, carpeta, "xlsx");
            using (var libro = new XLWorkbook())
            {
                IXLWorksheet hoja = libro.Worksheets.Add("Reporte");
                hoja.Cell(1, 1).InsertTable(datos, "Reporte");
                hoja.Columns().AdjustToContents();
                if (protegerHoja) hoja.Protect();
                libro.SaveAs(ruta);
            }
            return ruta;
        }

        /// <summary>
        /// Guarda la tabla como archivo dBASE III (.dbf) y devuelve la ruta.
        /// </summary>
        public static string guardarArchivoDbase(DataTable datos, string archivo, string carpeta)
        {
            string ruta = rutaArchivo(archivo, carpeta, "dbf");
            using (FileStream flujo = File.Create(ruta))
            {
                escribirDbase(datos, flujo);
            }
            return ruta;
        }

        /// <summary>
        /// Guarda la tabla como .dbf dentro de un .zip y devuelve la ruta del .zip.
        /// </summary>
        public static string guardarArchivoDbaseZip(DataTable datos, string archivo, string carpeta)
        {
            string ruta = rutaArchivo(archivo, carpeta, "zip");
            string nombreDbf = Path.GetFileNameWithoutExtension(ruta) + ".dbf";
            using (FileStream flujo = File.Create(ruta))
            using (var zip = new ZipOutputStream(flujo))
            {
                zip.SetLevel(9);
                zip.PutNextEntry(new ZipEntry(nombreDbf) { DateTime = DateTime.Now });
                var memoria = new MemoryStream();
                escribirDbase(datos, memoria);
                memoria.Position = 0;
                memoria.CopyTo(zip);
                zip.CloseEntry();
            }
            return ruta;
        }

        /// <summary>
        /// Guarda la tabla como texto delimitado por el caracter de codigo separador, con o sin
        /// la linea de encabezados, y devuelve la ruta.
        /// </summary>
        public static string guardarArchivoTxt(DataTable datos, string archivo, string carpeta, int separador, bool encabezados)
        {
            string ruta = rutaArchivo(archivo, carpeta, "txt");
            File.WriteAllText(ruta, textoTabla(datos, separador, encabezados, true), new UTF8Encoding(false));
            return ruta;
        }

        private static void escribirDbase(DataTable datos, Stream flujo)
        {
            Encoding codificacion = Encoding.Latin1;
            List<DataRow> renglones = datos.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();

            // Tipo, longitud y decimales de cada campo.
            var campos = new List<(DataColumn columna, string nombre, char tipo, int longitud, int decimales)>();
            var nombres = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataColumn columna in datos.Columns)
            {
                string nombre = new string(columna.ColumnName.Select(c => c < 128 && char.IsLetterOrDigit(c) ? c : '_').ToArray());
                if (nombre == "") nombre = "CAMPO";
                nombre = nombre.Length > 10 ? nombre.Substring(0, 10) : nombre;
                for (int i = 1; nombres.Contains(nombre); i++)
                    nombre = (nombre.Length > 10 - i.ToString().Length ? nombre.Substring(0, 10 - i.ToString().Length) : nombre) + i;
                nombres.Add(nombre);

                Type tipo = columna.DataType;
                if (tipo == typeof(bool)) campos.Add((columna, nombre, 'L', 1, 0));
                else if (tipo == typeof(DateTime)) campos.Add((columna, nombre, 'D', 8, 0));
                else if (tipo == typeof(byte) || tipo == typeof(short) || tipo == typeof(int) || tipo == typeof(long)
                    || tipo == typeof(sbyte) || tipo == typeof(ushort) || tipo == typeof(uint) || tipo == typeof(ulong))
                    campos.Add((columna, nombre, 'N', 18, 0));
                else if (tipo == typeof(decimal) || tipo == typeof(double) || tipo == typeof(float))
                    campos.Add((columna, nombre, 'N', 20, 4));
                else
                {
                    int longitud = renglones.Select(r => codificacion.GetByteCount(textoValor(r[columna]))).DefaultIfEmpty(1).Max();
                    campos.Add((columna, nombre, 'C', Math.Min(Math.Max(longitud, 1), 254), 0));
                }
            }

            var escritor = new BinaryWriter(flujo, codificacion, true);
            DateTime hoy = DateTime.Now;
            short largoEncabezado = (short)(32 + 32 * campos.Count + 1);
            short largoRegistro = (short)(1 + campos.Sum(c => c.longitud));

            escritor.Write((byte)0x03);
            escritor.Write((byte)(hoy.Year - 1900));
            escritor.Write((byte)hoy.Month);
            escritor.Write((byte)hoy.Day);
            escritor.Write(renglones.Count);
            escritor.Write(largoEncabezado);
            escritor.Write(largoRegistro);
            escritor.Write(new byte[20]);

            foreach (var campo in campos)
            {
                byte[] nombre = new byte[11];
                Encoding.ASCII.GetBytes(campo.nombre, 0, campo.nombre.Length, nombre, 0);
                escritor.Write(nombre);
                escritor.Write((byte)campo.tipo);
                escritor.Write(new byte[4]);
                escritor.Write((byte)campo.longitud);
                escritor.Write((byte)campo.decimales);
                escritor.Write(new byte[14]);
            }
            escritor.Write((byte)0x0D);

            foreach (DataRow renglon in renglones)
            {
                escritor.Write((byte)' ');
                foreach (var campo in campos)
                {
                    object valor = renglon[campo.columna];
                    string texto;
                    if (valor == null || valor == DBNull.Value)
                        texto = campo.tipo == 'L' ? "?" : "";
                    else if (campo.tipo == 'L')
                        texto = Convert.ToBoolean(valor) ? "T" : "F";
                    else if (campo.tipo == 'D')
                        texto = ((DateTime)valor).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                    else if (campo.tipo == 'N')
                        texto = Convert.ToDecimal(valor, CultureInfo.InvariantCulture).ToString(campo.decimales == 0 ? "0" : "0.0000", CultureInfo.InvariantCulture);
                    else
                        texto = textoValor(valor);

                    if (campo.tipo == 'N') texto = texto.Length > campo.longitud ? texto.Substring(0, campo.longitud) : texto.PadLeft(campo.longitud);
                    else texto = texto.PadRight(campo.longitud);

                    byte[] bytes = codificacion.GetBytes(texto);
                    escritor.Write(bytes, 0, campo.longitud);
                }
            }
            escritor.Write((byte)0x1A);
            escritor.Flush();
        }

        #endregion
    }
}
