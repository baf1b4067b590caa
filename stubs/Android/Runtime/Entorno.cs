// Stands in for the Android framework's system side: the activity stack, services and broadcast
// receivers, dialogs on screen, focus, toasts and other recorded events, the device's settings, and the
// app's resources (ids resolved through the app's Resource class, files under Resources/).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Views;

namespace Android.Runtime
{
    internal static class Entorno
    {
        internal static readonly XNamespace EspacioAndroid = "http://schemas.android.com/apk/res/android";

        private static readonly object candado = new object();
        private static readonly List<string> eventos = new List<string>();
        private static readonly List<Dialog> dialogos = new List<Dialog>();
        private static readonly List<(BroadcastReceiver receptor, IntentFilter filtro, Context contexto)> receptores = new List<(BroadcastReceiver, IntentFilter, Context)>();
        private static readonly Dictionary<Type, Service> servicios = new Dictionary<Type, Service>();
        private static readonly Dictionary<string, Dictionary<int, string>> nombres = new Dictionary<string, Dictionary<int, string>>();
        private static int inicioServicio;
        private static Valores valores;

        internal static readonly List<Activity> pila = new List<Activity>();
        internal static BucleUi Bucle { get; private set; }
        internal static Assembly App { get; private set; }
        internal static Type ClaseRecursos { get; private set; }
        internal static View Enfocada { get; private set; }

        internal static void Reiniciar(Assembly app)
        {
            App = app;
            ClaseRecursos = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            pila.Clear();
            dialogos.Clear();
            receptores.Clear();
            servicios.Clear();
            nombres.Clear();
            valores = null;
            Enfocada = null;
            lock (candado)
            {
                eventos.Clear();
            }
            Bucle?.Terminar();
            Bucle = new BucleUi();
        }

        // ---- Device settings -------------------------------------------------------------------

        internal static string IdAndroid => System.Environment.GetEnvironmentVariable("ANDROID_ID") ?? "a1b2c3d4e5f60718";

        internal static string Almacenamiento
        {
            get
            {
                string ruta = Path.GetFullPath(System.Environment.GetEnvironmentVariable("ANDROID_ALMACENAMIENTO") ?? "almacenamiento");
                Directory.CreateDirectory(ruta);
                return ruta;
            }
        }

        internal static string Impresora
        {
            get
            {
                string ruta = Path.GetFullPath(System.Environment.GetEnvironmentVariable("ANDROID_IMPRESORA") ?? Path.Combine(Almacenamiento, "impresora"));
                Directory.CreateDirectory(ruta);
                return ruta;
            }
        }

        /// <summary>
        /// The image the camera and gallery hand back: ANDROID_IMAGEN, or a blank PNG written on first use.
        /// </summary>
        internal static string Imagen
        {
            get
            {
                string ruta = System.Environment.GetEnvironmentVariable("ANDROID_IMAGEN");
                if (!string.IsNullOrEmpty(ruta))
                {
                    return Path.GetFullPath(ruta);
                }
                ruta = Path.Combine(Almacenamiento, "imagen.png");
                if (!File.Exists(ruta))
                {
                    BigGustave.PngBuilder png = BigGustave.PngBuilder.Create(64, 48, false);
                    for (int y = 0; y < 48; y++)
                    {
                        for (int x = 0; x < 64; x++)
                        {
                            png.SetPixel(255, 255, 255, x, y);
                        }
                    }
                    using (FileStream archivo = File.Create(ruta))
                    {
                        png.Save(archivo);
                    }
                }
                return ruta;
            }
        }

