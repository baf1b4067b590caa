/*
 * Records one payment made with a method chosen from a spinner. It stores the amount in the
 * hosting actCobros's abono5 and the payment-method code in formaPago5. The spinner lists four
 * labels, and obtenerFormaPago turns the selected label into a coded string. Both the amount field
 * and the spinner trigger that mapping, but only while the amount field holds text.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.TextField;
using Mandarina_POS.csActivitys;
using Mandarina_POS.dirLibrerias;

namespace Mandarina_POS.csFragments
{
    public class fragmentOtrasFormasPago : Fragment
    {
        TextInputEditText textInputEditTextFPOtros;
        actCobros actCobros;
        Spinner spinnerOtrasFormasPago;
        /// <summary>
        /// These labels must match the strings compared in obtenerFormaPago exactly, accents
        /// included, or no code is assigned.
        /// </summary>
        List<String> stringsOtrasFormasPago = new List<String>() { "Puntos", "Monedero Electronico", "Cheque nominativo", "Transferencia electrónica" };

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_otras_formas_pago, container, false);
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            actCobros = Activity as actCobros;

            textInputEditTextFPOtros = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditTextFPOtros);

            spinnerOtrasFormasPago = view.FindViewById<Spinner>(Resource.Id.spinnerOtrasFormasPago);
            var AdapterMetodoPago = new ArrayAdapter<string>(actCobros, Android.Resource.Layout.SimpleSpinnerItem, stringsOtrasFormasPago);
            AdapterMetodoPago.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerOtrasFormasPago.Adapter = AdapterMetodoPago;

            textInputEditTextFPOtros.TextChanged += TextInputEditTextFPOtros_TextChanged;
            spinnerOtrasFormasPago.ItemSelected += SpinnerOtrasFormasPago_ItemSelected;
        }

        /// <summary>
        /// Label to code: Puntos and Monedero Electronico both give "05-Monedero Electronico",
        /// Cheque nominativo gives "02-Cheque Nominativo", and Transferencia electrónica gives
        /// "03-Transferencia Electronica". A label that matches none leaves formaPago5 as it was.
        /// </summary>
        void obtenerFormaPago()
        {
            var FormaSeleccionada = spinnerOtrasFormasPago.SelectedItem.ToString();
            if (FormaSeleccionada == "Puntos")
            {
                actCobros.formaPago5 = "05-Monedero Electronico";
            }
            if (FormaSeleccionada == "Monedero Electronico")
            {
                actCobros.formaPago5 = "05-Monedero Electronico";
            }
            if (FormaSeleccionada == "Cheque nominativo")
            {
                actCobros.formaPago5 = "02-Cheque Nominativo";
            }
            if (FormaSeleccionada == "Transferencia electrónica")
            {
                actCobros.formaPago5 = "03-Transferencia Electronica";
            }
        }

        /// <summary>
        /// Changing the method updates formaPago5 only when an amount is typed, and it does not
        /// recalculate the balance.
        /// </summary>
        void SpinnerOtrasFormasPago_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                if (textInputEditTextFPOtros.Text != "")
                {
                    obtenerFormaPago();
                }
            }
            catch (System.Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, actCobros);
            }
        }

        void TextInputEditTextFPOtros_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (textInputEditTextFPOtros.Text != "")
                {
                    // The amount is stored and the method code set before actualizarSaldo runs, so
                    // the recalculation sees both. For example, typing 80 with Cheque nominativo
                    // selected gives abono5 = 80 and formaPago5 = "02-Cheque Nominativo".
                    actCobros.abono5 = System.Convert.ToDecimal(textInputEditTextFPOtros.Text);
                    obtenerFormaPago();
                    actCobros.actualizarSaldo();
                }
                else
                {
                    // Clearing the field resets abono5 to 0, the default for decimal, and leaves
                    // formaPago5 as it was.
                    actCobros.abono5 = default;
                }
            }
            catch (System.Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, actCobros);
            }
        }
    }
}
