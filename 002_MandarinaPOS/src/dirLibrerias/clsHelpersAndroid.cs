/*
 * Static helpers shared across the app. They load connection strings and API URLs from an embedded
 * App.config into App session fields, look up an open cash register or active document, and read
 * enum descriptions. They also decode photos at reduced size with EXIF rotation applied, run a
 * one-time local schema and report update, log errors, and build printer command bytes. The
 * configuration XML is parsed once into the static Config document by cargarArchivoConfiguracion,
 * which cargarListadoConexionesBaseDatos calls; cargarListaUrlApi reads Config without loading it,
 * so it depends on that earlier call.
 */
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Provider;
using Android.Webkit;
using Android.Widget;
using libSelvenix;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Java.Interop;
using System.ComponentModel;
using System.Data;
using Xamarin.Essentials;
using System.Linq;
using System.Xml;
using static Mandarina_POS.cls_Comun.clsSesion;
using Java.Net;
using Android.Runtime;

namespace Mandarina_POS.dirLibrerias
{
    class clsHelpersAndroid
    {

        /// <summary>
        /// Linear scan that returns the index of the first element equal to valor, or -1 when none
        /// matches or the array is empty; for [A, B, B] and B it returns 1.
        /// </summary>
        public static int encontrarPosicionEnum<T>(T valor, T[] enumArray) where T : Enum
        {
            for (int i = 0; i < enumArray.Length; i++)
            {
                if (enumArray[i].Equals(valor))
                {
                    return i; 
                }
            }
            return -1; 
        }
        /// <summary>
        /// Queries the table named by the enum value's name for its id column, filtered to Estatus
        /// = -1 and ordered by id descending, and returns whatever string consultar yields.
        /// </summary>
        public static string verificarDocumentoActivo(enumTablaDocumento tablaConsultada)
        {
            clsDocumentos<efDocumento> catalogo = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);

            return catalogo.consultar("id", tablaConsultada.ToString(), "Estatus = -1", "id DESC");
        }
        public static bool verificarCajaActiva()
        {
            clsCatalogos<efCorteCaja> catalogo = new clsCatalogos<efCorteCaja>(App.SessionConexiones, App.SessionModeloSesion);

            // Single quotes in the terminal id are doubled so it fits inside the quoted SQL
            // literal; a null IdTerminal makes ?. produce null, which interpolates as an empty
            // string.
            string condicion = $"UsuarioCierre LIKE '' AND Estatus = 1 AND TerminalCreacion = '{App.SessionModeloSesion.IdTerminal?.Replace("'", "''")}'";

            // Ascending FechaApertura puts the earliest matching register first, and that is the
            // one chosen below.
            List<efCorteCaja> cortesDeHoy = catalogo.consultar("CorteCaja", condicion, "FechaApertura ASC");

            if (cortesDeHoy.Count == 0)
            {
                return false;

            }
            else
            {
                // Side effect: the chosen register's Id is stored in App.SessionIdCaja, so callers
                // get both the answer and the session field set.
                App.SessionIdCaja = cortesDeHoy[0].Id;

                return true;

            }


        }
        [Obsolete]
        public static void crearDirectorioAndroid()
        {
            // Builds the folder path under the device's public Documents directory.
            var path = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).AbsolutePath;
            string nombreDirectorio = "MandarinaPOS"; // Nombre del nuevo directorio que deseas crear
            string rutaDirectorioNuevo = System.IO.Path.Combine(path, nombreDirectorio);

            // Verificar si el directorio no existe y crearlo
            if (!Directory.Exists(rutaDirectorioNuevo))
            {
                try
                {
                    Directory.CreateDirectory(rutaDirectorioNuevo);

                }
                catch (Exception)
                {

                }
            }

