/*
 * Shows ten decimal prices of the host's modArticulo.articulo as text when the view is created,
 * and parses them back in guardarDatos one field at a time. Each price goes through
 * decimal.ToString and decimal.TryParse in the current culture, so values come back unchanged
 * unless the user types something unparseable. guardarDatos only changes the record in memory and
 * depends on OnViewCreated having already found the views.
 */
using Android.OS;
using Android.Views;
using Mandarina_POS.csActivitys;
using Mandarina_POS.cs_Componentes;

namespace Mandarina_POS.csFragments
{
    /// <summary>
    /// Product screen for the price levels: Precio0, Precio2 to Precio5 and the box prices 1 to 5
    /// of modArticulo.articulo in the host actDatosArticulo. Precio1 is on the basic screen and
    /// PrecioCaja0 on the general one.
    /// </summary>
    public class fragmentDatosArticuloPrecios : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Set in OnViewCreated with an as cast. If the host is not actDatosArticulo this is null,
        /// and the first price read throws.
        /// </summary>
        actDatosArticulo actDatosArticulo;

        /// <summary>
        /// Each of these views is matched by resource id to one price property, both when loading
        /// and in guardarDatos. Its EditText is reached through editTextTexto.
        /// </summary>
        componenteDatosArticulo componenteDatosArticuloPrecio0;
        componenteDatosArticulo componenteDatosArticuloPrecio2;
        componenteDatosArticulo componenteDatosArticuloPrecio3;
        componenteDatosArticulo componenteDatosArticuloPrecio4;
        componenteDatosArticulo componenteDatosArticuloPrecio5;
        componenteDatosArticulo componenteDatosArticuloPrecioCaja1;
        componenteDatosArticulo componenteDatosArticuloPrecioCaja2;
        componenteDatosArticulo componenteDatosArticuloPrecioCaja3;
        componenteDatosArticulo componenteDatosArticuloPrecioCaja4;
        componenteDatosArticulo componenteDatosArticuloPrecioCaja5;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            return inflater.Inflate(Resource.Layout.layoutDatosArticuloPrecios, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            actDatosArticulo = this.Activity as actDatosArticulo;

            // FindViewById returns null when an id is missing from layoutDatosArticuloPrecios, and
            // the assignments below would then throw, so every id here must exist in that layout.
            componenteDatosArticuloPrecio0 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecio0);
            componenteDatosArticuloPrecio2 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecio2);
            componenteDatosArticuloPrecio3 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecio3);
            componenteDatosArticuloPrecio4 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecio4);
            componenteDatosArticuloPrecio5 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecio5);
            componenteDatosArticuloPrecioCaja1 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecioCaja1);
            componenteDatosArticuloPrecioCaja2 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecioCaja2);
            componenteDatosArticuloPrecioCaja3 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecioCaja3);
            componenteDatosArticuloPrecioCaja4 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecioCaja4);
            componenteDatosArticuloPrecioCaja5 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecioCaja5);

            // ToString uses the current culture: 15.5 shows as 15.5 where the separator is a dot
            // and as 15,5 where it is a comma. TryParse in guardarDatos reads the same culture
            // back.
            componenteDatosArticuloPrecio0.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Precio0.ToString();
            componenteDatosArticuloPrecio2.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Precio2.ToString();
            componenteDatosArticuloPrecio3.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Precio3.ToString();
            componenteDatosArticuloPrecio4.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Precio4.ToString();
            componenteDatosArticuloPrecio5.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Precio5.ToString();
            // Box prices are shown the same way, and a price of 0 shows as 0.
            componenteDatosArticuloPrecioCaja1.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.PrecioCaja1.ToString();
            componenteDatosArticuloPrecioCaja2.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.PrecioCaja2.ToString();
            componenteDatosArticuloPrecioCaja3.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.PrecioCaja3.ToString();
            componenteDatosArticuloPrecioCaja4.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.PrecioCaja4.ToString();
            componenteDatosArticuloPrecioCaja5.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.PrecioCaja5.ToString();
        }

        /// <summary>
        /// Copies the prices back into the record in memory; an unparseable price is stored as 0.
        /// </summary>
        public void guardarDatos()
        {
            // Each TryParse result is dropped, so a failed parse stores 0 for that price only. For
            // example, typing "x" in Precio3 keeps Precio0 and Precio2 as parsed and sets Precio3
            // to 0.
            decimal.TryParse(componenteDatosArticuloPrecio0.editTextTexto.Text, out decimal precio0);
            actDatosArticulo.modArticulo.articulo.Precio0 = precio0;
            decimal.TryParse(componenteDatosArticuloPrecio2.editTextTexto.Text, out decimal precio2);
            actDatosArticulo.modArticulo.articulo.Precio2 = precio2;
            decimal.TryParse(componenteDatosArticuloPrecio3.editTextTexto.Text, out decimal precio3);
            actDatosArticulo.modArticulo.articulo.Precio3 = precio3;
            // The default Number style accepts group separators and surrounding spaces, so "
            // 1,200.50 " under en-US stores 1200.50.
            decimal.TryParse(componenteDatosArticuloPrecio4.editTextTexto.Text, out decimal precio4);
            actDatosArticulo.modArticulo.articulo.Precio4 = precio4;
            decimal.TryParse(componenteDatosArticuloPrecio5.editTextTexto.Text, out decimal precio5);
            actDatosArticulo.modArticulo.articulo.Precio5 = precio5;
            // Box prices follow the same rule, with no check against the level prices, so a
            // negative entry such as -2 is stored as typed.
            decimal.TryParse(componenteDatosArticuloPrecioCaja1.editTextTexto.Text, out decimal precioCaja1);
            actDatosArticulo.modArticulo.articulo.PrecioCaja1 = precioCaja1;
            decimal.TryParse(componenteDatosArticuloPrecioCaja2.editTextTexto.Text, out decimal precioCaja2);
            actDatosArticulo.modArticulo.articulo.PrecioCaja2 = precioCaja2;
            decimal.TryParse(componenteDatosArticuloPrecioCaja3.editTextTexto.Text, out decimal precioCaja3);
            actDatosArticulo.modArticulo.articulo.PrecioCaja3 = precioCaja3;
            decimal.TryParse(componenteDatosArticuloPrecioCaja4.editTextTexto.Text, out decimal precioCaja4);
            actDatosArticulo.modArticulo.articulo.PrecioCaja4 = precioCaja4;
            decimal.TryParse(componenteDatosArticuloPrecioCaja5.editTextTexto.Text, out decimal precioCaja5);
            actDatosArticulo.modArticulo.articulo.PrecioCaja5 = precioCaja5;
        }
    }
}
