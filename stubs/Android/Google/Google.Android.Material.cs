// Stands in for Material Components (com.google.android.material): tabs bound to a view pager, text
// input layouts and edit texts, and the side navigation view with its menu.
using System;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Tabs
{
    /// <summary>
    /// Tabs that show the pages of a view pager; `tab ID N` selects page N.
    /// </summary>
    public class TabLayout : FrameLayout
    {
        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal AndroidX.ViewPager.Widget.ViewPager Paginador { get; private set; }

        /// <summary>
        /// Only stores the pager, unlike Material's TabLayout, which builds one tab per adapter
        /// page and keeps the tab and pager selection in step. No tabs are created or listened to
        /// here.
        /// </summary>
        public void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager viewPager)
        {
            Paginador = viewPager;
        }

        internal override string TextoPantalla()
        {
            if (Paginador == null)
            {
                return null;
            }
            StringBuilder texto = new StringBuilder();
            for (int i = 0; i < Paginador.CantidadPaginas; i++)
            {
                string titulo = Paginador.TituloPagina(i);
                texto.Append(i == 0 ? "" : " ").Append(i == Paginador.CurrentItem ? "[" + titulo + "]" : titulo);
            }
            return texto.ToString();
        }
    }
}

namespace Google.Android.Material.TextField
{
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Hint { get; set; }

        internal override void AplicarAtributos(ConjuntoAtributos atributos)
        {
            base.AplicarAtributos(atributos);
            // Only the layout's own android:hint is read, unlike Material's TextInputLayout, which
            // also takes the hint of a child EditText that has one when the layout has none.
            string hint = atributos.Android("hint");
            if (hint != null)
            {
                Hint = Entorno.TextoDeReferencia(hint);
            }
        }
    }

    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context)
        {
        }

        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal override string TextoPantalla()
        {
            if (string.IsNullOrEmpty(Hint) && Text.Length == 0 && Parent is TextInputLayout capa && !string.IsNullOrEmpty(capa.Hint))
            {
                return "\"\" hint=\"" + capa.Hint + "\"";
            }
            return base.TextoPantalla();
        }
    }
}

namespace Google.Android.Material.Navigation
{
    /// <summary>
    /// A side menu: its items (app:menu) are on the screen, and `menu ID` picks one.
    /// </summary>
    public class NavigationView : FrameLayout
    {
        public NavigationView(Context context) : base(context)
        {
        }

        public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IMenu Menu { get; } = new global::Android.Views.Menu();

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        internal bool Elegir(IMenuItem elemento)
        {
            if (NavigationItemSelected == null)
            {
                return false;
            }
            NavigationItemSelected(this, new NavigationItemSelectedEventArgs(true, elemento));
            return true;
        }

        internal override void AplicarAtributos(ConjuntoAtributos atributos)
        {
            base.AplicarAtributos(atributos);
            string menu = atributos.Propio("menu");
            if (menu != null)
            {
                Inflador.InflarMenu(Context, Entorno.IdDeReferencia(menu), (global::Android.Views.Menu)Menu);
            }
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem menuItem)
            {
                Handled = handled;
                MenuItem = menuItem;
            }

            public bool Handled { get; set; }

            public IMenuItem MenuItem { get; }
        }
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    // Named by using lines of the app only.
    internal static class EspacioBotonFlotante
    {
    }
}

namespace Google.Android.Material.Snackbar
{
    // Named by using lines of the app only.
    internal static class EspacioSnackbar
    {
    }
}

namespace Google.Android.Material.Button
{
    // Named by a using line of the app only.
    internal static class EspacioBoton
    {
    }
}