        internal static string ArchivoNuevoImpresora(string nombre, string extension)
        {
            string limpio = string.Concat((nombre ?? "trabajo").Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            string carpeta = Impresora;
            for (int n = 1; ; n++)
            {
                string ruta = Path.Combine(carpeta, limpio + "-" + n + extension);
                if (!File.Exists(ruta))
                {
                    return ruta;
                }
            }
        }

        // ---- UI loop ------------------------------------------------------------------------------

        internal static void Publicar(Action accion)
        {
            Bucle.Publicar(accion);
        }

        internal static void PublicarDespues(Action accion, long milisegundos)
        {
            BucleUi bucle = Bucle;
            Timer reloj = null;
            reloj = new Timer(_ =>
            {
                bucle.Publicar(accion);
                reloj?.Dispose();
            }, null, Math.Max(0, milisegundos), Timeout.Infinite);
        }

        internal static void EnHiloUi(Action accion)
        {
            if (Bucle.EnHilo)
            {
                accion();
            }
            else
            {
                Bucle.Publicar(accion);
            }
        }

        // ---- Events shown with the screen ----------------------------------------------------------

        internal static void RegistrarEvento(string texto)
        {
            lock (candado)
            {
                eventos.Add(texto);
            }
        }

        internal static void RegistrarError(Exception ex)
        {
            if (ex is ErrorComando)
            {
                RegistrarEvento("ERROR: " + ex.Message);
                return;
            }
            Exception raiz = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
            RegistrarEvento("ERROR: " + raiz.GetType().Name + ": " + raiz.Message);
            Console.Error.WriteLine(raiz);
        }

        internal static List<string> TomarEventos()
        {
            lock (candado)
            {
                List<string> tomados = new List<string>(eventos);
                eventos.Clear();
                return tomados;
            }
        }

        // ---- Activities ----------------------------------------------------------------------------

        internal static Activity Superior => pila.Count == 0 ? null : pila[pila.Count - 1];

        /// <summary>
        /// Starts what the intent names once the current handler is done: an activity of the app, or, for a
        /// view intent, records `VIEW: uri`.
        /// </summary>
        internal static void IniciarActividad(Context origen, Intent intent, int codigoSolicitud)
        {
            // An intent without a component is not resolved against other apps and is only
            // recorded; Android looks for an activity whose filters match and throws
            // ActivityNotFoundException when none does.
            if (intent.Component == null)
            {
                RegistrarEvento((intent.Action == Intent.ActionView ? "VIEW: " : "INTENT: ") + (intent.Data?.ToString() ?? intent.Action));
                return;
            }
            // Any Activity type in the program can start here; Android also requires the activity
            // to be declared in the app's manifest and throws this exception otherwise.
            if (!typeof(Activity).IsAssignableFrom(intent.Component))
            {
                throw new ActivityNotFoundException("Unable to find explicit activity class " + intent.Component.FullName);
            }
            Activity llamador = origen as Activity;
            Publicar(() => CrearActividad(intent, llamador, codigoSolicitud));
        }

        internal static Activity CrearActividad(Intent intent, Activity llamador, int codigoSolicitud)
        {
            Activity anterior = Superior;
            if (anterior != null && !anterior.terminada && (anterior.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory ?? false))
            {
                anterior.Finish();
            }
            Activity actividad = (Activity)Activator.CreateInstance(intent.Component);
            actividad.Intent = intent;
            actividad.llamador = llamador;
            actividad.codigoSolicitud = codigoSolicitud;
            string etiqueta = intent.Component.GetCustomAttribute<ActivityAttribute>()?.Label;
            if (etiqueta != null)
            {
                actividad.Title = TextoDeReferencia(etiqueta);
            }
            pila.Add(actividad);
            actividad.Crear();
            if (!actividad.terminada)
            {
                IMenu menu = actividad.MenuDeOpciones;
                menu.Clear();
                actividad.OnCreateOptionsMenu(menu);
            }
            return actividad;
        }

        /// <summary>
        /// Takes the activity off the stack; its result goes to the activity that started it for one, and
        /// OnDestroy runs, when the UI loop runs next.
        /// </summary>
        internal static void TerminarActividad(Activity actividad)
        {
            if (actividad.terminada)
            {
                return;
            }
            actividad.terminada = true;
            pila.Remove(actividad);
            lock (candado)
            {
                dialogos.RemoveAll(d => d.Context == actividad);
            }
            if (Enfocada != null && Enfocada.Context == actividad)
            {
                Enfocada = null;
            }
            Publicar(() =>
            {
                Activity llamador = actividad.llamador;
                if (llamador != null && actividad.codigoSolicitud >= 0 && !llamador.terminada)
                {
                    llamador.EntregarResultado(actividad.codigoSolicitud, actividad.codigoResultado, actividad.datosResultado);
                }
                actividad.Destruir();
            });
        }

        // ---- Services and broadcasts ---------------------------------------------------------------

        internal static ComponentName IniciarServicio(Context origen, Intent intent)
        {
            Type tipo = intent.Component;
            if (tipo == null || !typeof(Service).IsAssignableFrom(tipo))
            {
                return null;
            }
            // The start id comes from one counter shared by all services and kept across stops,
            // whereas Android numbers the starts of each service separately.
            Publicar(() => Servicio(tipo).OnStartCommand(intent, 0, Interlocked.Increment(ref inicioServicio)));
            return new ComponentName(tipo.FullName);
        }

        /// <summary>
        /// The running instance of a service of the app, created (OnCreate) on first use.
        /// </summary>
        internal static Service Servicio(Type tipo)
        {
            if (!servicios.TryGetValue(tipo, out Service servicio))
            {
                servicio = (Service)Activator.CreateInstance(tipo);
                servicios[tipo] = servicio;
                servicio.OnCreate();
            }
            return servicio;
        }

        internal static void DetenerServicio(Service servicio)
        {
            EnHiloUi(() =>
            {
                if (servicios.Remove(servicio.GetType()))
                {
                    servicio.OnDestroy();
                }
            });
        }

        internal static void RegistrarReceptor(Context contexto, BroadcastReceiver receptor, IntentFilter filtro)
        {
            lock (candado)
            {
                receptores.Add((receptor, filtro, contexto));
            }
        }

        internal static void QuitarReceptor(BroadcastReceiver receptor)
        {
            lock (candado)
            {
                receptores.RemoveAll(r => r.receptor == receptor);
            }
        }

        internal static void Difundir(Intent intent)
        {
            Publicar(() =>
            {
                List<(BroadcastReceiver receptor, IntentFilter filtro, Context contexto)> destinos;
                lock (candado)
                {
                    // Only the intent's action is handed to the filter; Android's IntentFilter
                    // matching also weighs the intent's categories and data.
                    destinos = receptores.Where(r => r.filtro.Acepta(intent.Action)).ToList();
                }
                foreach (var destino in destinos)
                {
                    destino.receptor.OnReceive(destino.contexto, intent);
                }
            });
        }

        // ---- Dialogs and focus ---------------------------------------------------------------------

        internal static void MostrarDialogo(Dialog dialogo)
        {
            lock (candado)
            {
                if (!dialogos.Contains(dialogo))
                {
                    dialogos.Add(dialogo);
                }
            }
            Android.Widget.Spinner.AvisarPendientes(dialogo.contenido);
        }

        internal static bool DialogoMostrado(View contenido)
        {
            lock (candado)
            {
                return dialogos.Exists(d => d.contenido == contenido);
            }
        }

        internal static void CerrarDialogo(Dialog dialogo)
        {
            lock (candado)
            {
                dialogos.Remove(dialogo);
            }
        }

        /// <summary>
        /// The dialogs on top of the activity, lowest first.
        /// </summary>
        internal static List<Dialog> DialogosDe(Activity actividad)
        {
            lock (candado)
            {
                return dialogos.Where(d => d.Context == actividad || !(d.Context is Activity)).ToList();
            }
        }

        internal static void Enfocar(View vista)
        {
            View anterior = Enfocada;
            if (anterior == vista)
            {
                return;
            }
            Enfocada = vista;
            anterior?.AvisarFoco(false);
            vista?.AvisarFoco(true);
        }

        // ---- Resources -----------------------------------------------------------------------------

        private static Dictionary<int, string> Nombres(string clase)
        {
            lock (nombres)
            {
                if (!nombres.TryGetValue(clase, out Dictionary<int, string> mapa))
                {
                    mapa = new Dictionary<int, string>();
                    Type anidada = ClaseRecursos?.GetNestedType(clase);
                    if (anidada != null)
                    {
                        foreach (FieldInfo campo in anidada.GetFields(BindingFlags.Public | BindingFlags.Static))
                        {
                            if (campo.FieldType == typeof(int))
                            {
                                int valor = (int)campo.GetValue(null);
                                if (!mapa.ContainsKey(valor))
                                {
                                    mapa[valor] = campo.Name;
                                }
                            }
                        }
                    }
                    nombres[clase] = mapa;
                }
                return mapa;
            }
        }

        /// <summary>
        /// The name of an id in the app's Resource.CLASS (or the framework's, for framework ids).
        /// </summary>
        internal static string NombreRecurso(string clase, int id)
        {
            if (Nombres(clase).TryGetValue(id, out string nombre))
            {
                return nombre;
            }
            Type marco = typeof(Android.Resource).GetNestedType(clase);
            FieldInfo campo = marco?.GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id);
            return campo == null ? null : NombreMarco(campo.Name);
        }

