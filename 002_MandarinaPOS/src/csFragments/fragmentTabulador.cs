/*
 * Collects how many bills and coins of each denomination, from 1000 down to 1, the cashier counts
 * during a cash-register close. OnViewCreated takes the record from the hosting actCerrarCaja's
 * corteCaja and limits each count field to ten characters with no decimal separators. Siguiente
 * parses the ten counts as integers into the record's Moneda fields and then switches the activity
 * to page 1.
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


namespace Mandarina_POS.csFragments
{
    public class fragmentTabulador : Fragment
    {


        actCerrarCaja actCerrarCaja;
        /// <summary>
        /// This new instance is replaced in OnViewCreated by the activity's record, which is the
        /// one the counts are written to.
        /// </summary>
        efCorteCaja cortecaja = new efCorteCaja();
        TextInputEditText textInputEditText1000;
        TextInputEditText textInputEditText500;
        TextInputEditText textInputEditText200;
        TextInputEditText textInputEditText100;
        TextInputEditText textInputEditText50;
        TextInputEditText textInputEditText20;
        TextInputEditText textInputEditText10;
        TextInputEditText textInputEditText5;
        TextInputEditText textInputEditText2;
        TextInputEditText textInputEditText1;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_tabulador, container, false);
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The as-cast yields null if the host is not actCerrarCaja, and the next line would
            // then throw.
            actCerrarCaja = Activity as actCerrarCaja;

            cortecaja = actCerrarCaja.corteCaja;

            textInputEditText1000  = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText1000);
            textInputEditText500   = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText500);
            textInputEditText200   = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText200);
            textInputEditText100   = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText100);
            textInputEditText50    = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText50);
            textInputEditText20    = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText20);
            textInputEditText10    = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText10);
            textInputEditText5     = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText5);
            textInputEditText2     = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText2);
            textInputEditText1     = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText1);

            Button btnSiguiente = view.FindViewById<Button>(Resource.Id.btnSiguienteTabulador);
            btnSiguiente.Click += BtnSiguiente_Click;

            // Each field gets the same two filters. A field added to the layout needs its own call
            // here to get them.
            asignarFiltros(textInputEditText1000);
            asignarFiltros(textInputEditText500);
            asignarFiltros(textInputEditText200);
            asignarFiltros(textInputEditText100);
            asignarFiltros(textInputEditText50);
            asignarFiltros(textInputEditText20);
            asignarFiltros(textInputEditText10);
            asignarFiltros(textInputEditText5);
            asignarFiltros(textInputEditText2);
            asignarFiltros(textInputEditText1);

        }
        /// <summary>
        /// Empty or unparsable fields count as 0, because TryParse leaves the out value at default.
        /// A ten-digit entry such as 9999999999 exceeds int.MaxValue (2147483647), so TryParse
        /// fails and that count also becomes 0.
        /// </summary>
        void asignarValores()
        {
            int.TryParse(textInputEditText1000.Text, out int textInputEditText1000Valor);
            int.TryParse(textInputEditText500.Text, out int textInputEditText500Valor);
            int.TryParse(textInputEditText200.Text, out int textInputEditText200Valor);
            int.TryParse(textInputEditText100.Text, out int textInputEditText100Valor);
            int.TryParse(textInputEditText50.Text, out int textInputEditText50Valor);
            int.TryParse(textInputEditText20.Text, out int textInputEditText20Valor);
            int.TryParse(textInputEditText10.Text, out int textInputEditText10Valor);
            int.TryParse(textInputEditText5.Text, out int textInputEditText5Valor);
            int.TryParse(textInputEditText2.Text, out int textInputEditText2Valor);
            int.TryParse(textInputEditText1.Text, out int textInputEditText1Valor);

            // Each field maps to the Moneda property of its denomination. Entering 3 in the 500
            // field sets Moneda500 = 3, a count, not an amount.
            cortecaja.Moneda1000 = textInputEditText1000Valor;
            cortecaja.Moneda500 = textInputEditText500Valor;
            cortecaja.Moneda200 = textInputEditText200Valor;
            cortecaja.Moneda100 = textInputEditText100Valor;
            cortecaja.Moneda50 = textInputEditText50Valor;
            cortecaja.Moneda20 = textInputEditText20Valor;
            cortecaja.Moneda10 = textInputEditText10Valor;
            cortecaja.Moneda5 = textInputEditText5Valor;
            cortecaja.Moneda2 = textInputEditText2Valor;
            cortecaja.Moneda1 = textInputEditText1Valor;

            // The page switch runs only after all ten counts are stored, so the next page sees the
            // full record.
            actCerrarCaja.cambiarPagina(1);

        }
        void asignarFiltros(TextInputEditText textInputEditText)
        {
            // Both filters apply to every edit: the length filter caps the field at 10 characters,
            // and filtroDecimal rejects decimal separators.
            textInputEditText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(10), new filtroDecimal() });
        }
        /// <summary>
        /// A Java.Lang.Exception raised while parsing or changing the page is reported through
        /// ManejoError with this fragment's Context.
        /// </summary>
        void BtnSiguiente_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Input filter that rejects any inserted text containing '.' or ','. Returning an empty
        /// string drops the whole insertion, while returning null accepts it unchanged. Typing 7 is
        /// kept, but pasting "2.5" inserts nothing, not "25".
        /// </summary>
        class filtroDecimal : Java.Lang.Object, IInputFilter
        {
            public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
            {
                var texto = (source.SubSequenceFormatted(start, end)).ToString();
                if (texto.Contains(".") || (texto.Contains(",")))
                {
                    return new Java.Lang.String("");
                }
                return null;

            }
        }
    }
}
