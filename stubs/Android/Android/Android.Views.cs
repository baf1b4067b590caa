// Stands in for the Android framework (android.view): views as plain in-memory objects, view groups,
// layout inflation from the app's layout files, and menus.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        CenterVertical = 16,
    }

    public enum TextAlignment
    {
        Center = 4,
    }

    [Flags]
    public enum SoftInput
    {
        AdjustResize = 16,
        AdjustPan = 32,
    }

    public interface IViewParent : IJavaObject
    {
    }

    /// <summary>
    /// A view: an in-memory object with an id, visibility, enabled state, focus and the events the app
    /// listens to. The host raises Click and the other events when it runs a command.
    /// </summary>
    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        public Context Context { get; }

        public int Id { get; set; } = NoId;

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Selected { get; set; }

        public IViewParent Parent { get; internal set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        internal bool TieneClick => Click != null;

        internal bool TieneClickLargo => LongClick != null;

        internal bool HacerClick()
        {
            if (Click == null)
            {
                return false;
            }
            Click(this, EventArgs.Empty);
            return true;
        }

        internal bool HacerClickLargo()
        {
            if (LongClick == null)
            {
                return false;
            }
            LongClick(this, new LongClickEventArgs(true));
            return true;
        }

        internal void AvisarFoco(bool tieneFoco)
        {
            FocusChange?.Invoke(this, new FocusChangeEventArgs(tieneFoco));
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)BuscarVista(id);
        }

        public View FindViewById(int id)
        {
            return BuscarVista(id);
        }

        internal virtual View BuscarVista(int id)
        {
            return Id == id && id != NoId ? this : null;
        }

        /// <summary>
        /// Whether the view is laid out: part of an activity's content or of a shown dialog.
        /// </summary>
        internal bool EnPantalla()
        {
            View raiz = this;
            while (raiz.Parent is View padre)
            {
                raiz = padre;
            }
            return raiz.Context is Android.App.Activity actividad && actividad.contenido == raiz || Entorno.DialogoMostrado(raiz);
        }

        /// <summary>
        /// Always moves focus and reports true in this stub; Android returns false and leaves focus
        /// where it was when the view cannot take focus.
        /// </summary>
        public bool RequestFocus()
        {
            Entorno.Enfocar(this);
            return true;
        }

        /// <summary>
        /// Animations, colours and padding have no effect on the text screen.
        /// </summary>
        public void ClearAnimation()
        {
        }

        public void StartAnimation(Animation animation)
        {
        }

        public void SetBackgroundColor(Color color)
        {
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public bool Post(Action action)
        {
            // Posts to the UI loop even when the view is not attached, and PostDelayed below does
            // the same; Android holds such actions until the view is attached to a window.
            Entorno.Publicar(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Entorno.PublicarDespues(action, delayMillis);
            return true;
        }

        /// <summary>
        /// Applies the android: attributes of a layout element that every view has.
        /// </summary>
        internal virtual void AplicarAtributos(ConjuntoAtributos atributos)
        {
            string id = atributos.Android("id");
            if (id != null)
            {
                Id = Entorno.IdDeReferencia(id);
            }
            switch (atributos.Android("visibility"))
            {
                case "invisible":
                    Visibility = ViewStates.Invisible;
                    break;
                case "gone":
                    Visibility = ViewStates.Gone;
                    break;
            }
            if (atributos.Android("enabled") == "false")
            {
                Enabled = false;
            }
        }

        /// <summary>
        /// What the screen shows of this view after its id and type.
        /// </summary>
        internal virtual string TextoPantalla()
        {
            return null;
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }
    }

    /// <summary>
    /// A view that holds child views.
    /// </summary>
    public class ViewGroup : View, IViewParent
    {
        internal readonly List<View> hijos = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public virtual void AddView(View child)
        {
            AddView(child, -1);
        }

        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null)
            {
                // This stub throws IllegalArgumentException; Android throws IllegalStateException
                // with this message.
                throw new Java.Lang.IllegalArgumentException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }
            child.Parent = this;
            // An index past the end appends here, where Android throws IndexOutOfBoundsException;
            // in Android only a negative index appends.
            if (index < 0 || index > hijos.Count)
            {
                hijos.Add(child);
            }
            else
            {
                hijos.Insert(index, child);
            }
            if (EnPantalla())
            {
                Android.Widget.Spinner.AvisarPendientes(child);
            }
        }

        public virtual void RemoveView(View view)
        {
            if (hijos.Remove(view))
            {
                view.Parent = null;
            }
        }

        public virtual void RemoveAllViews()
        {
            foreach (View hijo in hijos)
            {
                hijo.Parent = null;
            }
            hijos.Clear();
        }

        internal override View BuscarVista(int id)
        {
            View propia = base.BuscarVista(id);
            if (propia != null)
            {
                return propia;
            }
            foreach (View hijo in HijosEnOrden())
            {
                View encontrada = hijo.BuscarVista(id);
                if (encontrada != null)
                {
                    return encontrada;
                }
            }
            return null;
        }

        /// <summary>
        /// The children in the order the screen and the search show them.
        /// </summary>
        internal virtual IEnumerable<View> HijosEnOrden()
        {
            return hijos.ToArray();
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }

            public int RightMargin { get; set; }

            public int TopMargin { get; set; }

            public int BottomMargin { get; set; }
        }
    }

    /// <summary>
    /// Builds views from the app's layout files.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            return Inflador.Inflar(Context, resource, root, attachToRoot);
        }
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);

        void Clear();

        IMenuItem FindItem(int id);
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        View ActionView { get; }

        IMenuItem SetVisible(bool visible);
    }

    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context contexto;

        internal MenuInflater(Context context)
        {
            contexto = context;
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            Inflador.InflarMenu(contexto, menuRes, (Menu)menu);
        }
    }

    /// <summary>
    /// A menu and its items (the options menu, a toolbar's menu or a side menu).
    /// </summary>
    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<ElementoMenu> elementos = new List<ElementoMenu>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            // This stub ignores groupId and order, so items stay in the order they were added;
            // Android sorts them by order.
            ElementoMenu elemento = new ElementoMenu(itemId, title);
            elementos.Add(elemento);
            return elemento;
        }

        public void Clear()
        {
            elementos.Clear();
        }

        public IMenuItem FindItem(int id)
        {
            return elementos.Find(e => e.ItemId == id);
        }

    }

    internal sealed class ElementoMenu : Java.Lang.Object, IMenuItem
    {
        internal ElementoMenu(int id, string titulo)
        {
            ItemId = id;
            Title = titulo;
        }

        public int ItemId { get; }

        public string Title { get; internal set; }

        public View ActionView { get; internal set; }

        public bool IsVisible { get; private set; } = true;

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        internal Animation(string nombre)
        {
            Nombre = nombre;
        }

        internal string Nombre { get; }

        public void Reset()
        {
        }
    }

    public static class AnimationUtils
    {
        /// <summary>
        /// Loads anim/NAME.xml; the animation has no visible effect here.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id)
        {
            string nombre = Entorno.NombreRecurso("Animation", id);
            System.Xml.Linq.XDocument.Load(Entorno.ArchivoRecurso("anim", nombre));
            return new Animation(nombre);
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ShowFlags
    {
        Forced = 2,
    }

    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// There is no soft keyboard here; the console is the keyboard.
        /// </summary>
        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            return true;
        }
    }
}
