// Stands in for the Android framework (android.app): activities and their lifecycle as the host runs it,
// dialogs, services, and the attributes the app's classes carry.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    /// <summary>
    /// The framework action bar: here the title and the Up button of an activity.
    /// </summary>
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
        /// The flag is ignored here; on Android it makes the home button clickable.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled)
        {
        }
    }

    /// <summary>
    /// A screen. The host creates it from an Intent, runs OnCreate and then OnCreateOptionsMenu, and keeps
    /// it on its stack until Finish.
    /// </summary>
    public class Activity : ContextWrapper
    {
        private LayoutInflater inflador;
        private ActionBar barraAccion;

        internal readonly FrameLayout contenido;
        internal Toolbar barraMarco;
        internal readonly Views.Menu menuOpciones = new Views.Menu();
        internal Result codigoResultado = Result.Canceled;
        internal Intent datosResultado;
        internal Activity llamador;
        internal int codigoSolicitud = -1;
        internal bool terminada;

        public Activity()
        {
            contenido = new FrameLayout(this);
        }

        public Intent Intent { get; set; }

        /// <summary>
        /// This is a plain property here, so setting it does not reach the action bar or toolbar as
        /// setting an activity's title does on Android. TituloPantalla falls back to it only when
        /// neither of those has a title.
        /// </summary>
        public string Title { get; set; }

        public LayoutInflater LayoutInflater => inflador ??= LayoutInflater.From(this);

        public MenuInflater MenuInflater => new MenuInflater(this);

        public ActionBar ActionBar => barraAccion ??= new ActionBar();

        /// <summary>
        /// The menu that the options menu goes into: the action-bar toolbar's menu when one is set.
        /// </summary>
        internal virtual IMenu MenuDeOpciones => barraMarco != null ? barraMarco.Menu : menuOpciones;

        internal virtual string TituloPantalla => barraMarco?.Title ?? barraAccion?.Title ?? Title;

        internal virtual bool PulsarNavegacion()
        {
            return barraMarco != null && barraMarco.PulsarNavegacion();
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            return OnOptionsItemSelected(item);
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        internal void Crear()
        {
            OnCreate(null);
        }

        internal void Destruir()
        {
            OnDestroy();
        }

        internal void EntregarResultado(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }

        public void SetContentView(int layoutResID)
        {
            contenido.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, contenido, true);
        }

        public void SetContentView(View view)
        {
            contenido.RemoveAllViews();
            contenido.AddView(view);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return contenido.FindViewById<T>(id);
        }

        public View FindViewById(int id)
        {
            return contenido.FindViewById(id);
        }

        public void SetActionBar(Toolbar toolbar)
        {
            barraMarco = toolbar;
            ActionBar.alTitular = toolbar == null ? null : t => toolbar.Title = t;
        }

        public void RunOnUiThread(Action action)
        {
            Entorno.EnHiloUi(action);
        }

        /// <summary>
        /// This always answers Granted, whatever permission is named; Android answers Denied for a
        /// permission the app has not been granted.
        /// </summary>
        public Permission CheckSelfPermission(string permission)
        {
            return Permission.Granted;
        }

        public void SetResult(Result resultCode, Intent data)
        {
            codigoResultado = resultCode;
            datosResultado = data;
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Entorno.IniciarActividad(this, intent, requestCode);
        }

        public virtual void Finish()
        {
            Entorno.TerminarActividad(this);
        }
    }

    /// <summary>
    /// A dialog window: its content view, title, buttons and items. Show puts it on top of its activity;
    /// Dismiss (from any thread) takes it away.
    /// </summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal readonly FrameLayout contenido;
        internal readonly List<BotonDialogo> botones = new List<BotonDialogo>();
        internal string[] elementos;
        internal EventHandler<DialogClickEventArgs> alElegir;

        public Dialog(Context context)
        {
            Context = context;
            contenido = new FrameLayout(context);
        }

        public Context Context { get; }

        internal string Titulo { get; private set; }

        internal bool Cancelable { get; private set; } = true;

        public void SetTitle(string title)
        {
            Titulo = title;
        }

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        /// <summary>
        /// A view that already has a parent is first taken from that parent. Android instead throws
        /// IllegalStateException when a view that has a parent is added.
        /// </summary>
        public void SetContentView(View view)
        {
            contenido.RemoveAllViews();
            if (view.Parent is ViewGroup padre)
            {
                padre.RemoveView(view);
            }
            contenido.AddView(view);
        }

        public virtual void Show()
        {
            Entorno.MostrarDialogo(this);
        }

        public void Dismiss()
        {
            Entorno.CerrarDialogo(this);
        }

        public void Cancel()
        {
            Dismiss();
        }

        /// <summary>
        /// Presses a button (-1 positive, -2 negative, -3 neutral) or picks item N of the list; the dialog
        /// closes first, as Android's does.
        /// </summary>
        internal bool Pulsar(int cual)
        {
            BotonDialogo boton = botones.Find(b => b.Cual == cual);
            if (boton == null)
            {
                return false;
            }
            Dismiss();
            boton.Manejador?.Invoke(this, new DialogClickEventArgs(cual));
            return true;
        }

        internal void Elegir(int posicion)
        {
            Dismiss();
            alElegir?.Invoke(this, new DialogClickEventArgs(posicion));
        }

        internal void PonerBoton(int cual, string texto, EventHandler<DialogClickEventArgs> manejador)
        {
            botones.RemoveAll(b => b.Cual == cual);
            botones.Add(new BotonDialogo(cual, texto, manejador));
        }

        internal sealed class BotonDialogo
        {
            internal BotonDialogo(int cual, string texto, EventHandler<DialogClickEventArgs> manejador)
            {
                Cual = cual;
                Texto = texto;
                Manejador = manejador;
            }

            internal int Cual { get; }
            internal string Texto { get; }
            internal EventHandler<DialogClickEventArgs> Manejador { get; }
        }
    }

    /// <summary>
    /// The builder of both AlertDialogs (android.app and androidx): it records each step and plays
    /// them on the dialog it creates.
    /// </summary>
    public abstract class ConstructorDialogo<TBuilder, TDialogo> : Java.Lang.Object
        where TBuilder : ConstructorDialogo<TBuilder, TDialogo>
        where TDialogo : Dialog
    {
        private readonly Context contexto;
        private readonly Func<Context, TDialogo> crear;
        private readonly List<Action<Dialog>> pasos = new List<Action<Dialog>>();

        protected ConstructorDialogo(Context context, Func<Context, TDialogo> crear)
        {
            contexto = context;
            this.crear = crear;
        }

        private TBuilder Paso(Action<Dialog> paso)
        {
            pasos.Add(paso);
            return (TBuilder)this;
        }

        public TBuilder SetTitle(string title) => Paso(d => d.SetTitle(title));

        public TBuilder SetView(View view) => Paso(d => d.SetContentView(view));

        public TBuilder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) => Paso(d =>
        {
            d.elementos = items;
            d.alElegir = handler;
        });

        public TBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Paso(d => d.PonerBoton(-1, text, handler));

        public TBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Paso(d => d.PonerBoton(-2, text, handler));

        public TBuilder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Paso(d => d.PonerBoton(-3, text, handler));

        public TDialogo Create()
        {
            TDialogo dialogo = crear(contexto);
            foreach (Action<Dialog> paso in pasos)
            {
                paso(dialogo);
            }
            return dialogo;
        }

        public TDialogo Show()
        {
            TDialogo dialogo = Create();
            dialogo.Show();
            return dialogo;
        }
    }

    public class AlertDialog : Dialog
    {
        protected internal AlertDialog(Context context) : base(context)
        {
        }

        public void SetView(View view)
        {
            SetContentView(view);
        }

        public class Builder : ConstructorDialogo<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, c => new AlertDialog(c))
            {
            }
        }
    }

    /// <summary>
    /// A date picker: its date is the text of the view `datePicker` (yyyy-MM-dd); the positive button
    /// (`button1`) hands it to the callback with a 0-based month, as Android does.
    /// </summary>
    public class DatePickerDialog : AlertDialog
    {
        private readonly EditText fecha;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            fecha = new EditText(context) { Id = Android.Resource.Id.DatePicker };
            fecha.Text = new DateTime(year, monthOfYear + 1, dayOfMonth).ToString("yyyy-MM-dd");
            SetView(fecha);
            // The button labels are fixed English text here, where Android takes them from its
            // localized resources.
            PonerBoton(-1, "OK", (s, e) =>
            {
                // Text in the field that is not exactly yyyy-MM-dd after trimming makes ParseExact
                // throw FormatException inside the button handler. Android's picker widget offers
                // only valid dates.
                DateTime elegida = DateTime.ParseExact(fecha.Text.Trim(), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                callBack?.Invoke(this, new DateSetEventArgs(elegida.Year, elegida.Month - 1, elegida.Day));
            });
            PonerBoton(-2, "Cancel", null);
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                Year = year;
                Month = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; }

            public int Month { get; }

            public int DayOfMonth { get; }
        }
    }

    /// <summary>
    /// Empty here; Android's flags include Redelivery and Retry.
    /// </summary>
    [Flags]
    public enum StartCommandFlags
    {
    }

    /// <summary>
    /// Only Sticky is declared here; Android also has NotSticky, RedeliverIntent and
    /// StickyCompatibility.
    /// </summary>
    public enum StartCommandResult
    {
        Sticky = 1,
    }

    /// <summary>
    /// A background service: StartService creates it and runs OnCreate and OnStartCommand on the UI loop.
    /// </summary>
    public abstract class Service : ContextWrapper
    {
        public abstract IBinder OnBind(Intent intent);

        public virtual void OnCreate()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }

        public virtual void OnDestroy()
        {
        }

        public void StopSelf()
        {
            Entorno.DetenerServicio(this);
        }

        protected virtual void Dump(Java.IO.FileDescriptor fd, Java.IO.PrintWriter writer, string[] args)
        {
        }
    }
}