        /// <summary>
        /// A framework id's name as Android writes it (Text1 → text1, SelectDialogListview → select_dialog_listview).
        /// </summary>
        private static string NombreMarco(string nombre)
        {
            System.Text.StringBuilder texto = new System.Text.StringBuilder();
            for (int i = 0; i < nombre.Length; i++)
            {
                if (char.IsUpper(nombre[i]) && i > 0)
                {
                    texto.Append('_');
                }
                texto.Append(char.ToLowerInvariant(nombre[i]));
            }
            return texto.ToString();
        }

        /// <summary>
        /// The value of a name in the app's Resource.CLASS, or of a framework id; null if there is none.
        /// </summary>
        internal static int? ValorRecurso(string clase, string nombre)
        {
            Type anidada = ClaseRecursos?.GetNestedType(clase);
            FieldInfo campo = anidada?.GetField(nombre, BindingFlags.Public | BindingFlags.Static);
            if (campo != null && campo.FieldType == typeof(int))
            {
                return (int)campo.GetValue(null);
            }
            Type marco = typeof(Android.Resource).GetNestedType(clase);
            FieldInfo propio = marco?.GetFields().FirstOrDefault(f => f.IsLiteral && (NombreMarco(f.Name) == nombre.ToLowerInvariant() || f.Name.Equals(nombre, StringComparison.OrdinalIgnoreCase)));
            return propio == null ? null : (int)propio.GetRawConstantValue();
        }

