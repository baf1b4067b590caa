/*
 * Shows and edits an article's inventory levels and five free-text additional fields inside the
 * actDatosArticulo screen. OnCreateView inflates the layout, OnViewCreated finds each input
 * component and copies values out of the host activity's modArticulo, and guardarDatos copies the
 * edited text back into that same object. The fragment keeps no copy of the data: modArticulo,
 * owned by the activity, is the state both directions work on. guardarDatos relies on
 * OnViewCreated having run first, since the component fields and the activity reference are only
 * set there.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Mandarina_POS.csActivitys;
using Mandarina_POS.cs_Componentes;

namespace Mandarina_POS.csFragments
{
    public class fragmentDatosArticuloAdicionales : AndroidX.Fragment.App.Fragment
    {

        /// <summary>
        /// Host activity, set in OnViewCreated; its modArticulo holds the inventory and article
        /// records this fragment reads and writes.
        /// </summary>
        actDatosArticulo actDatosArticulo;


        //// Componentes
        componenteDatosArticulo componenteDatosArticuloInventarioMinimo;
        componenteDatosArticulo componenteDatosArticuloInventarioOptimo;
        componenteDatosArticulo componenteDatosArticuloInventarioAntiguo;
        componenteDatosArticulo componenteDatosArticuloInventarioReciente;
        componenteDatosArticulo componenteDatosArticuloInventarioAdicional1;
        componenteDatosArticulo componenteDatosArticuloInventarioAdicional2;
        componenteDatosArticulo componenteDatosArticuloInventarioAdicional3;
        componenteDatosArticulo componenteDatosArticuloInventarioAdicional4;
        componenteDatosArticulo componenteDatosArticuloInventarioAdicional5;
 
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself; attaching it here as well would add it twice.
            View view = inflater.Inflate(Resource.Layout.layoutDatosArticuloInventario, container, false);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The as cast yields null when the fragment sits in any other activity, and the first
            // modArticulo access below would then throw, so this fragment must be hosted by
            // actDatosArticulo.
            actDatosArticulo = this.Activity as actDatosArticulo;


            //// Incializacion de componentes
            componenteDatosArticuloInventarioMinimo = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloInventarioMinimo);
            componenteDatosArticuloInventarioOptimo = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloInventarioOptimo);
            componenteDatosArticuloInventarioAntiguo = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloInventarioAntiguo);
            componenteDatosArticuloInventarioReciente = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloInventarioReciente);
            componenteDatosArticuloInventarioAdicional1 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloInventarioAdicional1);
            componenteDatosArticuloInventarioAdicional2 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloInventarioAdicional2);
            componenteDatosArticuloInventarioAdicional3 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloInventarioAdicional3);
            componenteDatosArticuloInventarioAdicional4 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloInventarioAdicional4);
            componenteDatosArticuloInventarioAdicional5 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloInventarioAdicional5);

            //// Implementacion de datos

            componenteDatosArticuloInventarioMinimo.editTextTexto.Text = actDatosArticulo.modArticulo.inventario.InventarioMinimo.ToString();
            componenteDatosArticuloInventarioOptimo.editTextTexto.Text = actDatosArticulo.modArticulo.inventario.InventarioOptimo.ToString();
            componenteDatosArticuloInventarioAntiguo.editTextTexto.Text = actDatosArticulo.modArticulo.inventario.InventarioMasAntiguo.ToString();
            componenteDatosArticuloInventarioReciente.editTextTexto.Text = actDatosArticulo.modArticulo.inventario.InventarioMasReciente.ToString();
            // The Adicional values are already strings and need no conversion; two assignments
            // share this line and the next.
            componenteDatosArticuloInventarioAdicional1.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Adicional1;            componenteDatosArticuloInventarioAdicional2.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Adicional2;
            componenteDatosArticuloInventarioAdicional3.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Adicional3;            componenteDatosArticuloInventarioAdicional4.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Adicional4;
            componenteDatosArticuloInventarioAdicional5.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Adicional5;
        }

        /// <summary>
        /// Overwrites all nine values in modArticulo with the current box contents, whether or not
        /// the user touched them.
        /// </summary>
        public void guardarDatos()
        {
            // The TryParse result is not checked: on empty or non-numeric text it sets the out
            // value to 0, so clearing the box or typing "abc" stores 0 as the minimum instead of
            // keeping the earlier value.
            decimal.TryParse(componenteDatosArticuloInventarioMinimo.editTextTexto.Text, out decimal invenMin);
            actDatosArticulo.modArticulo.inventario.InventarioMinimo = invenMin;
            decimal.TryParse(componenteDatosArticuloInventarioOptimo.editTextTexto.Text, out decimal invenOpt);
            actDatosArticulo.modArticulo.inventario.InventarioOptimo = invenOpt;
            decimal.TryParse(componenteDatosArticuloInventarioAntiguo.editTextTexto.Text, out decimal invenAntig);
            actDatosArticulo.modArticulo.inventario.InventarioMasAntiguo = invenAntig;
            decimal.TryParse(componenteDatosArticuloInventarioReciente.editTextTexto.Text, out decimal invenRecien);
            actDatosArticulo.modArticulo.inventario.InventarioMasReciente = invenRecien;
            // The additional fields are copied back exactly as typed, with no trimming or length
            // check.
            actDatosArticulo.modArticulo.articulo.Adicional1 = componenteDatosArticuloInventarioAdicional1.editTextTexto.Text;
            actDatosArticulo.modArticulo.articulo.Adicional2 = componenteDatosArticuloInventarioAdicional2.editTextTexto.Text;
            actDatosArticulo.modArticulo.articulo.Adicional3 = componenteDatosArticuloInventarioAdicional3.editTextTexto.Text;
            actDatosArticulo.modArticulo.articulo.Adicional4 = componenteDatosArticuloInventarioAdicional4.editTextTexto.Text;
            actDatosArticulo.modArticulo.articulo.Adicional5 = componenteDatosArticuloInventarioAdicional5.editTextTexto.Text;
        }

    }
}
