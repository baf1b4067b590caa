/*
 * Captures how a payment is split across four amount fields for the actCobros screen. Each field's
 * TextChanged handler parses its text into the matching abono1 to abono4 on the hosting actCobros
 * and then calls actualizarSaldo, so the activity's state changes on every keystroke.
 * OnViewCreated wires the handlers before it prefills the first field with the document's Saldo,
 * so that prefill passes through the same handler. It then selects that text, takes focus and asks
 * for the keyboard after a short delay.
 */
using System;
using libSelvenix;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.TextField;
using Java.Lang;
using Mandarina_POS.csActivitys;
using Mandarina_POS.dirLibrerias;
using static libSelvenix.clsDocumentos;
using static libSelvenix.clsPedidos;

namespace Mandarina_POS.csFragments
{
    public class fragmentFormasPago : Fragment
    {
        /// <summary>
        /// Hosting activity, which holds abono1 to abono4 and the current document; the cast gives
        /// null under any other activity.
        /// </summary>
        actCobros actCobros;
        TextInputEditText textInputEditTextFPEfectivo;
        TextInputEditText textInputEditTextFPTCredito;
        TextInputEditText textInputEditTextFPTDebito;
        TextInputEditText textInputEditTextFPVales;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_formas_pago, container, false);
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            actCobros = Activity as actCobros;

            textInputEditTextFPEfectivo = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextFPEfectivo);
            textInputEditTextFPTCredito = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextFPTCredito);
            textInputEditTextFPTDebito = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextFPTDebito);
            textInputEditTextFPVales = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextFPVales);

            // Handlers are attached before the prefill below, so setting Text fires the handler
            // and abono1 starts equal to Saldo.
            textInputEditTextFPEfectivo.TextChanged += TextInputEditTextFPEfectivo_TextChanged;
            textInputEditTextFPTCredito.TextChanged += TextInputEditTextFPTCredito_TextChanged;
            textInputEditTextFPTDebito.TextChanged += TextInputEditTextFPTDebito_TextChanged;
            textInputEditTextFPVales.TextChanged += TextInputEditTextFPVales_TextChanged;

            // Saldo.ToString and Convert.ToDecimal both use the current culture, so the prefilled
            // text parses back to the same amount.
            textInputEditTextFPEfectivo.Text = actCobros.modDocumentoAcutal.documento.Saldo.ToString();
            // Selected so that the first keystroke replaces the prefilled amount instead of
            // appending to it.
            textInputEditTextFPEfectivo.SelectAll();
            textInputEditTextFPEfectivo.RequestFocus();

            // The 100 ms delay lets the view attach and take focus before the keyboard is
            // requested.
            view.PostDelayed(mostrarTeclado, 100);
        }
        void mostrarTeclado()
        {
            var imm = (Android.Views.InputMethods.InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            // Forced asks for the keyboard even though focus was set from code rather than by a
            // tap.
            imm.ShowSoftInput(textInputEditTextFPEfectivo, Android.Views.InputMethods.ShowFlags.Forced);
        }

        void TextInputEditTextFPVales_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                // Empty text means no amount for this field, so abono4 is set to 0 instead of
                // being parsed, since Convert.ToDecimal throws on an empty string.
                if (textInputEditTextFPVales.Text != "")
                {
                    actCobros.abono4 = System.Convert.ToDecimal(textInputEditTextFPVales.Text);
                    actCobros.actualizarSaldo();
                }
                else
                {
                    actCobros.abono4 = 0;
                    actCobros.actualizarSaldo();
                }
            }

            catch (System.Exception ex)
            {
                // Text that cannot be parsed, such as "1.2.3" or a lone "-", lands here: abono4
                // keeps its last good value and actualizarSaldo is skipped for this keystroke.
                // Exceptions from actualizarSaldo also end up here.
                clsHelpersAndroid.ManejoError(ex, actCobros);
            }
        }

        /// <summary>
        /// Same pattern as the handler above, feeding abono3.
        /// </summary>
        void TextInputEditTextFPTDebito_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (textInputEditTextFPTDebito.Text != "")
                {
                    actCobros.abono3 = System.Convert.ToDecimal(textInputEditTextFPTDebito.Text);
                    actCobros.actualizarSaldo();
                }
                else
                {
                    actCobros.abono3 = 0;
                    actCobros.actualizarSaldo();
                }
            }
            catch (System.Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, actCobros);
            }
        }

        /// <summary>
        /// Same pattern, feeding abono2.
        /// </summary>
        void TextInputEditTextFPTCredito_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (textInputEditTextFPTCredito.Text != "")
                {
                    actCobros.abono2 = System.Convert.ToDecimal(textInputEditTextFPTCredito.Text);
                    actCobros.actualizarSaldo();
                }
                else
                {
                    actCobros.abono2 = 0;
                    actCobros.actualizarSaldo();
                }
            }
            catch (System.Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, actCobros);
            }
        }

        /// <summary>
        /// Same pattern, feeding abono1; it also runs once during OnViewCreated when the field is
        /// prefilled with Saldo.
        /// </summary>
        void TextInputEditTextFPEfectivo_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (textInputEditTextFPEfectivo.Text != "")
                {
                    actCobros.abono1 = System.Convert.ToDecimal(textInputEditTextFPEfectivo.Text);
                    actCobros.actualizarSaldo();
                }
                else
                {
                    actCobros.abono1 = 0;
                    actCobros.actualizarSaldo();
                }
            }
            catch (System.Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, actCobros);
            }
        }
    }
}
