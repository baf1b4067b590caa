// Stands in for AndroidX AppCompat and Core (androidx.appcompat, androidx.core): the compat activity with
// its support action bar, the compat alert dialog, toolbar, search view and button, and permission helpers.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.AppCompat.App
{
    public class ActionBar : Java.Lang.Object
    {
        private string titulo;

        internal ActionBar()
        {
        }

        internal Action<string> alTitular;

        public string Title
        {
            get => titulo;
            set
            {
                titulo = value;
                alTitular?.Invoke(value);
            }
        }

        internal bool ConArriba { get; private set; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            ConArriba = showHomeAsUp;
        }

        /// <summary>
        /// Does nothing here; the real ActionBar uses this flag to make the home area of the bar
        /// respond to clicks.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled)
        {
        }
    }

    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        private ActionBar barraSoporte;
        private AndroidX.AppCompat.Widget.Toolbar barraHerramientas;

        public ActionBar SupportActionBar => barraSoporte;

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            barraHerramientas = toolbar;
            barraSoporte = toolbar == null ? null : new ActionBar { alTitular = t => toolbar.Title = t };
        }

        internal override IMenu MenuDeOpciones => barraHerramientas != null ? barraHerramientas.Menu : base.MenuDeOpciones;

        internal override string TituloPantalla => barraHerramientas?.Title ?? base.TituloPantalla;

        internal override bool PulsarNavegacion()
        {
            return (barraHerramientas != null && barraHerramientas.PulsarNavegacion()) || base.PulsarNavegacion();
        }
    }

    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }
    }

    public class AlertDialog : AppCompatDialog
    {
        protected internal AlertDialog(Context context) : base(context)
        {
        }

        /// <summary>
        /// Calls SetContentView, so the view becomes the dialog's whole content; the real
        /// AlertDialog.SetView puts the view in the dialog's custom panel and keeps the title and
        /// buttons.
        /// </summary>
        public void SetView(View view)
        {
            SetContentView(view);
        }

        public class Builder : Android.App.ConstructorDialogo<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, c => new AlertDialog(c))
            {
            }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatButton : Android.Widget.Button
    {
        public AppCompatButton(Context context) : base(context)
        {
        }

        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayoutCompat : Android.Widget.LinearLayout
    {
        public LinearLayoutCompat(Context context) : base(context)
        {
        }

        public LinearLayoutCompat(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>
    /// The compat search box: typing into it with the host's `type` command sets the query and submits it.
    /// </summary>
    public class SearchView : LinearLayoutCompat
    {
        public SearchView(Context context) : base(context)
        {
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Query { get; private set; } = "";

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public void SetQuery(string query, bool submit)
        {
            Query = query ?? "";
            if (submit)
            {
                QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(false, Query));
            }
        }

        internal override string TextoPantalla()
        {
            return "\"" + Query + "\"";
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query)
            {
                Handled = handled;
                Query = query;
            }

            public bool Handled { get; set; }

            public string Query { get; }
        }
    }

    /// <summary>
    /// The compat toolbar: a title, a navigation button and a menu.
    /// </summary>
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Title { get; set; }

        public Drawable NavigationIcon { get; set; }

        public IMenu Menu { get; } = new Android.Views.Menu();

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        internal bool PulsarNavegacion()
        {
            if (NavigationClick == null)
            {
                return false;
            }
            NavigationClick(this, new NavigationClickEventArgs());
            return true;
        }

        internal override void AplicarAtributos(ConjuntoAtributos atributos)
        {
            base.AplicarAtributos(atributos);
            string titulo = atributos.Propio("title") ?? atributos.Android("title");
            if (titulo != null)
            {
                Title = Entorno.TextoDeReferencia(titulo);
            }
        }

        internal override string TextoPantalla()
        {
            return Title == null ? null : "\"" + Title + "\"";
        }

        public class NavigationClickEventArgs : EventArgs
        {
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        /// <summary>
        /// Every permission is granted on this device, so there is nothing to ask.
        /// </summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
        }
    }
}

namespace AndroidX.Core.Content
{
    // Named by using lines of the app only.
    internal static class EspacioContenido
    {
    }
}

namespace AndroidX.Core.Content.Resources
{
    // Named by a using line of the app only.
    internal static class EspacioRecursos
    {
    }
}

namespace AndroidX.Core.Widget
{
    // Named by a using line of the app only.
    internal static class EspacioWidget
    {
    }
}