            // App.SessionDirectorioDatos is set to the path even when CreateDirectory threw and
            // the folder does not exist, because the exception is discarded.
            App.SessionDirectorioDatos = rutaDirectorioNuevo;

        }
        /// <summary>
        /// Returns the enum member's DescriptionAttribute text, or its name when it has none. A
        /// value with no matching named field, such as an undefined number, makes GetField return
        /// null and the next call throw.
        /// </summary>
        public static String GetEnumDescription(Enum value)
        {
            // Utilizamos la reflexión para obtener el atributo Description del enum
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType()
                    .GetField(value.ToString())
                    .GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Length == 0)
            {
                return value.ToString();
            }

            // Retornamos el contenido del atributo Description
            return attributes[0].Description;
        }

        /// <summary>
        /// Gives the same result as GetEnumDescription, using Attribute.GetCustomAttribute, and
        /// falls back to the member name when the attribute is missing.
        /// </summary>
        public static string obtenerDescripciones(Enum valorEnum)
        {
            DescriptionAttribute atributo = (DescriptionAttribute)Attribute.GetCustomAttribute(valorEnum.GetType().GetField(valorEnum.ToString()), typeof(DescriptionAttribute));
            return atributo != null ? atributo.Description : valorEnum.ToString();
        }

        /// <summary>
        /// Returns null when the file is missing. Otherwise it decodes at a reduced sample size,
        /// rotates by the EXIF orientation, and stretches to exactly ancho by alto only when both
        /// are positive. With the defaults of 0, the sample size stays 1 and only the rotation is
        /// applied.
        /// </summary>
        public static Bitmap RedimensionarImagen(string rutaImagen, int ancho = 0, int alto = 0)
        {
            // Verificamos si el archivo existe en la ruta especificada
            if (File.Exists(rutaImagen))
            {
                // Creamos un FileStream para leer el archivo de imagen
                using (var fs = File.OpenRead(rutaImagen))
                {
                    // Creamos un objeto BitmapFactory.Options que nos permite especificar opciones para decodificar la imagen
                    BitmapFactory.Options options = new BitmapFactory.Options();

                    // Configuramos las opciones para minimizar el uso de memoria durante la decodificación
                    options.InJustDecodeBounds = true;
                    // With InJustDecodeBounds set, this pass only fills OutWidth and OutHeight; it
                    // consumes fs, which is why a second stream is opened for the real decode.
                    BitmapFactory.DecodeStream(fs, null, options);

                    //Calculamos la escala a la que tenemos que decodificar la imagen para obtener el tamaño deseado
                    int escala = CalcularEscala(options.OutWidth, options.OutHeight, ancho, alto);
                    options.InJustDecodeBounds = false;
                    // Example: a 4000x3000 photo requested at 400x300 gives max(10, 10) = 10, so
                    // the decoder reads a subsampled bitmap instead of the full image.
                    options.InSampleSize = escala;

                    // Creamos un FileStream nuevo para leer el archivo de imagen otra vez
                    using (var fs2 = File.OpenRead(rutaImagen))
                    {

                        // Decodificamos la imagen usando el FileStream y las opciones
                        Bitmap bitmap = BitmapFactory.DecodeStream(fs2, null, options);

                        // Obtenemos la orientación de la imagen usando la librería ExifInterface
                        int orientacion = ObtenerOrientacionImagen(rutaImagen);

                        // Corregimos la orientación de la imagen usando el método CorregirOrientacion
                        bitmap = CorregirOrientacion(bitmap, orientacion);

                        // Redimensionamos la imagen usando el método CreateScaledBitmap y el ancho y alto deseados
                        if (ancho > 0 && alto > 0)
                        {
                            // Scaling happens after rotation, so the result is exactly ancho by
                            // alto whatever the photo's orientation was.
                            bitmap = Bitmap.CreateScaledBitmap(bitmap, ancho, alto, true);
                        }

                        // Devolvemos la imagen redimensionada y corregida
                        return bitmap;

                    }

                }

            }
            else
            {
                // Si el archivo no existe, devolvemos null
                return null;
            }

        }
        // Método para obtener la orientación de una imagen usando la librería ExifInterface
        private static int ObtenerOrientacionImagen(string rutaImagen)
        {
            // Creamos un objeto ExifInterface que nos permite leer los metadatos de la imagen
            using (var exif = new ExifInterface(rutaImagen))
            {

                // Obtenemos el valor de la etiqueta Orientación de los metadatos
                int orientacion = exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Android.Media.Orientation.Normal);

                // Devolvemos el grado de rotación correspondiente al valor de la etiqueta Orientación
                switch (orientacion)
                {
                    // Only the three pure rotation tags map to degrees; Normal, an absent tag
                    // (read as Normal through the default) and any other value give 0.
                    case (int)Android.Media.Orientation.Rotate90:
                        return 90;
                    case (int)Android.Media.Orientation.Rotate180:
                        return 180;
                    case (int)Android.Media.Orientation.Rotate270:
                        return 270;
                    default:
                        return 0;

                }

            }

        }

        // Método para corregir la orientación de una imagen dada
        private static Bitmap CorregirOrientacion(Bitmap imagen, int orientacion)
        {
            // Creamos una matriz de transformación
            Matrix matriz = new Matrix();

            // Giramos la matriz según el grado de rotación dado
            matriz.PostRotate(orientacion);

            // Aplicamos la matriz a la imagen y devolvemos el resultado
            return Bitmap.CreateBitmap(imagen, 0, 0, imagen.Width, imagen.Height, matriz, true);

        }

        // Método para calcular la escala a la que tenemos que decodificar la imagen para obtener el tamaño deseado
        private static int CalcularEscala(int anchoOriginal, int altoOriginal, int anchoDestino, int altoDestino)
        {
            // Stays 1, meaning full resolution, unless both target dimensions are positive.
            int escala = 1;

            if (anchoDestino > 0 && altoDestino > 0)
            {
                // Integer division truncates: 1000x800 requested at 300x300 gives 3 and 2. A
                // target larger than the original in both dimensions gives 0.
                int escalaAncho = anchoOriginal / anchoDestino;
                int escalaAlto = altoOriginal / altoDestino;
                // Taking the larger ratio shrinks the image enough for the tighter dimension; in
                // the example above that is 3.
                escala = Math.Max(escalaAncho, escalaAlto);
            }
            return escala;
        }

        /// <summary>
        /// One-time local update keyed per terminal. It runs only when this terminal's stored
        /// UltimaActualizacion setting equals the value checked below, then writes a different
        /// value so later calls skip it.
        /// </summary>
        public static void actualizarReportes()
        {
            clsCatalogos<efConfiguraciones> catalogo = new clsCatalogos<efConfiguraciones>(App.SessionConexiones, App.SessionModeloSesion);

            // The key appends IdTerminal, so each terminal tracks its own update state. The
            // default passed here differs from the value checked below, so a terminal with no
            // stored setting skips the update.
            string ultimaActualizacion = catalogo.consultarConfiguracion("UltimaActualizacion" + App.SessionModeloSesion.IdTerminal, "2023-01-01", false);

            if (ultimaActualizacion == "2024-01-01")
            {

                string reportes = cargarArchivoEmbebido("xmlReportesActualizaciones.xml");
                // Imports the report definitions from the embedded XML resource as modReporte
                // entries; cargarArchivoEmbebido returns an empty string if the resource is not
                // found.
                catalogo.importarModelo(reportes, new modReporte(), enumExtensionesArchivo.xml);

                try
                {
                    // Each statement has its own catch, so one failing ALTER does not stop the
                    // others in this block.
                    try { catalogo.escribir("ALTER TABLE Tabla.desglosecompra ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desglosecotizacion ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desglosedevolucion ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desgloseentrada ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desglosefacturacompra ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desglosefacturaventa ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desgloseinventario ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desgloserechazo ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desgloserequisicion ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desglosesalida ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desglosesolicitudentrada ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desglosesolicitudsalida ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.desgloseventa ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }

                    //TIpoFactor Para el SAT
                    try { catalogo.escribir("ALTER TABLE Tabla.articulos ADD TipoFactorSat TEXT DEFAULT '' NOT NULL"); } catch { }

                    // Text columns added to cortecaja default to an empty string and the decimal
                    // ones below default to 0, so NOT NULL holds for existing rows.
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD VentaInicio TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD VentaFin TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD FacturaInicio TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD FacturaFin TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD DevolucionInicio TEXT DEFAULT '' NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD DevolucionFin TEXT DEFAULT '' NOT NULL"); } catch { }

                    //Ventas
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD VentasGravadas decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD VentasIeps6 decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD VentasIeps8 decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD VentasIVA decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD VentasTasa0 decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD VentasExentas decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD VentaTotal decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }

                    //Devoluciones
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD DevolucionesGravadas decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD DevolucionesIeps6 decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD DevolucionesIeps8 decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD DevolucionesIVA decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD DevolucionesTasa0 decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD DevolucionesExentas decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                    try { catalogo.escribir("ALTER TABLE Tabla.cortecaja ADD DevolucionTotal decimal (18, 2) DEFAULT 0 NOT NULL"); } catch { }
                }
                catch (Exception)
                {
                }

                // IF NOT EXISTS leaves an existing table untouched, and the catch keeps a failure
                // here from stopping the second create or the settings write.
                try { catalogo.escribir("CREATE TABLE IF NOT EXISTS Tabla.gruposmodificadoresproductos (  Id TEXT PRIMARY KEY, IdArticulo TEXT, DescripcioGrupo TEXT,  CapturaObligatoria INTEGER DEFAULT 0,  IncluidosEnPrecio INTEGER DEFAULT 0,  Maximos INTEGER DEFAULT 0,  Estatus INTEGER DEFAULT 1,  TerminalCreacion TEXT,  FechaCreacion DATETIME DEFAULT CURRENT_TIMESTAMP,  UsuarioCreacion TEXT,  FechaModificacion DATETIME DEFAULT CURRENT_TIMESTAMP,  UsuarioModificacion TEXT,  FechaActualizacion DATETIME DEFAULT CURRENT_TIMESTAMP,  UsuarioActualizacion TEXT,  FechaSincronizacion DATETIME DEFAULT '0001-01-01 00:00:00',  UsuarioSincronizacion TEXT ); "); } catch { }
                try { catalogo.escribir("CREATE TABLE IF NOT EXISTS Tabla.articuloscompuestos ( Id TEXT PRIMARY KEY,  idGrupoModificadorProducto TEXT,  idArticulo TEXT,  PrecioModificador REAL,  Estatus INTEGER DEFAULT 1,  TerminalCreacion TEXT,  FechaCreacion DATETIME DEFAULT CURRENT_TIMESTAMP,  UsuarioCreacion TEXT,  FechaModificacion DATETIME DEFAULT CURRENT_TIMESTAMP,  UsuarioModificacion TEXT,  FechaActualizacion DATETIME DEFAULT CURRENT_TIMESTAMP,  UsuarioActualizacion TEXT,  FechaSincronizacion DATETIME DEFAULT '0001-01-01 00:00:00',  UsuarioSincronizacion TEXT ); "); } catch { }

                ultimaActualizacion = "2024-01-23";
                // Written last, after every statement, so a crash before this point leaves the old
                // value and the whole block runs again on the next call.
                catalogo.editarConfiguracion("UltimaActualizacion" + App.SessionModeloSesion.IdTerminal, ultimaActualizacion, false);

            }

        }

        /// <summary>
        /// Shows mensaje as a short toast in the given context; ManejoError uses it to surface
        /// logged errors.
        /// </summary>
        public static void MostrarMensaje(Context contexto, string mensaje)
        {
            Toast.MakeText(contexto, mensaje, ToastLength.Short).Show();
        }

        /// <summary>
        /// Returns the text of the first manifest resource whose name contains nombreArchivo,
        /// ignoring case, or an empty string when none does. Because this is a substring match,
        /// reportes.xml also matches a resource ending in otrosreportes.xml, and manifest order
        /// decides which one wins.
        /// </summary>
        private static string cargarArchivoEmbebido(string nombreArchivo, bool devolverSoloB64 = false)
        {
            Assembly ensamblado = Assembly.GetExecutingAssembly();
            string[] recursos = ensamblado.GetManifestResourceNames();

            // Lowercasing does not change the result, since the comparison below already ignores
            // case.
            nombreArchivo = nombreArchivo.ToLower();

            foreach (string recurso in recursos)
            {
                if (recurso.Contains(nombreArchivo, StringComparison.OrdinalIgnoreCase))
                {
                    string contenido = new StreamReader(ensamblado.GetManifestResourceStream(recurso)).ReadToEnd();

                    if (devolverSoloB64)
                    {
                        // When devolverSoloB64 is set, these listed data URI prefixes are removed
                        // wherever they occur, leaving the Base64 payload; other prefixes are left
                        // as they are.
                        contenido = contenido.Replace("data:text/javascript;base64,", "");
                        contenido = contenido.Replace("data:image/png;base64,", "");
                        contenido = contenido.Replace("data:image/jpg;base64,", "");
                        contenido = contenido.Replace("data:image/gif;base64,", "");
                        contenido = contenido.Replace("data:image/bmp;base64,", "");
                        contenido = contenido.Replace("data:application/octet-stream;base64,", "");
                    }

                    return contenido;
                }
            }

            return "";
        }

        private static void cargarArchivoConfiguracion()
        {

            // documentoCargado makes the load happen once per process. It is set even when the
            // App.config resource is not found, so a later call will not retry and Config stays
            // empty.
            if (!documentoCargado)
            {
                // Uses GetEmbeddedResourceStream, so exactly one resource ending in App.config
                // must exist; none or several give null.
                var s = GetEmbeddedResourceStream(Assembly.GetExecutingAssembly(), "App.config");

                if (s != null)
                {
                    Config.Load(s);
                    s.Close();
                }


                documentoCargado = true;


            }

        }
        public static void cargarAndroidID(ContentResolver content)
        {

            // Stores the Android ID from secure settings in App.SessionDireccionMac.
            App.SessionDireccionMac = Settings.Secure.GetString(content, Settings.Secure.AndroidId);

        }

        


        /// <summary>
        /// Appends the connectionString of every add element whose name starts with urlApi to
        /// App.SessionRutasApi, in document order. The list is not cleared first, so a second call
        /// adds duplicates. Config must already be loaded, or DocumentElement is null.
        /// </summary>
        public static void cargarListaUrlApi()
        {
            // Busca todas las claves de conexión en App.config
            var nodosApi = Config.DocumentElement.SelectNodes("//connectionStrings/add[starts-with(@name, 'urlApi')]");

            foreach (XmlNode nodo in nodosApi)
            {
                // An entry without a connectionString attribute makes Attributes[...] null, and
                // this line throws.
                string urlApi = nodo.Attributes["connectionString"].Value;

                App.SessionRutasApi.Add(urlApi);
            }
        }
        /// <summary>
        /// Appends a timestamped line with the message to LogMandarina.txt in the app's personal
        /// folder, creating the file if needed, then shows the same message as a toast. If the file
        /// write throws, no toast is shown.
        /// </summary>
        public static void ManejoError(Exception ex, Context contexto)
        {

            using (StreamWriter sw = File.AppendText(System.IO.Path.Combine(

                Environment.GetFolderPath(Environment.SpecialFolder.Personal),

                "LogMandarina.txt")))

            {

                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + ex.Message);

            }

            MostrarMensaje(contexto, ex.Message);

        }
        /// <summary>
        /// Matches by suffix, ignoring case, and returns a stream only when exactly one resource
        /// name ends with resourceFileName; zero or several matches return null.
        /// </summary>
        public static Stream GetEmbeddedResourceStream(Assembly assembly, string resourceFileName)
        {
            var resourceNames = assembly.GetManifestResourceNames()
                .Where(x => x.EndsWith(resourceFileName, StringComparison.OrdinalIgnoreCase))
                .ToList();

            if (resourceNames.Count == 1)
            {
                return assembly.GetManifestResourceStream(resourceNames.Single());
            }

            return null;
        }

        /// <summary>
        /// Loads App.config if needed. Then it replaces App.SessionConexiones with a one-element
        /// list built from the conMaster, conAdmin, conUsuario and prefijo entries plus idEmpresa.
        /// </summary>
        public static void cargarListadoConexionesBaseDatos(string idEmpresa = "")
        {
            cargarArchivoConfiguracion();



            List<modConexiones> conexiones = new List<modConexiones>();

            // The ?. chain turns a missing entry or attribute into null for that field instead of
            // throwing.
            string strMaster = Config.DocumentElement.SelectSingleNode("//connectionStrings/add[@name='conMaster']")?.Attributes["connectionString"]?.Value;
            string strAdmin = Config.DocumentElement.SelectSingleNode("//connectionStrings/add[@name='conAdmin']")?.Attributes["connectionString"]?.Value;
            string strUsuario = Config.DocumentElement.SelectSingleNode("//connectionStrings/add[@name='conUsuario']")?.Attributes["connectionString"]?.Value;
            string strPefijo = Config.DocumentElement.SelectSingleNode("//connectionStrings/add[@name='prefijo']")?.Attributes["connectionString"]?.Value;
            conexiones.Add(new modConexiones() { Master = strMaster, Admin = strAdmin, Usuario = strUsuario, Prefijo = strPefijo, IdEmpresa = idEmpresa });
            App.SessionConexiones = conexiones;


        }







        /// <summary>
        /// Shared by all callers in the process and filled at most once by
        /// cargarArchivoConfiguracion; documentoCargado guards that load.
        /// </summary>
        static readonly XmlDocument Config = new XmlDocument();
        static bool documentoCargado = false;


        /// <summary>
        /// Builds fixed printer command sequences; every call allocates a new array, so callers may
        /// modify or concatenate the results freely.
        /// </summary>
        public static class EscPosHelper
        {
            public static byte[] InitializePrinter()
            {
                return new byte[] { 0x1B, 0x40 };
            }

            public static byte[] SetBold(bool bold)
            {
                return bold ? new byte[] { 0x1B, 0x45, 0x01 } : new byte[] { 0x1B, 0x45, 0x00 };
            }

            /// <summary>
            /// Size 2 has its own sequence; 1 and every other value return the same bytes.
            /// </summary>
            public static byte[] SetFontSize(int size)
            {
                switch (size)
                {
                    case 1:
                        return new byte[] { 0x1D, 0x21, 0x00 };
                    case 2:
                        return new byte[] { 0x1D, 0x21, 0x11 };
                    default:
                        return new byte[] { 0x1D, 0x21, 0x00 };
                }
            }

            public static byte[] AlignCenter()
            {
                return new byte[] { 0x1B, 0x61, 0x01 };
            }

            public static byte[] AlignLeft()
            {
                return new byte[] { 0x1B, 0x61, 0x00 };
            }

            public static byte[] NewLine()
            {
                return new byte[] { 0x0A };
            }
        }
    }
}
