// Stands in for AndroidX (androidx.fragment, androidx.recyclerview, androidx.viewpager,
// androidx.drawerlayout): fragments hosted by a pager, the recycler view that binds one view holder per
// row, and the view pager with its page-selected event.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Activity
    {
        private FragmentManager gestor;

        public FragmentManager SupportFragmentManager => gestor ??= new FragmentManager(this);
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal FragmentManager(FragmentActivity actividad)
        {
            Actividad = actividad;
        }

        internal FragmentActivity Actividad { get; }
    }

    /// <summary>
    /// A part of a screen: its view comes from OnCreateView, after which OnViewCreated runs.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        public FragmentActivity Activity { get; private set; }

        public Context Context => Activity;

        public View View { get; private set; }

        public Bundle Arguments { get; set; }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// Attaches the fragment to its activity and builds its view in the container.
        /// </summary>
        internal void Adjuntar(FragmentActivity actividad, ViewGroup contenedor)
        {
            // Only OnCreateView and OnViewCreated run, with a null saved state; the real
            // FragmentManager also takes a fragment through OnAttach, OnCreate, OnStart and
            // OnResume.
            Activity = actividad;
            View vista = OnCreateView(LayoutInflater.From(actividad), contenedor, null);
            View = vista;
            if (vista != null)
            {
                if (vista.Parent == null)
                {
                    contenedor.AddView(vista);
                }
                OnViewCreated(vista, null);
            }
        }
    }

    public abstract class FragmentStatePagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        public const int BehaviorSetUserVisibleHint = 0;
        public const int BEHAVIOR_RESUME_ONLY_CURRENT_FRAGMENT = 1;

        private readonly FragmentManager gestor;
        private readonly Dictionary<int, Fragment> creados = new Dictionary<int, Fragment>();

        /// <summary>
        /// The behavior argument is ignored, so every fragment is treated alike; the real adapter
        /// uses it to decide whether fragments off the current page reach the resumed state or only
        /// get a user-visible hint.
        /// </summary>
        protected FragmentStatePagerAdapter(FragmentManager fm, int behavior)
        {
            gestor = fm;
        }

        public abstract Fragment GetItem(int position);

        /// <summary>
        /// The fragment of a page: the one already made, or a new one from GetItem attached to the pager.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // A fragment is kept for every position and is never destroyed or saved; the real
            // FragmentStatePagerAdapter removes fragments that leave the offscreen range, saving
            // their state, and rebuilds them when they come back.
            if (creados.TryGetValue(position, out Fragment existente))
            {
                return existente;
            }
            Fragment fragmento = GetItem(position);
            creados[position] = fragmento;
            fragmento.Adjuntar(gestor.Actividad, container);
            return fragmento;
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return @object is Fragment fragmento && fragmento.View == view;
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            throw new NotSupportedException("Required method instantiateItem was not overridden");
        }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return null;
        }

    }

    /// <summary>
    /// Pages side by side. Every page is made when the UI loop runs after the adapter is set (or when the
    /// current item is set first); setting CurrentItem to another page raises PageSelected.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        private PagerAdapter adaptador;
        private int actual;
        private readonly List<Java.Lang.Object> paginas = new List<Java.Lang.Object>();
        private bool poblado;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PagerAdapter Adapter
        {
            get => adaptador;
            set
            {
                adaptador = value;
                actual = 0;
                poblado = false;
                paginas.Clear();
                RemoveAllViews();
                Entorno.Publicar(Poblar);
            }
        }

        /// <summary>
        /// Stored but never read, since Poblar makes every page; the real ViewPager keeps only this
        /// many pages on each side of the current one.
        /// </summary>
        public int OffscreenPageLimit { get; set; } = 1;

        public int CurrentItem
        {
            get => actual;
            set => SetCurrentItem(value, true);
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            Poblar();
            if (adaptador == null || adaptador.Count == 0)
            {
                return;
            }
            int destino = Math.Max(0, Math.Min(item, adaptador.Count - 1));
            if (destino != actual)
            {
                actual = destino;
                PageSelected?.Invoke(this, new PageSelectedEventArgs(destino));
            }
        }

        internal void Poblar()
        {
            if (poblado || adaptador == null)
            {
                return;
            }
            poblado = true;
            for (int i = 0; i < adaptador.Count; i++)
            {
                paginas.Add(adaptador.InstantiateItem(this, i));
            }
        }

        internal string TituloPagina(int posicion)
        {
            return adaptador?.GetPageTitleFormatted(posicion)?.ToString() ?? ("" + posicion);
        }

        internal int CantidadPaginas => adaptador?.Count ?? 0;

        /// <summary>
        /// The view of the page on screen.
        /// </summary>
        internal View VistaActual
        {
            get
            {
                if (actual < 0 || actual >= paginas.Count)
                {
                    return null;
                }
                return hijos.FirstOrDefault(h => adaptador.IsViewFromObject(h, paginas[actual]));
            }
        }

        internal override IEnumerable<View> HijosEnOrden()
        {
            View vista = VistaActual;
            List<View> orden = hijos.ToList();
            if (vista != null)
            {
                orden.Remove(vista);
                orden.Insert(0, vista);
            }
            return orden;
        }

        internal override string TextoPantalla()
        {
            return CantidadPaginas == 0 ? null : "page " + actual + "/" + CantidadPaginas + " \"" + TituloPagina(actual) + "\"";
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// A list whose rows are views made by the adapter: every row gets a view holder (OnCreateViewHolder)
    /// and is bound (OnBindViewHolder) when the adapter is set or reports a change.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;

        private Adapter adaptador;
        internal readonly List<ViewHolder> filas = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Adapter GetAdapter()
        {
            return adaptador;
        }

        public void SetAdapter(Adapter adapter)
        {
            if (adaptador != null)
            {
                adaptador.vistas.Remove(this);
            }
            adaptador = adapter;
            if (adapter != null)
            {
                adapter.vistas.Add(this);
            }
            Rehacer();
        }

        /// <summary>
        /// Rows are listed one after another whatever the layout manager.
        /// </summary>
        public void SetLayoutManager(LayoutManager layout)
        {
        }

        internal void Rehacer()
        {
            foreach (ViewHolder fila in filas)
            {
                fila.AdapterPosition = NoPosition;
            }
            filas.Clear();
            RemoveAllViews();
            if (adaptador == null)
            {
                return;
            }
            // A holder is made and bound for every row at once, with no recycling; the real
            // RecyclerView creates holders only for rows in view and reuses them while scrolling.
            for (int i = 0; i < adaptador.ItemCount; i++)
            {
                InsertarFila(i, false);
            }
        }

        internal void CambiarFila(int posicion)
        {
            if (posicion >= 0 && posicion < filas.Count)
            {
                adaptador.OnBindViewHolder(filas[posicion], posicion);
            }
        }

        internal void InsertarFila(int posicion, bool renumerar)
        {
            ViewHolder fila = adaptador.OnCreateViewHolder(this, adaptador.GetItemViewType(posicion));
            posicion = Math.Max(0, Math.Min(posicion, filas.Count));
            filas.Insert(posicion, fila);
            if (fila.ItemView.Parent is ViewGroup padre)
            {
                padre.RemoveView(fila.ItemView);
            }
            AddView(fila.ItemView, posicion);
            Renumerar();
            adaptador.OnBindViewHolder(fila, posicion);
        }

        internal void QuitarFila(int posicion)
        {
            if (posicion < 0 || posicion >= filas.Count)
            {
                return;
            }
            ViewHolder fila = filas[posicion];
            filas.RemoveAt(posicion);
            RemoveView(fila.ItemView);
            fila.AdapterPosition = NoPosition;
            Renumerar();
        }

        private void Renumerar()
        {
            for (int i = 0; i < filas.Count; i++)
            {
                filas[i].AdapterPosition = i;
            }
        }

        internal override string TextoPantalla()
        {
            return "(" + filas.Count + " rows)";
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null");
            }

            public View ItemView { get; }

            public int AdapterPosition { get; internal set; } = NoPosition;
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> vistas = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual int GetItemViewType(int position)
            {
                return 0;
            }

            public void NotifyDataSetChanged()
            {
                foreach (RecyclerView vista in vistas.ToArray())
                {
                    vista.Rehacer();
                }
            }

            public void NotifyItemChanged(int position)
            {
                foreach (RecyclerView vista in vistas.ToArray())
                {
                    vista.CambiarFila(position);
                }
            }

            public void NotifyItemInserted(int position)
            {
                foreach (RecyclerView vista in vistas.ToArray())
                {
                    vista.InsertarFila(position, true);
                }
            }

            public void NotifyItemRemoved(int position)
            {
                foreach (RecyclerView vista in vistas.ToArray())
                {
                    vista.QuitarFila(position);
                }
            }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;

        public LinearLayoutManager(Context context)
        {
        }

        /// <summary>
        /// Orientation and reverseLayout are ignored, so rows always come first to last; the real
        /// manager can lay them out horizontally or in reverse.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
        }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    /// <summary>
    /// A layout with a side drawer; the drawer (its NavigationView) is always on the screen here.
    /// </summary>
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
