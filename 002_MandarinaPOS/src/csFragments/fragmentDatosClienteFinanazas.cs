using Android.OS;
using Android.Views;
using Android.Widget;
using Mandarina_POS.csActivitys;
using Mandarina_POS.cs_Componentes;

namespace Mandarina_POS.csFragments
{
    /// <summary>
    /// Customer or supplier screen for finances: credit limit, points and the finance notice flag.
    /// It edits modClienteProveedor.finanzas of the host actDatosCliente. The class name keeps the
    /// spelling that actDatosCliente uses.
    /// </summary>
    public class fragmentDatosClienteFinanazas : AndroidX.Fragment.App.Fragment
    {
        private actDatosCliente actDatos;

        private componenteDatosArticulo componenteDatosClienteLimiteCredito;
        private componenteDatosArticulo componenteDatosClientePuntos;
        private CheckBox checkBoxNotificarFinanzas;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.layoutDatosClienteFinanzas, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            actDatos = this.Activity as actDatosCliente;

            componenteDatosClienteLimiteCredito = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteLimiteCredito);
            componenteDatosClientePuntos = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClientePuntos);
            checkBoxNotificarFinanzas = view.FindViewById<CheckBox>(Resource.Id.checkBoxDatosClienteNotificarFinanzas);

            componenteDatosClienteLimiteCredito.editTextTexto.Text = actDatos.modClienteProveedor.finanzas.LimiteCredito.ToString();
            componenteDatosClientePuntos.editTextTexto.Text = actDatos.modClienteProveedor.finanzas.Puntos.ToString();
            checkBoxNotificarFinanzas.Checked = actDatos.modClienteProveedor.finanzas.NotificarFinanzas;
        }

        /// <summary>
        /// Copies the fields back into the record in memory; an unparseable amount is stored as 0.
        /// </summary>
        public void guardarDatos()
        {
            decimal.TryParse(componenteDatosClienteLimiteCredito.editTextTexto.Text, out decimal limiteCredito);
            actDatos.modClienteProveedor.finanzas.LimiteCredito = limiteCredito;
            decimal.TryParse(componenteDatosClientePuntos.editTextTexto.Text, out decimal puntos);
            actDatos.modClienteProveedor.finanzas.Puntos = puntos;
            actDatos.modClienteProveedor.finanzas.NotificarFinanzas = checkBoxNotificarFinanzas.Checked;
        }
    }
}
