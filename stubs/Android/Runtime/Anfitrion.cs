// Stands in for the Android device that runs the app: starts the launcher activity and runs the
// commands of a person or a test, one a line (screen, type, click, check, select, row, hold, tab, menu,
// back, wait, quit), printing the screen after each one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Runtime
{
    /// <summary>
    /// A command that cannot run (no such view, a hidden or disabled one, a bad position).
    /// </summary>
    internal sealed class ErrorComando : Exception
    {
        internal ErrorComando(string mensaje) : base(mensaje)
        {
        }
    }

    /// <summary>
    /// The host of one app. A new host replaces the one before it (the framework's state is per process),
    /// so hosts run one after another, not side by side.
    /// </summary>
    public sealed class Anfitrion
    {
        private readonly Assembly app;

        public Anfitrion(Assembly app)
        {
            this.app = app;
            Entorno.Reiniciar(app);
        }

        /// <summary>
        /// Runs the app on the console: the screen after start, then one command a line from standard
        /// input until `quit` or the end of the input.
        /// </summary>
        public static int Ejecutar(Assembly app, string[] args)
        {
            Anfitrion anfitrion = new Anfitrion(app);
            Console.Out.Write(anfitrion.Iniciar());
            Console.Out.Flush();
            string linea;
            while ((linea = Console.In.ReadLine()) != null)
            {
                if (linea.Trim() == "quit")
                {
                    break;
                }
                Console.Out.Write(anfitrion.Comando(linea));
                Console.Out.Flush();
            }
            return 0;
        }

        /// <summary>
        /// Starts the activity whose [Activity] has MainLauncher = true and returns the screen.
        /// </summary>
        public string Iniciar()
        {
            // Android starts the activity that the manifest marks with the MAIN action and
            // LAUNCHER category, which Xamarin.Android writes for MainLauncher = true. Here no
            // manifest is read: the first such type that reflection finds is started.
            Type lanzador = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher ?? false))
                ?? throw new InvalidOperationException("The app has no activity with MainLauncher = true");
            return Entorno.Bucle.Ejecutar(() =>
            {
                BucleUi.CorrerSeguro(() => Entorno.CrearActividad(new Intent(null, lanzador), null, -1));
                Entorno.Bucle.Vaciar();
                return Pantalla.Volcar();
            });
        }

        /// <summary>
        /// Runs one command on the UI thread, then the work it posted, and returns the screen.
        /// </summary>
        public string Comando(string linea)
        {
            return Entorno.Bucle.Ejecutar(() =>
            {
                BucleUi.CorrerSeguro(() => Correr((linea ?? "").Trim()));
                Entorno.Bucle.Vaciar();
                return Pantalla.Volcar();
            });
        }

        private static void Correr(string linea)
        {
            if (linea.Length == 0)
            {
                return;
            }
            string[] partes = linea.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string orden = partes[0];
            string id = partes.Length > 1 ? partes[1] : null;
            string resto = partes.Length > 2 ? partes[2] : "";
            switch (orden)
            {
                case "screen":
                    return;
                case "wait":
                    Entorno.Bucle.Esperar(int.Parse(id ?? "0", CultureInfo.InvariantCulture));
                    return;
                case "back":
                    Atras();
                    return;
            }
            if (Array.IndexOf(new[] { "type", "click", "check", "select", "row", "hold", "tab", "menu" }, orden) < 0)
            {
                throw new ErrorComando("unknown command: " + orden);
            }
            if (id == null)
            {
                throw new ErrorComando("usage: " + orden + " ID" + (orden == "type" ? " TEXT" : orden == "click" || orden == "check" || orden == "menu" ? "" : " N"));
            }
            switch (orden)
            {
                case "type":
                    Escribir(id, resto);
                    break;
                case "click":
                    Pulsar(id);
                    break;
                case "check":
                    Marcar(id);
                    break;
                case "select":
                    Seleccionar(id, Numero(resto));
                    break;
                case "row":
                    Fila(id, Numero(resto), false);
                    break;
                case "hold":
                    if (resto.Length == 0)
                    {
                        Activa(Buscar<View>(id)).HacerClickLargo();
                    }
                    else
                    {
                        Fila(id, Numero(resto), true);
                    }
                    break;
                case "tab":
                    Pestana(id, Numero(resto));
                    break;
                case "menu":
                    Menu(id);
                    break;
            }
        }

        private static int Numero(string texto)
        {
            return int.Parse(texto.Trim(), CultureInfo.InvariantCulture);
        }

        // ---- Finding views -------------------------------------------------------------------------

        /// <summary>
        /// The roots that commands reach: the dialogs on top (topmost first), then the activity.
        /// </summary>
        private static List<(ViewGroup raiz, Dialog dialogo)> Raices()
        {
            Activity actividad = Entorno.Superior ?? throw new ErrorComando("no activity on the screen");
            List<(ViewGroup, Dialog)> raices = Entorno.DialogosDe(actividad).AsEnumerable().Reverse().Select(d => ((ViewGroup)d.contenido, d)).ToList();
            raices.Add((actividad.contenido, null));
            return raices;
        }

        private static int IdDeNombre(string nombre)
        {
            return Entorno.ValorRecurso("Id", nombre) ?? throw new ErrorComando("no id named " + nombre + " in Resource.Id");
        }

        /// <summary>
        /// The view with the id (a visible one first); when it is not a T, the first T inside it.
        /// </summary>
        private static T Buscar<T>(string nombre) where T : View
        {
            int id = IdDeNombre(nombre);
            View encontrada = null;
            foreach ((ViewGroup raiz, Dialog _) in Raices())
            {
                encontrada = Todas(raiz).Where(v => v.Id == id).OrderBy(v => Visible(v) ? 0 : 1).FirstOrDefault();
                if (encontrada != null)
                {
                    break;
                }
            }
            if (encontrada == null)
            {
                throw new ErrorComando("no view " + nombre + " on the screen");
            }
            T buscada = encontrada as T ?? Todas(encontrada).OfType<T>().FirstOrDefault();
            return buscada ?? throw new ErrorComando("view " + nombre + " is a " + encontrada.GetType().Name + ", not a " + typeof(T).Name);
        }

        private static IEnumerable<View> Todas(View vista)
        {
            yield return vista;
            if (vista is ViewGroup grupo)
            {
                foreach (View hijo in grupo.HijosEnOrden())
                {
                    foreach (View interna in Todas(hijo))
                    {
                        yield return interna;
                    }
                }
            }
        }

        private static bool Visible(View vista)
        {
            for (View actual = vista; actual != null; actual = actual.Parent as View)
            {
                if (actual.Visibility != ViewStates.Visible)
                {
                    return false;
                }
                if (actual.Parent is AndroidX.ViewPager.Widget.ViewPager paginador && paginador.VistaActual != actual)
                {
                    return false;
                }
            }
            return true;
        }

        private static T Activa<T>(T vista) where T : View
        {
            if (!Visible(vista))
            {
                throw new ErrorComando("view " + Pantalla.NombreId(vista.Id) + " is hidden");
            }
            if (!vista.Enabled)
            {
                throw new ErrorComando("view " + Pantalla.NombreId(vista.Id) + " is disabled");
            }
            return vista;
        }

        private static Dialog DialogoSuperior()
        {
            return Raices().Select(r => r.dialogo).FirstOrDefault(d => d != null);
        }

        // ---- Commands ------------------------------------------------------------------------------

        private static void Escribir(string nombre, string texto)
        {
            ElementoMenu elemento = ElementoDeMenu(nombre);
            View vista = elemento?.ActionView ?? Buscar<View>(nombre);
            switch (vista)
            {
                case SearchView busqueda:
                    busqueda.SetQuery(texto, true);
                    return;
                case AndroidX.AppCompat.Widget.SearchView busquedaCompat:
                    busquedaCompat.SetQuery(texto, true);
                    return;
            }
            EditText campo = vista as EditText ?? Buscar<EditText>(nombre);
            Activa(campo).RequestFocus();
            campo.Text = texto;
        }

        private static void Pulsar(string nombre)
        {
            if (nombre.StartsWith("button", StringComparison.Ordinal) && int.TryParse(nombre.Substring(6), out int cual) && DialogoSuperior() is Dialog dialogo && dialogo.botones.Any(b => b.Cual == -cual))
            {
                dialogo.Pulsar(-cual);
                return;
            }
            View vista = Activa(Buscar<View>(nombre));
            switch (vista)
            {
                case Toolbar barra:
                    barra.PulsarNavegacion();
                    return;
                case AndroidX.AppCompat.Widget.Toolbar barraCompat:
                    barraCompat.PulsarNavegacion();
                    return;
                case CompoundButton casilla:
                    casilla.Toggle();
                    casilla.HacerClick();
                    return;
            }
            // A click on a view that does not listen goes to the nearest parent that does, as on a device.
            for (View actual = vista; actual != null; actual = actual.Parent as View)
            {
                if (actual.HacerClick())
                {
                    return;
                }
            }
            throw new ErrorComando("view " + nombre + " does not listen for clicks");
        }

        private static void Marcar(string nombre)
        {
            CompoundButton casilla = Activa(Buscar<CompoundButton>(nombre));
            casilla.Toggle();
            casilla.HacerClick();
        }

        private static void Seleccionar(string nombre, int posicion)
        {
            Spinner lista = Activa(Buscar<Spinner>(nombre));
            if (posicion < 0 || posicion >= lista.Count)
            {
                throw new ErrorComando("spinner " + nombre + " has " + lista.Count + " items");
            }
            lista.SetSelection(posicion);
            lista.Avisar();
        }

        /// <summary>
        /// Clicks (or long-clicks) row N: the first view of the row, from the row itself inwards, that
        /// listens for it.
        /// </summary>
        private static void Fila(string nombre, int posicion, bool largo)
        {
            if (nombre == "select_dialog_listview" && DialogoSuperior() is Dialog dialogo && dialogo.elementos != null)
            {
                if (posicion < 0 || posicion >= dialogo.elementos.Length)
                {
                    throw new ErrorComando("the dialog has " + dialogo.elementos.Length + " rows");
                }
                dialogo.Elegir(posicion);
                return;
            }
            View vista = Activa(Buscar<View>(nombre));
            if (vista is ListView listaSimple)
            {
                listaSimple.PulsarElemento(posicion);
                return;
            }
            AndroidX.RecyclerView.Widget.RecyclerView lista = vista as AndroidX.RecyclerView.Widget.RecyclerView ?? Buscar<AndroidX.RecyclerView.Widget.RecyclerView>(nombre);
            if (posicion < 0 || posicion >= lista.filas.Count)
            {
                throw new ErrorComando("list " + nombre + " has " + lista.filas.Count + " rows");
            }
            View destino = Todas(lista.filas[posicion].ItemView).FirstOrDefault(v => Visible(v) && (largo ? v.TieneClickLargo : v.TieneClick));
            if (destino == null)
            {
                throw new ErrorComando("row " + posicion + " of " + nombre + " does not listen for " + (largo ? "long clicks" : "clicks"));
            }
            if (largo)
            {
                destino.HacerClickLargo();
            }
            else
            {
                destino.HacerClick();
            }
        }

        private static void Pestana(string nombre, int posicion)
        {
            View vista = Activa(Buscar<View>(nombre));
            AndroidX.ViewPager.Widget.ViewPager paginador = vista is Google.Android.Material.Tabs.TabLayout pestanas ? pestanas.Paginador : vista as AndroidX.ViewPager.Widget.ViewPager;
            if (paginador == null)
            {
                throw new ErrorComando("view " + nombre + " is not a TabLayout or ViewPager");
            }
            paginador.CurrentItem = posicion;
        }

        /// <summary>
        /// A visible item of the options menu, a side menu or a toolbar's menu.
        /// </summary>
        private static ElementoMenu ElementoDeMenu(string nombre)
        {
            int? id = Entorno.ValorRecurso("Id", nombre);
            Activity actividad = Entorno.Superior;
            if (id == null || actividad == null)
            {
                return null;
            }
            IEnumerable<Views.Menu> menus = new[] { (Views.Menu)actividad.MenuDeOpciones }
                .Concat(Raices().SelectMany(r => Todas(r.raiz)).Select(MenuDe).Where(m => m != null));
            return menus.SelectMany(m => m.elementos).FirstOrDefault(e => e.ItemId == id && e.IsVisible);
        }

        private static Views.Menu MenuDe(View vista)
        {
            switch (vista)
            {
                case Google.Android.Material.Navigation.NavigationView navegacion:
                    return (Views.Menu)navegacion.Menu;
                case Toolbar barra:
                    return (Views.Menu)barra.Menu;
                case AndroidX.AppCompat.Widget.Toolbar barraCompat:
                    return (Views.Menu)barraCompat.Menu;
            }
            return null;
        }

        private static void Menu(string nombre)
        {
            Activity actividad = Entorno.Superior ?? throw new ErrorComando("no activity on the screen");
            if (nombre == "home")
            {
                if (!actividad.PulsarNavegacion())
                {
                    actividad.OnMenuItemSelected(0, new ElementoMenu(Android.Resource.Id.Home, "home"));
                }
                return;
            }
            ElementoMenu elemento = ElementoDeMenu(nombre) ?? throw new ErrorComando("no visible menu item " + nombre);
            foreach ((ViewGroup raiz, Dialog _) in Raices())
            {
                Google.Android.Material.Navigation.NavigationView navegacion = Todas(raiz).OfType<Google.Android.Material.Navigation.NavigationView>()
                    .FirstOrDefault(n => ((Views.Menu)n.Menu).elementos.Contains(elemento));
                if (navegacion != null)
                {
                    navegacion.Elegir(elemento);
                    return;
                }
            }
            actividad.OnMenuItemSelected(0, elemento);
        }

        private static void Atras()
        {
            Dialog dialogo = DialogoSuperior();
            if (dialogo != null)
            {
                if (dialogo.Cancelable)
                {
                    dialogo.Cancel();
                }
                return;
            }
            Entorno.Superior?.OnBackPressed();
        }
    }
}
