// Stands in for the Android device's display: writes what is on the screen as text, one view a line:
// the view id's name, its type, its text or value, and whether it is hidden or disabled.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Android.Runtime
{
    internal static class Pantalla
    {
        internal static string NombreId(int id)
        {
            if (id == View.NoId)
            {
                return "-";
            }
            return Entorno.NombreRecurso("Id", id) ?? ("#" + id);
        }

        /// <summary>
        /// The top activity, its options menu, the dialogs on top of it, and the events since the last screen.
        /// </summary>
        internal static string Volcar()
        {
            StringBuilder texto = new StringBuilder();
            Activity actividad = Entorno.Superior;
            if (actividad == null)
            {
                texto.AppendLine("== (no activity)");
            }
            else
            {
                string titulo = actividad.TituloPantalla;
                texto.AppendLine("== " + actividad.GetType().Name + (titulo == null ? "" : " \"" + titulo + "\""));
                Vista(texto, actividad.contenido, 1);
                foreach (ElementoMenu elemento in ((Views.Menu)actividad.MenuDeOpciones).elementos)
                {
                    ElementoDeMenu(texto, elemento, 1);
                }
                if (actividad.ActionBar.ConArriba || ((actividad as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar?.ConArriba ?? false))
                {
                    texto.AppendLine("  menu home \"Up\"");
                }
                foreach (Dialog dialogo in Entorno.DialogosDe(actividad))
                {
                    Dialogo(texto, dialogo);
                }
            }
            foreach (string evento in Entorno.TomarEventos())
            {
                texto.AppendLine(evento);
            }
            return texto.ToString();
        }

        private static void Dialogo(StringBuilder texto, Dialog dialogo)
        {
            texto.AppendLine("== dialog" + (dialogo.Titulo == null ? "" : " \"" + dialogo.Titulo + "\""));
            Vista(texto, dialogo.contenido, 1);
            if (dialogo.elementos != null)
            {
                texto.AppendLine("  select_dialog_listview ListView (" + dialogo.elementos.Length + " rows)");
                for (int i = 0; i < dialogo.elementos.Length; i++)
                {
                    texto.AppendLine("    row " + i + ": \"" + dialogo.elementos[i] + "\"");
                }
            }
            foreach (Dialog.BotonDialogo boton in dialogo.botones.OrderBy(b => -b.Cual))
            {
                texto.AppendLine("  button" + (-boton.Cual) + " Button \"" + boton.Texto + "\"");
            }
        }

        private static void ElementoDeMenu(StringBuilder texto, ElementoMenu elemento, int nivel)
        {
            StringBuilder linea = new StringBuilder(new string(' ', nivel * 2));
            linea.Append("menu ").Append(NombreId(elemento.ItemId)).Append(" \"").Append(elemento.Title).Append('"');
            if (elemento.ActionView != null)
            {
                linea.Append(' ').Append(elemento.ActionView.GetType().Name);
                string valor = elemento.ActionView.TextoPantalla();
                if (valor != null)
                {
                    linea.Append(' ').Append(valor);
                }
            }
            if (!elemento.IsVisible)
            {
                linea.Append(" hidden");
            }
            texto.AppendLine(linea.ToString());
        }

        private static void Vista(StringBuilder texto, View vista, int nivel)
        {
            string valor = vista.TextoPantalla();
            bool escribir = vista.Id != View.NoId || (valor != null && valor != "\"\"");
            bool oculta = vista.Visibility != ViewStates.Visible;
            if (oculta && !escribir)
            {
                return;
            }
            int siguiente = nivel;
            if (escribir)
            {
                StringBuilder linea = new StringBuilder(new string(' ', nivel * 2));
                linea.Append(NombreId(vista.Id)).Append(' ').Append(vista.GetType().Name);
                if (valor != null)
                {
                    linea.Append(' ').Append(valor);
                }
                if (oculta)
                {
                    linea.Append(" hidden");
                }
                if (!vista.Enabled)
                {
                    linea.Append(" disabled");
                }
                texto.AppendLine(linea.ToString());
                siguiente = nivel + 1;
                if (oculta)
                {
                    return;
                }
            }
            switch (vista)
            {
                case AndroidX.RecyclerView.Widget.RecyclerView lista:
                    for (int i = 0; i < lista.filas.Count; i++)
                    {
                        View fila = lista.filas[i].ItemView;
                        texto.AppendLine(new string(' ', siguiente * 2) + "row " + i + ": " + string.Join(" | ", Textos(fila)) + (fila.Selected ? " selected" : ""));
                    }
                    return;
                case ListView listaSimple:
                    for (int i = 0; i < (listaSimple.Adapter?.Count ?? 0); i++)
                    {
                        texto.AppendLine(new string(' ', siguiente * 2) + "row " + i + ": \"" + listaSimple.TextoElemento(i) + "\"");
                    }
                    return;
                case AdapterView _:
                    return;
                case AndroidX.ViewPager.Widget.ViewPager paginador:
                    View pagina = paginador.VistaActual;
                    if (pagina != null)
                    {
                        Vista(texto, pagina, siguiente);
                    }
                    return;
                case Google.Android.Material.Navigation.NavigationView navegacion:
                    foreach (ElementoMenu elemento in ((Views.Menu)navegacion.Menu).elementos)
                    {
                        ElementoDeMenu(texto, elemento, siguiente);
                    }
                    break;
            }
            if (vista is ViewGroup grupo)
            {
                foreach (View hijo in grupo.hijos.ToArray())
                {
                    Vista(texto, hijo, siguiente);
                }
            }
        }

        /// <summary>
        /// What the visible views of a row show, in order.
        /// </summary>
        private static IEnumerable<string> Textos(View vista)
        {
            if (vista.Visibility != ViewStates.Visible)
            {
                yield break;
            }
            string valor = vista.TextoPantalla();
            if (valor != null && !(vista is ViewGroup))
            {
                yield return valor;
            }
            if (vista is ViewGroup grupo)
            {
                foreach (View hijo in grupo.hijos.ToArray())
                {
                    foreach (string texto in Textos(hijo))
                    {
                        yield return texto;
                    }
                }
            }
        }

        /// <summary>
        /// The first text a view shows (an adapter item's label).
        /// </summary>
        internal static string PrimerTexto(View vista)
        {
            if (vista is TextView campo)
            {
                return campo.Text;
            }
            if (vista is ViewGroup grupo)
            {
                foreach (View hijo in grupo.hijos)
                {
                    string texto = PrimerTexto(hijo);
                    if (texto != null)
                    {
                        return texto;
                    }
                }
            }
            return null;
        }
    }
}
