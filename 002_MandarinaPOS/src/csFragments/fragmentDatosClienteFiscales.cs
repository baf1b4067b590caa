/*
 * Shows a client's tax and address data on a tab inside actDatosCliente and lets the user edit
 * part of it. OnViewCreated finds the custom componenteDatosArticulo views and copies ten fields
 * of the activity's modClienteProveedor.empresa into their text boxes. guardarDatos copies four of
 * them back. Both methods depend on actDatos and the component fields, so guardarDatos can only
 * run after the view has been created.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using libSelvenix;
using Mandarina_POS.csActivitys;
using Mandarina_POS.cs_Componentes;
using Mandarina_POS.dirLibrerias;
using NLog;
using static libSelvenix.clsDocumentos;

namespace Mandarina_POS.csFragments
{
    public class fragmentDatosClienteFiscales : Fragment
    {
        /// <summary>
        /// Host activity. The fragment keeps no copy of the data and works on the record the
        /// activity holds in modClienteProveedor.empresa.
        /// </summary>
        actDatosCliente actDatos;
        componenteDatosArticulo componenteDatosClienteRFC;
        componenteDatosArticulo componenteDatosClienteRazonSocial;
        componenteDatosArticulo componenteDatosRegimenFiscal;
        componenteDatosArticulo componenteDatosClienteMetodoPagoFiscal;
        componenteDatosArticulo componenteDatosClienteCodigoMetodPagoFiscal;
        componenteDatosArticulo componenteDatosClienteCodigoPais;
        componenteDatosArticulo componenteDatosClienteCodigoEntidad;
        componenteDatosArticulo componenteDatosClienteCodigoMunicipio;
        componenteDatosArticulo componenteDatosClienteCodigoPostal;
        componenteDatosArticulo componenteDatosClienteColonia;
        componenteDatosArticulo componenteDatosClienteCodigoReferencia;
        componenteDatosArticulo componenteDatosClientePais;
        componenteDatosArticulo componenteDatosClienteEntidadFederativa;
        componenteDatosArticulo componenteDatosClienteMunicipio;
        componenteDatosArticulo componenteDatosClienteLocalidad;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_datos_cliente_fiscales, container, false);
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The as-cast gives null when the host is another activity, and the value assignments
            // below would then throw NullReferenceException.
            actDatos = Activity as actDatosCliente;

            //Inicializaciones
            componenteDatosClienteRFC = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteRFC);
            componenteDatosClienteRazonSocial = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteRazonSocial);
            componenteDatosRegimenFiscal = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosRegimenFiscal);
            componenteDatosClienteMetodoPagoFiscal = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteMetodoPagoFiscal);
            componenteDatosClienteCodigoPostal = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteCodigoPostal);
            componenteDatosClienteColonia = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteColonia);
            componenteDatosClienteCodigoPais = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteCodigoPais);
            componenteDatosClienteCodigoEntidad = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteCodigoEntidad);
            componenteDatosClientePais = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClientePais);
            componenteDatosClienteEntidadFederativa = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteEntidadFederativa);
            componenteDatosClienteMunicipio = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteMunicipio);
            componenteDatosClienteLocalidad = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteLocalidad);


            //da el valor a cada item
            componenteDatosClienteRFC.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Rfc;
            componenteDatosClienteRazonSocial.editTextTexto.Text = actDatos.modClienteProveedor.empresa.RazonSocial;
            componenteDatosRegimenFiscal.editTextTexto.Text = actDatos.modClienteProveedor.empresa.RegimenFiscal;
            componenteDatosClienteMetodoPagoFiscal.editTextTexto.Text = actDatos.modClienteProveedor.empresa.MetodoPago;
            componenteDatosClienteCodigoPostal.editTextTexto.Text = actDatos.modClienteProveedor.empresa.CodigoPostal;
            componenteDatosClienteColonia.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Colonia;
            componenteDatosClientePais.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Pais;
            componenteDatosClienteEntidadFederativa.editTextTexto.Text = actDatos.modClienteProveedor.empresa.EntidadFederativa;
            componenteDatosClienteMunicipio.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Municipio;
            componenteDatosClienteLocalidad.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Localidad;




        }

        /// <summary>
        /// Writes the tax fields that only this tab shows back into the record; the address fields
        /// are also on the basic tab, which writes them.
        /// </summary>
        public void guardarDatos()
        {
            // Values are stored as typed, without trimming or validation, and an emptied box
            // stores an empty string.
            actDatos.modClienteProveedor.empresa.Rfc = componenteDatosClienteRFC.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.RazonSocial = componenteDatosClienteRazonSocial.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.RegimenFiscal = componenteDatosRegimenFiscal.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.MetodoPago = componenteDatosClienteMetodoPagoFiscal.editTextTexto.Text;
        }
    }
}