        private static string ClaseDeTipo(string tipo)
        {
            switch (tipo)
            {
                case "anim":
                    return "Animation";
                case "attr":
                    return "Attribute";
                default:
                    return char.ToUpperInvariant(tipo[0]) + tipo.Substring(1);
            }
        }

        /// <summary>
        /// The id of a reference such as @+id/x, @id/x, @drawable/x, @menu/x or @android:id/text1.
        /// </summary>
        internal static int IdDeReferencia(string referencia)
        {
            string texto = referencia.TrimStart('@', '+');
            bool deMarco = texto.StartsWith("android:", StringComparison.Ordinal);
            if (deMarco)
            {
                texto = texto.Substring("android:".Length);
            }
            int barra = texto.IndexOf('/');
            if (barra < 0)
            {
                return int.TryParse(texto, out int numero) ? numero : 0;
            }
            string clase = ClaseDeTipo(texto.Substring(0, barra));
            string nombre = texto.Substring(barra + 1);
            int? valor = deMarco ? FrameworkId(clase, nombre) : ValorRecurso(clase, nombre);
            if (valor == null)
            {
                throw new Content.Res.Resources.NotFoundException("Resource " + referencia + " is not in the Resource class");
            }
            return valor.Value;
        }

        private static int? FrameworkId(string clase, string nombre)
        {
            Type marco = typeof(Android.Resource).GetNestedType(clase);
            FieldInfo propio = marco?.GetFields().FirstOrDefault(f => f.IsLiteral && NombreMarco(f.Name) == nombre.ToLowerInvariant());
            return propio == null ? null : (int)propio.GetRawConstantValue();
        }

        internal static string ArchivoRecurso(string carpeta, string nombre)
        {
            string directorio = Path.Combine(AppContext.BaseDirectory, "Resources", carpeta);
            string ruta = Path.Combine(directorio, nombre + ".xml");
            if (File.Exists(ruta))
            {
                return ruta;
            }
            if (Directory.Exists(directorio))
            {
                string parecido = Directory.GetFiles(directorio).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(nombre, StringComparison.OrdinalIgnoreCase));
                if (parecido != null)
                {
                    return parecido;
                }
            }
            throw new Content.Res.Resources.NotFoundException("Resource file " + carpeta + "/" + nombre + ".xml not found");
        }

        private sealed class Valores
        {
            internal readonly Dictionary<string, string> textos = new Dictionary<string, string>();
            internal readonly Dictionary<string, List<string>> arreglos = new Dictionary<string, List<string>>();
            internal readonly Dictionary<string, Dictionary<string, int>> enumeraciones = new Dictionary<string, Dictionary<string, int>>();
        }

