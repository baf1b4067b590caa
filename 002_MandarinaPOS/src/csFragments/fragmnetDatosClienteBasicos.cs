/*
 * Shows and edits a client's basic data, such as code, company name, phone numbers and address
 * parts, inside the actDatosCliente screen. OnCreateView inflates the layout, OnViewCreated finds
 * the input components and loads them from the host's modClienteProveedor.empresa, and
 * guardarDatos writes the text back into that same object. Every value handled is a string, so
 * nothing is parsed or converted in either direction. The host owns the data; guardarDatos depends
 * on OnViewCreated having set the component fields and actDatos first.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Mandarina_POS.csActivitys;
using Mandarina_POS.cs_Componentes;

namespace Mandarina_POS.csFragments
{
    public class fragmnetDatosClienteBasicos : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Each component wraps an editTextTexto whose Text is loaded from and saved to one
        /// property of empresa; the same component type serves the article screens.
        /// </summary>
        private componenteDatosArticulo componenteDatosClienteLocalidad ;
        private componenteDatosArticulo componenteDatosClienteMunicipio;
        private componenteDatosArticulo componenteDatosClienteEntidadFederativa;
        private componenteDatosArticulo componenteDatosClientePais;
        private componenteDatosArticulo componenteDatosClienteCodigoReferencia;
        private componenteDatosArticulo componenteDatosClienteColonia;
        private componenteDatosArticulo componenteDatosClienteCodigoPostal;
        private componenteDatosArticulo componenteDatosClienteNumeroInterior;
        private componenteDatosArticulo componenteDatosClienteCodigo ;
        private componenteDatosArticulo componenteDatosClienteNombreEmpresa;
        private componenteDatosArticulo componenteDatosClienteTelefono;
        private componenteDatosArticulo componenteDatosClienteCelular;
        private componenteDatosArticulo componenteDatosClienteCorreo;
        private componenteDatosArticulo componenteDatosClienteCalle;
        private componenteDatosArticulo componenteDatosClienteNumeroExterior;

        /// <summary>
        /// Host activity, resolved in OnViewCreated; its modClienteProveedor.empresa is the record
        /// this fragment edits.
        /// </summary>
        private actDatosCliente actDatos;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view to the
            // container itself.
            View view = inflater.Inflate(Resource.Layout.layoutDatosClienteBase, container, false);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The as cast gives null under any other activity, and the first modClienteProveedor
            // access would then throw, so the fragment must be hosted by actDatosCliente.
            actDatos = this.Activity as actDatosCliente;

            //// Inicializacion de controles


            componenteDatosClienteCodigo = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteCodigo);
            componenteDatosClienteNombreEmpresa = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteNombreEmpresa);
            componenteDatosClienteTelefono = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteTelefono);
            componenteDatosClienteCelular = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteCelular);
            componenteDatosClienteCalle = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteCalle);
            componenteDatosClienteNumeroExterior = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteNumeroExterior);
            componenteDatosClienteNumeroInterior = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteNumeroInterior);
            componenteDatosClienteCodigoPostal = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteCodigoPostal);
            componenteDatosClienteColonia = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteColonia);
            // The CodigoReferencia component maps to the empresa property Referencia, both here
            // and in guardarDatos.
            componenteDatosClienteCodigoReferencia = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteCodigoReferencia);
            componenteDatosClientePais = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClientePais);
            componenteDatosClienteEntidadFederativa = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteEntidadFederativa);
            componenteDatosClienteMunicipio = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteMunicipio);
            componenteDatosClienteLocalidad = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosClienteLocalidad);

            //// Implementacion de valores
            componenteDatosClienteCodigo.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Codigo;
            componenteDatosClienteNombreEmpresa.editTextTexto.Text = actDatos.modClienteProveedor.empresa.NombreEmpresa;
            componenteDatosClienteTelefono.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Telefono;
            componenteDatosClienteCelular.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Celular;
            componenteDatosClienteCalle.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Calle;
            componenteDatosClienteNumeroExterior.editTextTexto.Text = actDatos.modClienteProveedor.empresa.NumeroExterior;
            componenteDatosClienteNumeroInterior.editTextTexto.Text = actDatos.modClienteProveedor.empresa.NumeroInterior;
            componenteDatosClienteCodigoPostal.editTextTexto.Text = actDatos.modClienteProveedor.empresa.CodigoPostal;
            componenteDatosClienteColonia.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Colonia;
            componenteDatosClienteCodigoReferencia.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Referencia;
            componenteDatosClientePais.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Pais;
            componenteDatosClienteEntidadFederativa.editTextTexto.Text = actDatos.modClienteProveedor.empresa.EntidadFederativa;
            componenteDatosClienteMunicipio.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Municipio;
            componenteDatosClienteLocalidad.editTextTexto.Text = actDatos.modClienteProveedor.empresa.Localidad;

        }

        /// <summary>
        /// Has no return value and no error path; its only effect is on
        /// actDatos.modClienteProveedor.empresa.
        /// </summary>
        public void guardarDatos()
        {
            // Text is saved exactly as typed, untrimmed and unvalidated, so an empty box replaces
            // the stored value with the box's empty text.
            actDatos.modClienteProveedor.empresa.Codigo = componenteDatosClienteCodigo.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.NombreEmpresa = componenteDatosClienteNombreEmpresa.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.Telefono = componenteDatosClienteTelefono.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.Celular = componenteDatosClienteCelular.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.Calle = componenteDatosClienteCalle.editTextTexto.Text;
            // Eight assignments share this line, from NumeroExterior through Municipio, in the
            // same order as the loading step; Localidad follows on the next line.
            actDatos.modClienteProveedor.empresa.NumeroExterior = componenteDatosClienteNumeroExterior.editTextTexto.Text;            actDatos.modClienteProveedor.empresa.NumeroInterior = componenteDatosClienteNumeroInterior.editTextTexto.Text;            actDatos.modClienteProveedor.empresa.CodigoPostal = componenteDatosClienteCodigoPostal.editTextTexto.Text;            actDatos.modClienteProveedor.empresa.Colonia = componenteDatosClienteColonia.editTextTexto.Text;            actDatos.modClienteProveedor.empresa.Referencia = componenteDatosClienteCodigoReferencia.editTextTexto.Text;            actDatos.modClienteProveedor.empresa.Pais = componenteDatosClientePais.editTextTexto.Text;            actDatos.modClienteProveedor.empresa.EntidadFederativa = componenteDatosClienteEntidadFederativa.editTextTexto.Text;            actDatos.modClienteProveedor.empresa.Municipio = componenteDatosClienteMunicipio.editTextTexto.Text;
            actDatos.modClienteProveedor.empresa.Localidad = componenteDatosClienteLocalidad.editTextTexto.Text;
        }
    }
}
