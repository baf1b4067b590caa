/*
 * Fills the basic product fields from the host activity's modArticulo.articulo when the view is
 * created, and writes them back only when guardarDatos is called, so edits stay in the views until
 * then. guardarDatos reads the views found in OnViewCreated, so the view must already exist when
 * it is called. Nothing is written to storage here.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mandarina_POS.csActivitys;
using Mandarina_POS.cs_Componentes;

namespace Mandarina_POS.csFragments
{
    /// <summary>
    /// Product screen for the basic data: code, barcode, description, price 1 and the fraction and
    /// weight sale flags. It edits modArticulo.articulo of the host actDatosArticulo; taxes, SAT
    /// keys and units are on the general screen.
    /// </summary>
    public class fragmentDatosArticuloBasicos : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Set in OnViewCreated with an as cast. If the fragment sits in any other activity this is
        /// null, and the first field read below throws.
        /// </summary>
        actDatosArticulo actDatosArticulo;

        componenteDatosArticulo componenteDatosArticuloCodigo;
        componenteDatosArticulo componenteDatosArticuloCodigoBarras;
        componenteDatosArticulo componenteDatosArticuloDescripcion;
        componenteDatosArticulo componenteDatosArticuloPrecio1;
        CheckBox checkBoxVentaFraccion;
        CheckBox checkBoxVentaPesada;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            return inflater.Inflate(Resource.Layout.layoutDatosArticuloBasicos, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            actDatosArticulo = this.Activity as actDatosArticulo;

            componenteDatosArticuloCodigo = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloCodigo);
            componenteDatosArticuloCodigoBarras = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloCodigoBarras);
            componenteDatosArticuloDescripcion = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloDescripcion);
            componenteDatosArticuloPrecio1 = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPrecio1);
            checkBoxVentaFraccion = view.FindViewById<CheckBox>(Resource.Id.checkBoxDatosArticuloVentaFraccion);
            checkBoxVentaPesada = view.FindViewById<CheckBox>(Resource.Id.checkBoxDatosArticuloVentaPesada);

            // Text fields copy the record as it is, and nothing is trimmed or validated on the way
            // in.
            componenteDatosArticuloCodigo.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Codigo;
            componenteDatosArticuloCodigoBarras.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.CodigoBarras;
            componenteDatosArticuloDescripcion.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Descripcion;
            // Precio1 is shown with decimal.ToString in the current culture, which is the same
            // culture TryParse uses in guardarDatos, so 12.50 comes back as 12.50.
            componenteDatosArticuloPrecio1.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Precio1.ToString();
            checkBoxVentaFraccion.Checked = actDatosArticulo.modArticulo.articulo.VentaPorFraccion;
            checkBoxVentaPesada.Checked = actDatosArticulo.modArticulo.articulo.VentaPorPesada;
        }

        /// <summary>
        /// Copies the fields back into the record in memory; an unparseable price is stored as 0,
        /// as on the general screen.
        /// </summary>
        public void guardarDatos()
        {
            actDatosArticulo.modArticulo.articulo.Codigo = componenteDatosArticuloCodigo.editTextTexto.Text;
            actDatosArticulo.modArticulo.articulo.CodigoBarras = componenteDatosArticuloCodigoBarras.editTextTexto.Text;
            actDatosArticulo.modArticulo.articulo.Descripcion = componenteDatosArticuloDescripcion.editTextTexto.Text;
            // A failed parse leaves precio1 at 0 and the return value is ignored, so "abc" or an
            // empty field stores 0. The default Number style still accepts a sign and group
            // separators, so "-5" stores -5.
            decimal.TryParse(componenteDatosArticuloPrecio1.editTextTexto.Text, out decimal precio1);
            actDatosArticulo.modArticulo.articulo.Precio1 = precio1;
            actDatosArticulo.modArticulo.articulo.VentaPorFraccion = checkBoxVentaFraccion.Checked;
            actDatosArticulo.modArticulo.articulo.VentaPorPesada = checkBoxVentaPesada.Checked;
        }
    }
}
