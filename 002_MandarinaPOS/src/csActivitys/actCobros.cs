/*
 * Collects payment for a document passed in as XML and returns the outcome to the calling
 * activity. OnCreate builds the views and a two-tab pager of payment-method fragments, rebuilds
 * the document from the "Modelo" extra and shows its balance. Amounts for five payment methods
 * live in the public abono fields, with formaPago5 naming the fifth method, and actualizarSaldo
 * shows what remains unpaid. The charge button runs abonar, which saves one payment per usable
 * amount through clsDocumentos and finishes with Result.Ok plus the change, payment ids and
 * updated document; the back arrow finishes with Result.Canceled.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using libSelvenix;
using Mandarina_POS.cs_Adaptadores;
using Mandarina_POS.csFragments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Mandarina_POS.csActivitys
{
    [Activity(Theme = "@style/AppTheme.NoActionBar")]
    public class actCobros : AppCompatActivity
    {
        /// <summary>
        /// Payment-method string passed to crearPago for abono5; the first four amounts use fixed
        /// method strings in abonar.
        /// </summary>
        public string formaPago5;
        public decimal abono1;
        public decimal abono2;
        public decimal abono3;
        public decimal abono4;
        public decimal abono5;
        public modDocumento modDocumentoAcutal;
        /// <summary>
        /// Change summed over every payment saved by abonar; as a field it keeps its total across
        /// repeated presses of the charge button.
        /// </summary>
        private decimal cambio;
        private Button buttonCobroDocumento;
        private TextView textViewSaldo;
        /// <summary>
        /// Balance left after subtracting all five amounts; it may go negative, and only the
        /// displayed text is clamped.
        /// </summary>
        private decimal saldoActual;

        private Toolbar toolbar;
        private ViewPager ViewPagerCobros;
        /// <summary>
        /// Ids of saved payments in save order; like cambio it survives a failed abonar, so the
        /// result lists every payment saved so far.
        /// </summary>
        private List<string> idsCobros = new List<string>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.actCobros);
            inicializarValores();
        }

        /// <summary>
        /// Home runs regresar inside a try so that any failure is reported through ManejoError.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                try
                {
                    regresar();
                }
                catch (Exception eNuevo)
                {
                    Mandarina_POS.dirLibrerias.clsHelpersAndroid.ManejoError(eNuevo, this);
                }
            }
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Reads the five amounts as they are at call time, so it has to be called again after any
        /// of them changes for the label to follow. Example: balance 100 with 60 cash and 50 card
        /// gives -10, which is shown as "0.00".
        /// </summary>
        public void actualizarSaldo()
        {
            saldoActual = modDocumentoAcutal.documento.Saldo - abono1 - abono2 - abono3 - abono4 - abono5;
            if (saldoActual < 0)
            {
                textViewSaldo.Text = "0.00";
                return;
            }
            // A zero or positive balance uses decimal's default ToString, so the digits shown
            // follow the value's scale and the current culture.
            textViewSaldo.Text = saldoActual.ToString();
        }
        /// <summary>
        /// Finishes with Result.Canceled and an empty intent, so the caller receives no payment
        /// data.
        /// </summary>
        private void regresar()
        {
            Intent intent = new Intent();
            SetResult(Result.Canceled, intent);
            this.Finish();
        }
        /// <summary>
        /// Saves payments in a fixed order: cash, credit card, debit card, vouchers, then
        /// formaPago5. A method is saved only while its amount is positive and the running balance
        /// is still above zero. Once earlier amounts cover the balance, later ones are skipped and
        /// keep their values. Example: balance 100, 120 cash and 30 credit card saves only the cash
        /// payment, leaving the running balance at -20 and abono2 at 30.
        /// </summary>
        private void abonar()
        {
            // This local hides the saldoActual field and tracks the balance as each payment is
            // applied.
            decimal saldoActual = modDocumentoAcutal.documento.Saldo;
            decimal totalRecibido = abono1 + abono2 + abono3 + abono4 + abono5;
            // An underpaid total is rejected only when IdEmpresa is "000000"; for other documents
            // a partial payment goes through. The throw happens before any payment is saved, and
            // the click handler reports it.
            if (totalRecibido < modDocumentoAcutal.documento.Saldo && modDocumentoAcutal.documento.IdEmpresa == "000000")
            {
                throw new Exception("Este monto no cubre el saldo del documento");
            }
            clsDocumentos<efDocumento> repo = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);
            // Every crearPago call below receives the full totalRecibido, not just the amount of
            // its own method.
            modDocumentoAcutal.documento.TotalRecibido = totalRecibido;
            if (abono1 > 0 && saldoActual > 0)
            {
                (decimal, string) buscarCambio = repo.crearPago(modDocumentoAcutal, "01-Efectivo", abono1, false, totalRecibido, App.SessionIdCaja);
                decimal diferenciaEnCambio = buscarCambio.Item1;
                string idPago = buscarCambio.Item2;
                // The change comes back from the repository for each payment and is added up
                // across the payment methods. A saved payment's amount goes back to 0, so that
                // paying again after a later method fails does not save it twice.
                cambio = cambio + diferenciaEnCambio;
                idsCobros.Add(idPago);
                saldoActual = saldoActual - abono1;
                abono1 = 0;

            }

            if (abono2 > 0 && saldoActual > 0)
            {
                (decimal, string) buscarCambio = repo.crearPago(modDocumentoAcutal, "04-Tarjeta de Credito", abono2, false, totalRecibido, App.SessionIdCaja);
                decimal diferenciaEnCambio = buscarCambio.Item1;
                string idPago = buscarCambio.Item2;
                cambio = cambio + diferenciaEnCambio;
                idsCobros.Add(idPago);
                saldoActual = saldoActual - abono2;
                abono2 = 0;
            }

            if (abono3 > 0 && saldoActual > 0)
            {
                (decimal, string) buscarCambio = repo.crearPago(modDocumentoAcutal, "28-Tarjeta de débito", abono3, false, totalRecibido, App.SessionIdCaja);
                decimal diferenciaEnCambio = buscarCambio.Item1;
                string idPago = buscarCambio.Item2;
                cambio = cambio + diferenciaEnCambio;
                idsCobros.Add(idPago);
                saldoActual = saldoActual - abono3;
                abono3 = 0;
            }

            if (abono4 > 0 && saldoActual > 0)
            {
                (decimal, string) buscarCambio = repo.crearPago(modDocumentoAcutal, "08-Vales de despensa", abono4, false, totalRecibido, App.SessionIdCaja);
                decimal diferenciaEnCambio = buscarCambio.Item1;
                string idPago = buscarCambio.Item2;
                cambio = cambio + diferenciaEnCambio;
                idsCobros.Add(idPago);
                saldoActual = saldoActual - abono4;
                abono4 = 0;
            }
            if (abono5 > 0 && saldoActual > 0)
            {

                (decimal, string) buscarCambio = repo.crearPago(modDocumentoAcutal, formaPago5, abono5, false, totalRecibido, App.SessionIdCaja);
                decimal diferenciaEnCambio = buscarCambio.Item1;
                string idPago = buscarCambio.Item2;
                cambio = cambio + diferenciaEnCambio;
                idsCobros.Add(idPago);
                saldoActual = saldoActual - abono5;
                abono5 = 0;


            }

            // The document's Cambio is left as it was when no change is due.
            if (cambio > 0)
            {
                modDocumentoAcutal.documento.Cambio = cambio;
            }

            Intent intent = new Intent();
            // Results travel as strings: cambio through ToString and the ids joined by commas,
            // which is empty when nothing was saved.
            intent.PutExtra("cambio", cambio.ToString());
            intent.PutExtra("idsCobro", (string.Join(",", idsCobros)));
            // The modified document goes back serialized with the same XML helpers used to read it
            // in cargarVariables.
            var docModConverso = clsHelpers.xmlDeUnModelo(modDocumentoAcutal);
            intent.PutExtra("documentoModificado", docModConverso);
            SetResult(Result.Ok, intent);
            this.Finish();
        }
        private void cargarVariables()
        {
            // The document arrives as an XML string in the "Modelo" extra and is rebuilt with
            // modeloDeUnXml.
            string idModelo = Intent.Extras.GetString("Modelo");
            modDocumentoAcutal = clsHelpers.modeloDeUnXml<modDocumento>(idModelo);
        }
        private void cargarVistas()
        {
            buttonCobroDocumento = FindViewById<Button>(Resource.Id.buttonCobroDocumento);
            textViewSaldo = FindViewById<TextView>(Resource.Id.textViewSaldo);
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            ViewPagerCobros = FindViewById<ViewPager>(Resource.Id.ViewPagerCobros);
            TabLayout tabLayout = FindViewById<TabLayout>(Resource.Id.tabLayoutCobros);
            adaptadorViewPager adp = new adaptadorViewPager(this);
            adp.AddFragment(new fragmentFormasPago(), "Formas de Pago");
            adp.AddFragment(new fragmentOtrasFormasPago(), "Otras formas de pago");
            // The adapter is assigned before SetupWithViewPager so the tabs are built from its two
            // pages and titles.
            ViewPagerCobros.Adapter = adp;
            tabLayout.SetupWithViewPager(ViewPagerCobros);
            // SetSupportActionBar has to run before SupportActionBar is used, because that
            // property returns the toolbar only once it is set.
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
            SupportActionBar.Title = "Cobro";
            buttonCobroDocumento.Click += ButtonCobroDocumento_Click;
        }
        /// <summary>
        /// Views are loaded before the document because actualizarSaldo needs both textViewSaldo
        /// and modDocumentoAcutal.
        /// </summary>
        private void inicializarValores()
        {
            cargarVistas();
            cargarVariables();
            actualizarSaldo();
        }
        /// <summary>
        /// Any exception from abonar, whether from the underpaid check or from a failed crearPago,
        /// goes to ManejoError, and the activity stays open so the charge can be retried.
        /// </summary>
        private void ButtonCobroDocumento_Click(object sender, EventArgs e)
        {
            try
            {
                abonar();
            }
            catch (Exception eNuevo)
            {
                Mandarina_POS.dirLibrerias.clsHelpersAndroid.ManejoError(eNuevo, this);
            }
        }
    }
}
