// Stands in for the Android framework (android.widget): text views, buttons, check boxes, images,
// layouts, spinners with their adapters, search views, toolbars and toasts, as plain in-memory objects.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        private string texto = "";
        private IInputFilter[] filtros = new IInputFilter[0];

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// Setting the text runs the input filters and raises TextChanged, as Android's setText does.
        /// </summary>
        public string Text
        {
            get => texto;
            set
            {
                string nuevo = value ?? "";
                foreach (IInputFilter filtro in filtros)
                {
                    Java.Lang.ICharSequence filtrado = filtro.FilterFormatted(new Java.Lang.String(nuevo), 0, nuevo.Length, new TextoConMarcas(""), 0, 0);
                    if (filtrado != null)
                    {
                        nuevo = filtrado.ToString();
                    }
                }
                string anterior = texto;
                texto = nuevo;
                // Only TextChanged is raised here; Android's TextView also raises
                // BeforeTextChanged and AfterTextChanged, which this stub lacks.
                TextChanged?.Invoke(this, new TextChangedEventArgs(new Java.Lang.String(nuevo), 0, anterior.Length, nuevo.Length));
            }
        }

        public string Hint { get; set; }

        public GravityFlags Gravity { get; set; }

        public InputTypes InputType { get; set; } = InputTypes.ClassText;

        public float TextSize { get; set; } = 14;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public void SetFilters(IInputFilter[] filters)
        {
            filtros = filters ?? new IInputFilter[0];
        }

        /// <summary>
        /// No effect in this stub; Android changes the text colour.
        /// </summary>
        public void SetTextColor(Color color)
        {
        }

        internal override void AplicarAtributos(ConjuntoAtributos atributos)
        {
            base.AplicarAtributos(atributos);
            string hint = atributos.Android("hint");
            if (hint != null)
            {
                Hint = Entorno.TextoDeReferencia(hint);
            }
            string tipo = atributos.Android("inputType");
            if (tipo != null)
            {
                InputType = Entorno.TipoEntrada(tipo);
            }
            string texto = atributos.Android("text");
            if (texto != null)
            {
                Text = Entorno.TextoDeReferencia(texto);
            }
        }

        internal override string TextoPantalla()
        {
            string mostrado = Text;
            if ((InputType & InputTypes.TextVariationPassword) == InputTypes.TextVariationPassword && (InputType & InputTypes.ClassText) == InputTypes.ClassText)
            {
                mostrado = new string('*', mostrado.Length);
            }
            if (mostrado.Length == 0 && !string.IsNullOrEmpty(Hint))
            {
                return "\"\" hint=\"" + Hint + "\"";
            }
            return "\"" + mostrado + "\"";
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// Empty in this stub, so nothing is selected; Android selects the whole text.
        /// </summary>
        public void SelectAll()
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
    }

    /// <summary>
    /// View.HacerClick raises only Click, so a click from the host does not flip Checked on any
    /// compound button here; on Android, a click toggles a compound button before its click
    /// listener runs.
    /// </summary>
    public abstract class CompoundButton : Button
    {
        private bool marcado;

        protected CompoundButton(Context context) : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Changing the state raises CheckedChange, as Android does.
        /// </summary>
        public bool Checked
        {
            get => marcado;
            set
            {
                if (marcado != value)
                {
                    marcado = value;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                }
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Toggle()
        {
            Checked = !Checked;
        }

        internal override void AplicarAtributos(ConjuntoAtributos atributos)
        {
            base.AplicarAtributos(atributos);
            if (atributos.Android("checked") == "true")
            {
                Checked = true;
            }
        }

        internal override string TextoPantalla()
        {
            return (Checked ? "[x] " : "[ ] ") + base.TextoPantalla();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        internal string Imagen { get; private set; }

        public void SetImageBitmap(Bitmap bm)
        {
            Imagen = bm == null ? null : "bitmap " + bm.Width + "x" + bm.Height;
        }

        public void SetImageResource(int resId)
        {
            Imagen = "@drawable/" + Entorno.NombreRecurso("Drawable", resId);
        }

        internal override void AplicarAtributos(ConjuntoAtributos atributos)
        {
            base.AplicarAtributos(atributos);
            string fuente = atributos.Android("src") ?? atributos.Propio("srcCompat");
            if (fuente != null)
            {
                Imagen = fuente;
            }
        }

        internal override string TextoPantalla()
        {
            return Imagen == null ? null : "(" + Imagen + ")";
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight) : base(width, height)
            {
                Weight = weight;
            }

            public float Weight { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context)
        {
        }

        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context)
        {
        }

        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent);
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position)
        {
            return Java.Lang.Object.Envolver(this[position]);
        }
    }

    /// <summary>
    /// An adapter over a list of values, each shown with the given layout (its Text1 view, or the layout's
    /// own TextView) as the value's ToString.
    /// </summary>
    public class ArrayAdapter : BaseAdapter
    {
        private readonly Context contexto;
        private readonly int recurso;
        private int recursoDesplegable;
        private readonly List<object> elementos;

        public ArrayAdapter(Context context, int resource, System.Collections.IList objects)
        {
            contexto = context;
            recurso = resource;
            recursoDesplegable = resource;
            // The items are copied into a new list, so later changes to the caller's list do not
            // reach this adapter; Android's ArrayAdapter keeps the list it was given and reads
            // from it.
            elementos = objects == null ? new List<object>() : objects.Cast<object>().ToList();
        }

        public override int Count => elementos.Count;

        internal object Elemento(int position)
        {
            return elementos[position];
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return Java.Lang.Object.Envolver(elementos[position]);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public void SetDropDownViewResource(int resource)
        {
            recursoDesplegable = resource;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return CrearVista(position, convertView, parent, recurso);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return CrearVista(position, convertView, parent, recursoDesplegable);
        }

        private View CrearVista(int position, View convertView, ViewGroup parent, int layout)
        {
            View vista = convertView ?? LayoutInflater.From(contexto).Inflate(layout, parent, false);
            // The text goes to the whole view if it is a TextView, or else to its Text1 child, and
            // a view with neither is returned without text. Android's adapter, built with this
            // constructor, requires the layout itself to be a TextView and throws
            // IllegalStateException otherwise.
            TextView texto = vista as TextView ?? vista.FindViewById<TextView>(Android.Resource.Id.Text1);
            if (texto != null)
            {
                texto.Text = Convert.ToString(elementos[position], System.Globalization.CultureInfo.CurrentCulture);
            }
            return vista;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, objects?.ToList())
        {
        }

        public ArrayAdapter(Context context, int resource, T[] objects) : base(context, resource, objects)
        {
        }
    }

    /// <summary>
    /// A view that shows the items of an adapter.
    /// </summary>
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal abstract IAdapter AdaptadorBase { get; }

        /// <summary>
        /// The text each item shows: the first text of the view that the adapter gives for it.
        /// </summary>
        internal string TextoElemento(int posicion)
        {
            IAdapter adaptador = AdaptadorBase;
            if (adaptador == null || posicion < 0 || posicion >= adaptador.Count)
            {
                return "";
            }
            View vista = adaptador.GetView(posicion, null, this);
            return Pantalla.PrimerTexto(vista) ?? adaptador.GetItem(posicion)?.ToString() ?? "";
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    /// <summary>
    /// A drop-down list. Setting the adapter selects item 0, and ItemSelected is raised once the UI loop
    /// runs again (after the current handler) with the spinner on screen, and again whenever the selection
    /// changes. A spinner off screen raises it when it is added to the screen or its dialog shows.
    /// </summary>
    public class Spinner : AdapterView
    {
        private ISpinnerAdapter adaptador;
        private int posicion = InvalidPosition;
        private int notificada = InvalidPosition;
        private bool avisoPendiente;

        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get => adaptador;
            set
            {
                adaptador = value;
                notificada = InvalidPosition;
                posicion = value != null && value.Count > 0 ? 0 : InvalidPosition;
                ProgramarAviso();
            }
        }

        internal override IAdapter AdaptadorBase => adaptador;

        public int SelectedItemPosition => posicion;

        public Java.Lang.Object SelectedItem => adaptador != null && posicion >= 0 && posicion < adaptador.Count ? adaptador.GetItem(posicion) : null;

        public int Count => adaptador?.Count ?? 0;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public void SetSelection(int position, bool animate)
        {
            SetSelection(position);
        }

        public void SetSelection(int position)
        {
            if (adaptador != null && position >= 0 && position < adaptador.Count)
            {
                posicion = position;
                ProgramarAviso();
            }
        }

        private void ProgramarAviso()
        {
            if (avisoPendiente)
            {
                return;
            }
            avisoPendiente = true;
            Entorno.Publicar(Avisar);
        }

        /// <summary>
        /// Raises, once the UI loop runs again, the pending ItemSelected of the spinners in a view that came
        /// on screen.
        /// </summary>
        internal static void AvisarPendientes(View vista)
        {
            if (vista is Spinner spinner)
            {
                spinner.ProgramarAviso();
            }
            else if (vista is ViewGroup grupo)
            {
                foreach (View hijo in grupo.HijosEnOrden())
                {
                    AvisarPendientes(hijo);
                }
            }
        }

        /// <summary>
        /// Raises ItemSelected if the selection differs from the last one raised.
        /// </summary>
        internal void Avisar()
        {
            avisoPendiente = false;
            if (posicion == notificada || posicion < 0 || !EnPantalla())
            {
                return;
            }
            notificada = posicion;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, posicion, adaptador.GetItemId(posicion)));
        }

        internal override void AplicarAtributos(ConjuntoAtributos atributos)
        {
            base.AplicarAtributos(atributos);
            string entradas = atributos.Android("entries");
            if (entradas != null)
            {
                Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, Entorno.ArregloTextos(entradas));
            }
        }

        /// <summary>
        /// The selected item, then every item (`select ID N` picks item N).
        /// </summary>
        internal override string TextoPantalla()
        {
            List<string> textos = new List<string>();
            for (int i = 0; i < Count; i++)
            {
                textos.Add(TextoElemento(i));
            }
            return "\"" + TextoElemento(posicion) + "\" (" + Count + " items: " + string.Join(" | ", textos) + ")";
        }
    }

    public class ListView : AdapterView
    {
        private IListAdapter adaptador;

        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IListAdapter Adapter
        {
            get => adaptador;
            set => adaptador = value;
        }

        internal override IAdapter AdaptadorBase => adaptador;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal void PulsarElemento(int posicion)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, null, posicion, adaptador.GetItemId(posicion)));
        }

        internal override string TextoPantalla()
        {
            return "(" + (adaptador?.Count ?? 0) + " rows)";
        }
    }

    /// <summary>
    /// A search box: typing into it with the host's `type` command sets the query and submits it.
    /// </summary>
    public class SearchView : LinearLayout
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
            // This stub submits an empty query too; Android's setQuery submits only a query that
            // is not empty.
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
    /// The framework toolbar (android.widget.Toolbar): a title, a navigation button and a menu.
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

        public IMenu Menu { get; } = new Views.Menu();

        public event EventHandler NavigationOnClick;

        internal bool PulsarNavegacion()
        {
            if (NavigationOnClick == null)
            {
                return false;
            }
            NavigationOnClick(this, EventArgs.Empty);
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
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>
    /// A short message: Show records it, and the host prints it as `TOAST: text`.
    /// </summary>
    public class Toast : Java.Lang.Object
    {
        private readonly string texto;

        private Toast(string texto)
        {
            this.texto = texto;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            // The duration is ignored here; Android uses it for how long the message stays on
            // screen.
            return new Toast(text);
        }

        public void Show()
        {
            Entorno.RegistrarEvento("TOAST: " + texto);
        }
    }
}
