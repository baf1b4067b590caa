/*
 * Collects the cashier's counted totals per payment type for a cash-register close and hands them
 * to the hosting actCerrarCaja. Both this fragment and fragmentTabulador take their record from
 * the activity's corteCaja, so actualizarEfectivo can fill the cash field from it. Pressing
 * Aceptar parses the nine fields into that record and then asks the activity to close the
 * register.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Java.Lang;
using Mandarina_POS.csActivitys;
using Mandarina_POS.dirLibrerias;
using libSelvenix;
using Google.Android.Material.TextField;
using static libSelvenix.clsDocumentos;

namespace Mandarina_POS.csFragments
{
    public class fragmentCorteCaja : Fragment
    {
        /// <summary>
        /// Host activity, set in OnViewCreated. The as-cast yields null when the host is another
        /// activity, and the next line would then throw.
        /// </summary>
        actCerrarCaja actCerrarCaja;
        /// <summary>
        /// Record taken from the host's corteCaja; asignarValores writes the counted totals into it
        /// before cerrarCaja runs.
        /// </summary>
        efCorteCaja cortecaja;
        TextInputEditText textInputEditTextEfectivo;
        TextInputEditText textInputEditTextTCredito;
        TextInputEditText textInputEditTextVales;
        TextInputEditText textInputEditTextCheques;
        TextInputEditText textInputEditTextTransferecia;
        TextInputEditText textInputEditTextTDebito;
        TextInputEditText textInputEditTextMonedero;
        TextInputEditText textInputEditTextGastos;
        TextInputEditText textInputEditTextDevolucionRetiro;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_corte_caja, container, false);
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            actCerrarCaja = Activity as actCerrarCaja;

            cortecaja = actCerrarCaja.corteCaja;


            textInputEditTextEfectivo               = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextEfectivo);
            textInputEditTextTCredito               = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextTCredito);
            textInputEditTextVales                  = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextVales);
            textInputEditTextCheques                = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextCheques);
            textInputEditTextTransferecia           = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextTransferecia);
            textInputEditTextTDebito                = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextTDebito);
            textInputEditTextMonedero               = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextMonedero);
            textInputEditTextGastos                 = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextGastos);
            textInputEditTextDevolucionRetiro       = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextDevolucionRetiro);

            Button btnAceptar = view.FindViewById<Button>(Resource.Id.facBtnAceptar);

            btnAceptar.Click += BtnAceptar_Click;

        }
        /// <summary>
        /// Fills the cash field with the value calcularTabuladorEfectivo returns for the record,
        /// shown with ToString so the user can still edit it before Aceptar. Call it only after
        /// OnViewCreated, because textInputEditTextEfectivo is null until then.
        /// </summary>
        public void actualizarEfectivo()
        {

            var documentos = new clsDocumentos<efCorteCaja>(App.SessionConexiones, App.SessionModeloSesion);
            var saldo = documentos.calcularTabuladorEfectivo(cortecaja);
            textInputEditTextEfectivo.Text = saldo.ToString();
        }
        /// <summary>
        /// Any field that is empty or not a number becomes 0, because TryParse leaves its out value
        /// at default. Blank payment types are stored as zero rather than rejected.
        /// </summary>
        void asignarValores()
        {
            // Amounts are parsed as decimal, so cents such as "150.50" are kept.
            decimal.TryParse(textInputEditTextEfectivo.Text, out decimal textInputEditTextEfectivoValor);
            decimal.TryParse(textInputEditTextTCredito.Text, out decimal textInputEditTextTCreditoValor);
            decimal.TryParse(textInputEditTextVales.Text, out decimal textInputEditTextValesValor);
            decimal.TryParse(textInputEditTextCheques.Text, out decimal textInputEditTextChequesValor);
            decimal.TryParse(textInputEditTextTransferecia.Text, out decimal textInputEditTextTransfereciaValor);
            decimal.TryParse(textInputEditTextTDebito.Text, out decimal textInputEditTextTDebitoValor);
            decimal.TryParse(textInputEditTextMonedero.Text, out decimal textInputEditTextMonederoValor);
            decimal.TryParse(textInputEditTextGastos.Text, out decimal textInputEditTextGastosValor);
            decimal.TryParse(textInputEditTextDevolucionRetiro.Text, out decimal textInputEditTextDevolucionRetiroValor);

            cortecaja.ConteoEfectivo = textInputEditTextEfectivoValor;
            // The counted cash is written to both ConteoEfectivo and ConteoEfectivoTotal, with the
            // same value in each.
            cortecaja.ConteoEfectivoTotal = textInputEditTextEfectivoValor;
            cortecaja.ConteoTarjetaCredito = textInputEditTextTCreditoValor;
            cortecaja.ConteoVale = textInputEditTextValesValor;
            cortecaja.ConteoCheque = textInputEditTextChequesValor;
            cortecaja.ConteoTransferencia = textInputEditTextTransfereciaValor;
            cortecaja.ConteoTarjetaDebito = textInputEditTextTDebitoValor;
            cortecaja.ConteoMonederoElectronico = textInputEditTextMonederoValor;
            cortecaja.Gastos = textInputEditTextGastosValor;
            cortecaja.Retiros = textInputEditTextDevolucionRetiroValor;

            // cerrarCaja runs only after every field is stored, so the activity sees the complete
            // record. Moving it earlier would close with the previous values.
            actCerrarCaja.cerrarCaja();
        }
        /// <summary>
        /// A Java.Lang.Exception raised while parsing, storing or closing is shown through
        /// ManejoError with this fragment's Context. Other exception types are not caught here.
        /// </summary>
        void BtnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                asignarValores();
            }
            catch (Java.Lang.Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, Context);
            }
        }
    }
}
