/*
 * Shows the customer's tax and address data on one tab of actDatosCliente and writes edits back
 * into the shared record. OnViewCreated looks up the field components, fills each from
 * actDatos.modClienteProveedor.empresa and takes a snapshot of the six address values in
 * direccionMostrada. guardarDatos later copies the tax fields back unconditionally, and each
 * address field only when its text differs from that snapshot. The record object belongs to the
 * hosting activity, so nothing here saves it; guardarDatos must run after OnViewCreated, because
 * every component reference and the snapshot are set there.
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
        /// Hosting activity that owns the record being edited; the cast in OnViewCreated gives null
        /// under any other activity, and every later access through it would then throw.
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
        // The address fields as this tab showed them, to tell those the user changed here.
        string[] direccionMostrada;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_datos_cliente_fiscales, container, false);
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Resolved on each view creation, so a recreated fragment reads from and writes to its
            // current host rather than a stale one.
            actDatos = Activity as actDatosCliente;

            //Inicializaciones
            componenteDatosClienteRFC = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosClienteRFC);
            // Each lookup relies on fragment_datos_cliente_fiscales containing the id; a missing
            // id gives null and the text assignment below throws.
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
            // Each component exposes editTextTexto, and only its Text is read or written here, so
            // the record holds exactly the strings the widgets show.
            componenteDatosClienteRazonSocial.editTextTexto.Text = actDatos.modClienteProveedor.empresa.RazonSocial;
            componenteDatosRegimenFiscal.editTextTexto.Text = actDatos.modClienteProveedor.empresa.RegimenFiscal;
            componenteDatosClienteMetodoPagoFiscal.editTextTexto.Text = actDatos.modClienteProveedor.empresa.MetodoPago;
            componenteDatosClienteCodigoPostal.editTextTexto.Text = actDatos.modClienteProveedor.empresa.CodigoPostal;
            componenteDatosClienteColonia.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Colonia;
            componenteDatosClientePais.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Pais;
            componenteDatosClienteEntidadFederativa.editTextTexto.Text = actDatos.modClienteProveedor.empresa.EntidadFederativa;
            componenteDatosClienteMunicipio.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Municipio;
            componenteDatosClienteLocalidad.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Localidad;
            // Order is fixed and guardarDatos indexes by it: 0 postal code, 1 Colonia, 2 Pais, 3
            // EntidadFederativa, 4 Municipio, 5 Localidad. Values are read back from the EditTexts
            // rather than from the record, so the later comparison is against exactly what the
            // widget returns.
            direccionMostrada = new[] { componenteDatosClienteCodigoPostal.editTextTexto.Text, componenteDatosClienteColonia.editTextTexto.Text, componenteDatosClientePais.editTextTexto.Text, componenteDatosClienteEntidadFederativa.editTextTexto.Text, componenteDatosClienteMunicipio.editTextTexto.Text, componenteDatosClienteLocalidad.editTextTexto.Text };




        }

        /// <summary>
        /// Writes the tax fields back into the record, and the address fields changed on this tab;
        /// the basic tab shows the address too and has already written its own copy.
        /// </summary>
        public void guardarDatos()
        {
            // Tax fields overwrite the record with the current text whether or not the user
            // touched them.
            actDatos.modClienteProveedor.empresa.Rfc = componenteDatosClienteRFC.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.RazonSocial = componenteDatosClienteRazonSocial.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.RegimenFiscal = componenteDatosRegimenFiscal.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.MetodoPago = componenteDatosClienteMetodoPagoFiscal.editTextTexto.Text;
            // String != compares by value. If this tab showed "01000" and the user left it, the
            // record keeps whatever the basic tab stored; typing "02000" here makes this tab's
            // value win. Editing a field back to its shown value counts as unchanged.
            if (componenteDatosClienteCodigoPostal.editTextTexto.Text != direccionMostrada[0]) actDatos.modClienteProveedor.empresa.CodigoPostal = componenteDatosClienteCodigoPostal.editTextTexto.Text;
            if (componenteDatosClienteColonia.editTextTexto.Text != direccionMostrada[1]) actDatos.modClienteProveedor.empresa.Colonia = componenteDatosClienteColonia.editTextTexto.Text;
            if (componenteDatosClientePais.editTextTexto.Text != direccionMostrada[2]) actDatos.modClienteProveedor.empresa.Pais = componenteDatosClientePais.editTextTexto.Text;
            if (componenteDatosClienteEntidadFederativa.editTextTexto.Text != direccionMostrada[3]) actDatos.modClienteProveedor.empresa.EntidadFederativa = componenteDatosClienteEntidadFederativa.editTextTexto.Text;
            if (componenteDatosClienteMunicipio.editTextTexto.Text != direccionMostrada[4]) actDatos.modClienteProveedor.empresa.Municipio = componenteDatosClienteMunicipio.editTextTexto.Text;
            if (componenteDatosClienteLocalidad.editTextTexto.Text != direccionMostrada[5]) actDatos.modClienteProveedor.empresa.Localidad = componenteDatosClienteLocalidad.editTextTexto.Text;
        }
    }
}