        private static Valores LeerValores()
        {
            Valores leidos = valores;
            if (leidos != null)
            {
                return leidos;
            }
            leidos = new Valores();
            // Only the unqualified values folder is read, so folders with qualifiers such as
            // values-es or values-night are never used, unlike Android, which picks among them by
            // the device's configuration.
            string directorio = Path.Combine(AppContext.BaseDirectory, "Resources", "values");
            if (Directory.Exists(directorio))
            {
                foreach (string archivo in Directory.GetFiles(directorio, "*.xml"))
                {
                    foreach (XElement elemento in XDocument.Load(archivo).Root.Descendants())
                    {
                        string nombre = (string)elemento.Attribute("name");
                        if (nombre == null)
                        {
                            continue;
                        }
                        switch (elemento.Name.LocalName)
                        {
                            case "string":
                                leidos.textos[nombre] = elemento.Value;
                                break;
                            case "string-array":
                            case "integer-array":
                            case "array":
                                leidos.arreglos[nombre] = elemento.Elements("item").Select(i => i.Value.Trim()).ToList();
                                break;
                            case "attr":
                                Dictionary<string, int> opciones = elemento.Elements().Where(o => o.Name.LocalName == "enum" || o.Name.LocalName == "flag")
                                    .ToDictionary(o => (string)o.Attribute("name"), o => ParsearEntero((string)o.Attribute("value")));
                                if (opciones.Count > 0 || !leidos.enumeraciones.ContainsKey(nombre))
                                {
                                    leidos.enumeraciones[nombre] = opciones;
                                }
                                break;
                        }
                    }
                }
            }
            valores = leidos;
            return leidos;
        }

        private static int ParsearEntero(string texto)
        {
            texto = texto.Trim();
            if (texto.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return int.Parse(texto.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return int.Parse(texto, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A text attribute's value: @string/x from values, any other text as it is.
        /// </summary>
        internal static string TextoDeReferencia(string valor)
        {
            if (valor != null && valor.StartsWith("@string/", StringComparison.Ordinal))
            {
                string nombre = valor.Substring("@string/".Length);
                return LeerValores().textos.TryGetValue(nombre, out string texto) ? texto : throw new Content.Res.Resources.NotFoundException("String resource " + valor + " not found");
            }
            return valor?.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");
        }

        internal static string TextoDeRecurso(int id)
        {
            string nombre = NombreRecurso("String", id);
            if (nombre == null)
            {
                throw new Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
            }
            return TextoDeReferencia("@string/" + nombre);
        }

        internal static string[] ArregloTextos(string referencia)
        {
            string nombre = referencia.Substring(referencia.IndexOf('/') + 1);
            return LeerValores().arreglos.TryGetValue(nombre, out List<string> elementos) ? elementos.Select(TextoDeReferencia).ToArray() : throw new Content.Res.Resources.NotFoundException("Array resource " + referencia + " not found");
        }

        internal static int[] ArregloEnteros(int id)
        {
            string nombre = NombreRecurso("Array", id) ?? throw new Content.Res.Resources.NotFoundException("Array resource ID #0x" + id.ToString("x"));
            return ArregloTextos("@array/" + nombre).Select(ParsearEntero).ToArray();
        }

        /// <summary>
        /// An integer attribute: a number, or the value of one of the attribute's enum names in values.
        /// </summary>
        internal static int EnteroDeAtributo(string atributo, string valor)
        {
            if (int.TryParse(valor, NumberStyles.Integer, CultureInfo.InvariantCulture, out int numero))
            {
                return numero;
            }
            if (atributo != null && LeerValores().enumeraciones.TryGetValue(atributo, out Dictionary<string, int> opciones))
            {
                int total = 0;
                bool alguno = false;
                foreach (string parte in valor.Split('|'))
                {
                    if (opciones.TryGetValue(parte.Trim(), out int uno))
                    {
                        total |= uno;
                        alguno = true;
                    }
                }
                if (alguno)
                {
                    return total;
                }
            }
            return ParsearEntero(valor);
        }

        internal static InputTypes TipoEntrada(string valor)
        {
            InputTypes tipo = InputTypes.Null;
            // Only these seven names add flags, and any other inputType name, such as
            // textEmailAddress or datetime, adds nothing here, though Android maps each to its own
            // class and variation flags.
            foreach (string parte in valor.Split('|'))
            {
                switch (parte.Trim())
                {
                    case "text":
                        tipo |= InputTypes.ClassText;
                        break;
                    case "textPassword":
                        tipo |= InputTypes.ClassText | InputTypes.TextVariationPassword;
                        break;
                    case "textMultiLine":
                        tipo |= InputTypes.ClassText | InputTypes.TextFlagMultiLine;
                        break;
                    case "number":
                        tipo |= InputTypes.ClassNumber;
                        break;
                    case "numberDecimal":
                        tipo |= InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
                        break;
                    case "numberSigned":
                        tipo |= InputTypes.ClassNumber | InputTypes.NumberFlagSigned;
                        break;
                    case "phone":
                        tipo |= InputTypes.ClassPhone;
                        break;
                }
            }
            return tipo;
        }
    }
}

namespace Android.Content
{
    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
