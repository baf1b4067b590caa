/*
 * Edits one document of the type named in the launching intent: its header, item lines, customer
 * or supplier, per-type settings, payment and printing. OnCreate runs inicializarValores, which
 * binds the views, reads the type and id, loads or creates documentoActual and applies the stored
 * settings. Child screens start through StartActivityForResult and answer in OnActivityResult by
 * request code: 1 for the article list, 2 for payment, 3 for line detail and 4 for the party list.
 * After each stored change, actualizarVentana reloads documentoActual and its lines and redraws
 * the totals. Printing renders a report to HTML, which an offscreen WebView hands to the Android
 * print framework.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Android;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.PrintServices;
using Android.Print;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content.Resources;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Tabs;
using Java.Util;
using Mandarina_POS.Adapters;
using Mandarina_POS.cls_Comun;
using Mandarina_POS.Clases;
using Mandarina_POS.cs_Componentes;
using Mandarina_POS.dirLibrerias;
using libSelvenix;
using AlertDialog = Android.App.AlertDialog;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using SearchView = AndroidX.AppCompat.Widget.SearchView;
using PrintJob = Android.Print.PrintJob;
namespace Mandarina_POS.csActivitys
{
    /// <summary>
    /// Registers itself as the row listener of AdpatadorDataReaderDocumentos in
    /// actualizarVistaDocumento, so row events arrive at eventoClick and EventoLogClick with the
    /// line id.
    /// </summary>
    [Activity(Theme = "@style/AppTheme.NoActionBarDocumentos")]
    public class actDocumentos : AndroidX.AppCompat.App.AppCompatActivity, AdpatadorDataReaderDocumentos.OnItemClickListener
    {
        const int RequestLocationId = 0;
        readonly string[] PermissionsLocation =
        {
            Manifest.Permission.AccessFineLocation,
            Manifest.Permission.Bluetooth,
            Manifest.Permission.BluetoothAdmin,
            Manifest.Permission.BluetoothConnect
        };

        /// <summary>
        /// Bound by buscarCliente to the controls of the dialog it has just built.
        /// asignarClienteProveedor writes into these controls, also when the party list answers
        /// with request code 4, so that answer lands in the most recently opened customer dialog.
        /// </summary>
        private Spinner spinnerPrecioPreferente;
        private TextView textViewDatosCliente;
        /// <summary>
        /// The party last read by asignarClienteProveedor, a client or a supplier depending on the
        /// document type. Aceptar in buscarCliente applies it to the document only when its Id
        /// differs from the document's IdEmpresa.
        /// </summary>
        private efClientesProveedores clienteProveedorNuevo;
        private View vistaCobros;
        private PrintService servicioImpresion;
        private Button buttonCobrar;
        private TextView textViewPrecioPreferente, textViewSubTotal;
        private ImageButton imageButtonGuardar, imageButtonEditarCliente;
        private CheckBox checkBoxAcumular;
        private EditText editTextFormatoImpresion;
        private Spinner spinnerCapturaArticulos, spinnerTipoImpresion, spinnerImpuestos;
        /// <summary>
        /// Inflated once in cargarVistas and reused by every settings dialog. The controls
        /// therefore keep their values between openings, and the fields below can point at them
        /// before the dialog is ever shown.
        /// </summary>
        private View vistaConfiguraciones;
        /// <summary>
        /// True while inicializarConfiguraciones pushes stored values into the controls.
        /// guardarConfiguracion returns at once while it is set, so loading the settings never
        /// writes them back.
        /// </summary>
        private bool inicializandoConfiguraciones;
        /// <summary>
        /// Becomes true once the column headers have been added, so later redraws of the list do
        /// not append a second header row.
        /// </summary>
        private bool titulos;
        private RecyclerView recyclerViewDatos;
        /// <summary>
        /// Parsed from the nombreDocumento extra. It picks the configuration keys, the list report,
        /// whether payment goes through the payment screen and whether saving first asks for a
        /// validation.
        /// </summary>
        private enumDocumento tipoDocumento;
        /// <summary>
        /// Empty means a new document. Set from the idDocumento extra or, after recreation, from
        /// the id saved in the bundle.
        /// </summary>
        private string idDocumento, nombreTabla;
        /// <summary>
        /// The document being edited, with the header in documento and the lines in desgloses. An
        /// empty documento.Id marks a document not yet stored. actualizarVentana and the payment
        /// result replace the whole object.
        /// </summary>
        private libSelvenix.modDocumento documentoActual = new libSelvenix.modDocumento();
        private Toolbar toolbar;
        private TableLayout tabla;
        private SearchView busqueda;
        private int posicionId;
        private enumTipoDesglose tipoDesglose;
        /// <summary>
        /// Read from ConfiguracionImprimirDirecto. When true, a document paid on the payment screen
        /// is printed right after it is saved.
        /// </summary>
        private bool impresionDirecta;
        private String nombreImpresora;
        private enumFormatosImpresionDocumentos tipoFormatoImpresion;
        /// <summary>
        /// Escaneo stores a found article as one unit straight away; Captura opens the detail
        /// screen for each article first.
        /// </summary>
        private enumModoCapturaDocumento modoCaptura;
        private bool vistaTarjeta;
        private string formatoImpresion;
        /// <summary>
        /// When true, a new line goes through verificarDesglose instead of a plain insert, both for
        /// scans and for new lines returned by the detail screen.
        /// </summary>
        private bool acumularDesgloses;
        private decimal numeroColumnasDocumento;
        /// <summary>
        /// Document id restored from the saved bundle and used as the fallback when the intent
        /// carries no idDocumento; it stays empty on a first start.
        /// </summary>
        private string iddesdeEstanciaGuardada = "";
        /// <summary>
        /// The id must be read from the bundle before inicializarValores runs, because
        /// cargarVariables uses it as the default for the intent's id.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.actDocumentos);
            if (savedInstanceState != null)
            {
                iddesdeEstanciaGuardada = savedInstanceState.GetString("id");
            }
            inicializarValores();
        }
        /// <summary>
        /// Stores the current document id so that a recreated activity reloads the same document. A
        /// document never stored saves an empty string.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("id", documentoActual.documento.Id);
        }
        /// <summary>
        /// The handler is async void, so the activity does not wait for it. Each block checks its
        /// own request code together with Result.Ok and non-null data, so a cancelled child screen
        /// changes nothing.
        /// </summary>
        protected override async void OnActivityResult(int codigoActividad, [Android.Runtime.GeneratedEnum] Result resultCode, Intent datos)
        {
            base.OnActivityResult(codigoActividad, resultCode, datos);

            // The article list returns the chosen id, which goes through buscarArticulo again.
            // Found this time, it is added by agregarArticulo.
            if (codigoActividad == 1 && resultCode == Result.Ok && datos != null)
            {
                string idArticuloAgregar = datos.GetStringExtra("idArticulo");
                await buscarArticulo(idArticuloAgregar);
            }

            if (codigoActividad == 2 && resultCode == Result.Ok && datos != null)
            {
                string mensajeCambio = datos.GetStringExtra("cambio");
                // The payment screen sends back the whole document as XML. It replaces
                // documentoActual before saving, so whatever payment set on the document is what
                // gets stored.
                documentoActual = clsHelpers.modeloDeUnXml<libSelvenix.modDocumento>(datos.GetStringExtra("documentoModificado"));
                // A change message of "0" means no change is due, so the document is saved at
                // once. Otherwise the save waits until the change dialog is accepted. With
                // ConfiguracionImprimirDirecto the ticket is printed after the save.
                if (mensajeCambio != "0")
                {
                    mostrarCambio(mensajeCambio, async () => { await guardarDocumento(); if (impresionDirecta) await prepararImpresion(); });
                }
                else
                {
                    await guardarDocumento();
                    if (impresionDirecta) await prepararImpresion();
                }
            }
            // Only the line-detail block is wrapped. A failing insert, accumulate or edit is
            // reported through ManejoError rather than escaping this async void method.
            try
            {
                if (codigoActividad == 3 && resultCode == Result.Ok && datos != null)
                {
                    efDesglose desgloseInsertar = clsHelpers.modeloDeUnXml<efDesglose>(datos.GetStringExtra("desglose"));
                    clsDocumentos<efDesglose> bdDocumentos = new clsDocumentos<efDesglose>(App.SessionConexiones, App.SessionModeloSesion);
                    // An empty Id marks a line the detail screen built from a new article. A
                    // non-empty Id is an existing line being edited, which is never accumulated.
                    if (desgloseInsertar.Id == "")
                    {
                        if (acumularDesgloses)
                        {
                            acumularDesglose(desgloseInsertar);
                        }
                        else
                        {
                            bdDocumentos.insertarDesglose(desgloseInsertar, documentoActual);
                        }
                        // Reloading after the store call makes the list and the totals include the
                        // new or merged line.
                        actualizarVentana();
                    }
                    else if (desgloseInsertar.Id != "")
                    {
                        bdDocumentos.editar(desgloseInsertar);
                        actualizarVentana();
                    }
                }
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);

                
            }



            // The party list returns an id. asignarClienteProveedor loads it and fills the open
            // customer dialog, but nothing reaches the document until that dialog's Aceptar is
            // pressed.
            if (codigoActividad == 4 && resultCode == Result.Ok && datos != null)
            {
                string idClienteProveedor = datos.GetStringExtra("idClienteProveedor");
                asignarClienteProveedor(idClienteProveedor, textViewDatosCliente);
            }
        }
        #region"Menu de opciones"


        /// <summary>
        /// The search box in the menu feeds Busqueda_QueryTextSubmit, which looks up the typed text
        /// or scanned code as an article.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menuDocumentos, menu);
            var busquedaMenu = menu.FindItem(Resource.Id.busquedaArticulos);
            busqueda = (SearchView)busquedaMenu.ActionView;
            busqueda.QueryTextSubmit += Busqueda_QueryTextSubmit;
            return base.OnCreateOptionsMenu(menu);
        }
        /// <summary>
        /// Each branch reports its own errors through ManejoError. Home is the toolbar's up arrow,
        /// enabled in cargarVistas.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    try
                    {
                        regresar();
                    }
                    catch (Exception ex)
                    {

                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    break;
                case Resource.Id.ajustes:
                    try
                    {
                        abrirConfiguraciones();
                    }
                    catch (Exception ex)
                    {

                        clsHelpersAndroid.ManejoError(ex, this);
                    }

                    break;
                case Resource.Id.btnMasOpciones:
                    try
                    {
                        abrirMasOpciones();
                    }
                    catch (Exception ex)
                    {

                        clsHelpersAndroid.ManejoError(ex, this);
                    }

                    break;

            }
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// The ids of the validations that apply to this document fill the selection list of a
        /// dialog that cannot be canceled: Aceptar saves with the chosen validation, Cancelar closes.
        /// </summary>
        private void mostrarVentanaValidacion(clsDocumentos<efDocumento> cDatos)
        {
            // Validations are asked for this document only, by passing a one-item id list, and
            // their Ids become the spinner entries. When nothing is selected, the document is
            // saved with its current NombreValidacion.
            var validaciones = new clsDocumentos<efDocumentoRequisicion>(App.SessionConexiones, App.SessionModeloSesion).consultarValidacionesAplicables(new List<string> { documentoActual.documento.Id}, tipoDocumento);
            var listValidaciones = new List<string>();
            foreach (var item in validaciones)
            {
                listValidaciones.Add(item.Id);
            }
            var view = LayoutInflater.From(this).Inflate(Resource.Layout.dialogValidacion, null);

            ImageButton imbBuscarValidacion = view.FindViewById<ImageButton>(Resource.Id.imbBuscarValidacion);
            var textViewValidacion = view.FindViewById<componenteMandarinaSpinner>(Resource.Id.textViewValidacion);
            ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, listValidaciones);
            textViewValidacion.SpinnerComponenteMandarinaSpinner.Adapter = adapter;
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Cambiar Validacion");
            builder.SetView(view);
            builder.SetPositiveButton("Aceptar", (senderAlert, args) =>
            {
                try
                {
                    if (textViewValidacion.SpinnerComponenteMandarinaSpinner.SelectedItem != null)
                    {
                        documentoActual.documento.NombreValidacion = (string)textViewValidacion.SpinnerComponenteMandarinaSpinner.SelectedItem;
                    }
                    cDatos.guardarDocumento(documentoActual);
                }
                catch (Exception ex)
                {
                    clsHelpersAndroid.ManejoError(ex, this);
                }
            });
            builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
            AlertDialog dialog = builder.Create();
            dialog.SetCancelable(false);
            dialog.Show();
        }
        /// <summary>
        /// Asks for confirmation first. On Aceptar, the line is read again by id and document type,
        /// deleted in the name of the session user, and the screen is reloaded so the totals
        /// follow.
        /// </summary>
        private void eliminarDesglose(string idDesglose)
        {
            AlertDialog.Builder alertBuilder = new AlertDialog.Builder(this);
            alertBuilder.SetTitle("¿Eliminar Articulo?");
            alertBuilder.SetPositiveButton("Aceptar", (senderAlert, args) =>
            {
                var desgloseEliminar = new clsDocumentos<efDesglose>(App.SessionConexiones, App.SessionModeloSesion);
                var desglose = desgloseEliminar.consultarDesglose(idDesglose, tipoDocumento);
                desgloseEliminar.eliminar(desglose, App.SessionUsuario);
                actualizarVentana();
            });
            alertBuilder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                alertBuilder.Dispose();
            });
            Dialog dialog = alertBuilder.Create();
            dialog.Show();
        }
        /// <summary>
        /// The list screen and catalog follow the document type: clients for client documents and
        /// suppliers otherwise. desdeListado false and request code 4 make the chosen id come back
        /// to OnActivityResult.
        /// </summary>
        private void abrirListadoClienteProveedor()
        {
            string idReporte = "ListadoBuscarClientes";
            enumCatalogo itemSelected = enumCatalogo.Clientes;
            Intent datosEnvio = new Intent(this, typeof(actListados));

            if (!clsHelpers.esDocumentoCliente(tipoDocumento))
            {
                idReporte = "ListadoBuscarProveedores";
                itemSelected = enumCatalogo.Proveedores;
            }
            datosEnvio.PutExtra("idReporte", idReporte);
            datosEnvio.PutExtra("desdeListado", false);
            datosEnvio.PutExtra("catalogo", itemSelected.ToString());

            StartActivityForResult(datosEnvio, 4);

        }
        /// <summary>
        /// Loads the party from the client or supplier catalog and writes five lines: id, RFC,
        /// company name, tax regime, and the address parts joined by spaces. It then moves the
        /// preferred-price spinner to the index of the price value in the precioPreferente resource
        /// array.
        /// </summary>
        private void asignarClienteProveedor(string idClienteProveedor, TextView textViewDatosCliente, bool cambiarPrecio = true)
        {
            if (clsHelpers.esDocumentoCliente(tipoDocumento.ToString()))
            {
                var bdClientes = new clsCatalogos<efClientes>(App.SessionConexiones, App.SessionModeloSesion);
                clienteProveedorNuevo = bdClientes.consultar(idClienteProveedor);
                textViewDatosCliente.Text =
                clienteProveedorNuevo.Id + System.Environment.NewLine +
                clienteProveedorNuevo.Rfc + System.Environment.NewLine +
                clienteProveedorNuevo.NombreEmpresa + System.Environment.NewLine +
                clienteProveedorNuevo.RegimenFiscal + System.Environment.NewLine +
                clienteProveedorNuevo.Calle + ' ' + clienteProveedorNuevo.NumeroExterior + ' ' + clienteProveedorNuevo.NumeroInterior + ' ' + clienteProveedorNuevo.Colonia + ' ' + clienteProveedorNuevo.Municipio + ' ' + clienteProveedorNuevo.Pais;
            }
            else
            {
                var bdProveedores = new clsCatalogos<efProveedores>(App.SessionConexiones, App.SessionModeloSesion);
                clienteProveedorNuevo = bdProveedores.consultar(idClienteProveedor);
                textViewDatosCliente.Text =
                clienteProveedorNuevo.Id + System.Environment.NewLine +
                clienteProveedorNuevo.Rfc + System.Environment.NewLine +
                clienteProveedorNuevo.NombreEmpresa + System.Environment.NewLine +
                clienteProveedorNuevo.RegimenFiscal + System.Environment.NewLine +
                clienteProveedorNuevo.Calle + ' ' + clienteProveedorNuevo.NumeroExterior + ' ' + clienteProveedorNuevo.NumeroInterior + ' ' + clienteProveedorNuevo.Colonia + ' ' + clienteProveedorNuevo.Municipio + ' ' + clienteProveedorNuevo.Pais;
            }


            // IndexOf works on values, not positions: if the array held 1, 2, 3 and the price were
            // 2, the spinner would go to position 1, and a value missing from the array gives -1.
            // With cambiarPrecio false the document's own price is shown instead, which is how
            // buscarCliente opens the dialog.
            int[] preferentes = this.Resources.GetIntArray(Resource.Array.precioPreferente);
            int selection = Array.IndexOf(preferentes, clienteProveedorNuevo.PrecioPreferente);
            if (!cambiarPrecio)
            {
                selection = Array.IndexOf(preferentes, documentoActual.documento.PrecioPreferente);
            }

            spinnerPrecioPreferente.SetSelection(selection);

        }
        /// <summary>
        /// Reads one stored line by id and document type, because the detail screen needs the full
        /// line and not the row shown in the list.
        /// </summary>
        private efDesglose obtenerDesglose(string idDesglose)
        {
            var cDatos = new clsDocumentos<efDesglose>(App.SessionConexiones, App.SessionModeloSesion);
            return cDatos.consultarDesglose(idDesglose, tipoDocumento);
        }
        /// <summary>
        /// Hands the line to verificarDesglose together with the current document; the merging
        /// itself happens there and not in this activity.
        /// </summary>
        private void acumularDesglose(efDesglose desgloseInsertar)
        {
            var cDatos = new clsDocumentos<efDesglose>(App.SessionConexiones, App.SessionModeloSesion);

            cDatos.verificarDesglose(desgloseInsertar, documentoActual);
        }

        /// <summary>
        /// Every call refreshes all five settings fields from the controls, but only the setting
        /// named by nombreConfiguracion is written to the store. Per-type settings append the
        /// document type to the key, so ModoCaptura for a type named Factura is stored as
        /// ModoCapturaFactura.
        /// </summary>
        private void guardarConfiguracion(string nombreConfiguracion)
        {
            if (inicializandoConfiguraciones)
                return;

            modoCaptura = (enumModoCapturaDocumento)clsHelpers.convertir<enumModoCapturaDocumento>(spinnerCapturaArticulos.SelectedItem);
            acumularDesgloses = checkBoxAcumular.Checked;
            formatoImpresion = editTextFormatoImpresion.Text;
            tipoFormatoImpresion = (enumFormatosImpresionDocumentos)clsHelpers.convertir<enumFormatosImpresionDocumentos>(spinnerTipoImpresion.SelectedItem);

            tipoDesglose = (enumTipoDesglose)clsHelpers.convertir<enumTipoDesglose>(spinnerImpuestos.SelectedItem);

            var bdConfiguraciones = new clsCatalogos<efConfiguraciones>(App.SessionConexiones, App.SessionModeloSesion);
            if (nombreConfiguracion == "ModoCaptura")
            {
                bdConfiguraciones.editarConfiguracion(nombreConfiguracion + (tipoDocumento).ToString(), modoCaptura, true);
            }

            if (nombreConfiguracion == "ConfiguracionAcumular")
            {
                bdConfiguraciones.editarConfiguracion(nombreConfiguracion, acumularDesgloses, true);
            }

            if (nombreConfiguracion == "FormatoImpresion")
            {
                bdConfiguraciones.editarConfiguracion(nombreConfiguracion + (tipoDocumento).ToString(), formatoImpresion, true);


            }

            if (nombreConfiguracion == "tipoFormatoImpresion")
            {
                bdConfiguraciones.editarConfiguracion(nombreConfiguracion + (tipoDocumento).ToString(), tipoFormatoImpresion, true);
            }


            if (nombreConfiguracion == "DesglosarPrecio")
            {

                // DesglosarPrecio is a single key for all types and is written with the last
                // argument false, unlike the other settings. Only a document not yet stored takes
                // the new mode; a stored one keeps the mode it already has.
                bdConfiguraciones.editarConfiguracion(nombreConfiguracion, tipoDesglose, false);
                if (documentoActual.documento.Id == "")
                {
                    documentoActual.documento.DesglosarPrecio = tipoDesglose.ToString();
                }
            }

        }
        /// <summary>
        /// The line travels as XML under desglose, along with the type name. Request code 3 brings
        /// the edited or new line back to OnActivityResult.
        /// </summary>
        private void abrirDesglose(efDesglose desglose)
        {

            Intent actDetalle = new Intent(this, typeof(actDetalle));
            string desgloseArticulo = clsHelpers.xmlDeUnModelo(desglose);
            actDetalle.PutExtra("desglose", desgloseArticulo);
            actDetalle.PutExtra("nombreDocumento", tipoDocumento.ToString());
            StartActivityForResult(actDetalle, 3);
        }
        /// <summary>
        /// Each option closes the options dialog first and then runs its action. Errors from
        /// printing or saving are shown through ManejoError.
        /// </summary>
        private void abrirMasOpciones()
        {
            var view = LayoutInflater.From(this).Inflate(Resource.Layout.dialogOpcionesDocumento, null);
            LinearLayout llayoutGenerarFactura = view.FindViewById<LinearLayout>(Resource.Id.llayoutGenerarFactura);
            LinearLayout llayoutImprimir = view.FindViewById<LinearLayout>(Resource.Id.llayoutImprimir);
            LinearLayout llayoutGuardar = view.FindViewById<LinearLayout>(Resource.Id.llayoutGuardar);
            LinearLayout llayoutTutorial = view.FindViewById<LinearLayout>(Resource.Id.llayoutTutorial);

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(view);
            var dialog = builder.Create();
            dialog.Show();
            llayoutImprimir.Click += async (sender, e) =>
            {
                try
                {
                    dialog.Dismiss();
                    await prepararImpresion();
                }
                catch (Exception ex)
                {
                    clsHelpersAndroid.ManejoError(ex, this);
                }
            };
            llayoutGuardar.Click += async (sender, e) =>
            {
                try
                {
                    dialog.Dismiss();
                    await guardarDocumento();
                }
                catch (Exception ex)
                {
                    clsHelpersAndroid.ManejoError(ex, this);
                }
            };
            llayoutTutorial.Click += (sender, e) =>
            {
                dialog.Dismiss();
                mostrarTutorialImpresion();
            };
        }
        /// <summary>
        /// Opens a fixed link with ACTION_VIEW, so Android picks the app that shows it.
        /// </summary>
        private void mostrarTutorialImpresion()
        {
            string url = "https://descargas.example/ServicioImpresion.apk";
            Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
            StartActivity(intent);
        }
        /// <summary>
        /// Shows the change owed and runs callback only from the dialog's own button. If the dialog
        /// is closed any other way, the callback is skipped, so in OnActivityResult the document is
        /// then neither saved nor printed.
        /// </summary>
        private void mostrarCambio(string cambio, Action callback)
        {
            var view = LayoutInflater.From(this).Inflate(Resource.Layout.dialogCambio, null);
            var txtViewCambio = view.FindViewById<TextView>(Resource.Id.textViewMensajeCambio);
            var btnAceptarCambio = view.FindViewById<Button>(Resource.Id.buttonAceptarCambio);
            txtViewCambio.Text = cambio;
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(view);
            AlertDialog dialog = builder.Create();
            dialog.Show();
            btnAceptarCambio.Click += (sender, e) =>
            {
                dialog.Dismiss();
                callback?.Invoke();
            };
        }
        /// <summary>
        /// Returns without doing anything while the document has no Id.
        /// </summary>
        private async Task cobrarDocumento()
        {
            if (documentoActual.documento.Id == "")
            {
                return;
            }
            // The single | evaluates every comparison, with the same result as ||. These types are
            // paid on the payment screen; all other types are only saved.
            if (tipoDocumento == enumDocumento.Apartado| tipoDocumento == enumDocumento.PedidoPuntoVenta | tipoDocumento == enumDocumento.PuntoVenta|tipoDocumento == enumDocumento.Factura | tipoDocumento ==  enumDocumento.FacturaPuntoVenta)
            {
                // Payment needs an open cash box. The exception message asks the user to open one
                // from the side menu, and ButtonCobrar_Click shows it through ManejoError.
                if (!clsHelpersAndroid.verificarCajaActiva())
                {
                    throw new Exception("Selecciona 'Abrir Caja' en Menu Lateral");
                }

                // The session's cash box is stamped on the document before it is serialized, so
                // the payment screen and the later save both carry it.
                documentoActual.documento.IdCorteCaja = App.SessionIdCaja;

                string documentoAvisarCambio = clsHelpers.xmlDeUnModelo(documentoActual);


                Intent actCobros = new Intent(this, typeof(actCobros));
                actCobros.PutExtra("Modelo", documentoAvisarCambio);
                StartActivityForResult(actCobros, 2);

            }
            else
            {
                await guardarDocumento();
            }
        }
        /// <summary>
        /// Maps the document type to the list report shown when going back; types without a report
        /// give an empty string.
        /// </summary>
        private string obtenerReporte()
        {
            if (tipoDocumento == enumDocumento.PuntoVenta)
            {
                return "ListadoVentas";
            }
            if (tipoDocumento == enumDocumento.Entradas)
            {
                return "ListadoEntradas";
            }
            if (tipoDocumento == enumDocumento.Salidas)
            {
                return "ListadoSalidas";
            }
            if (tipoDocumento == enumDocumento.Inventarios)
            {
                return "ListadoInventarios";
            }
            return "";
        }
        /// <summary>
        /// Starts the list screen with the report id and the type name; this activity is not
        /// finished here.
        /// </summary>
        private void regresar()
        {
            string listado = obtenerReporte();
            Intent actListados = new Intent(this, typeof(actListados));
            actListados.PutExtra("idReporte", listado);
            actListados.PutExtra("documento", tipoDocumento.ToString());
            StartActivity(actListados);
        }
        /// <summary>
        /// This method is async void, so callers keep going before the reload ends. A stored
        /// document is read again, with its lines as a DbDataReader, and redrawn; an unstored one
        /// only has its list cleared. The labels are written after the await, so they show the
        /// reloaded totals.
        /// </summary>
        private async void actualizarVentana()
        {
            clsDocumentos<efDocumento> bdDocumentos = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);
            if (documentoActual.documento.Id != "")
            {

                documentoActual =  bdDocumentos.consultar(documentoActual.documento.Id, tipoDocumento, false);

                var datos = await bdDocumentos.obtenerDesglose(documentoActual.documento.Id, tipoDocumento.ToString(), App.SessionConexiones);
                actualizarVistaDocumento(datos);
            }
            else
            {
                ((AdpatadorDataReaderDocumentos)recyclerViewDatos.GetAdapter()).limpiarDatos();
            }
            // The title joins the type name and the id with no separator: type PuntoVenta with id
            // 12 gives PuntoVenta12, and an unstored document shows the type name alone.
            buttonCobrar.Text = documentoActual.documento.Total.ToString();
            textViewPrecioPreferente.Text = documentoActual.documento.PrecioPreferente.ToString();
            textViewSubTotal.Text = documentoActual.documento.SubTotal.ToString();
            SupportActionBar.Title = tipoDocumento.ToString() + documentoActual.documento.Id;
        }
        /// <summary>
        /// Renders the HTML in a WebView that is never added to the layout. CustomWebViewClient
        /// starts printing once the page has loaded and completes tcs when the job ends, which is
        /// what this method awaits.
        /// </summary>
        private async Task imprimir(string impresionHtml, enumFormatosImpresionDocumentos tipoFormato)
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            WebView webView = new WebView(this)
            {
                Settings = { JavaScriptEnabled = true, UseWideViewPort = true, TextZoom = 100 }
            };

            webView.SetWebViewClient(new CustomWebViewClient(tcs, this, tipoFormato));
            // The base URL is null and the encoding is UTF-8, so the HTML has no base address to
            // resolve relative links against.
            webView.LoadDataWithBaseURL(null, impresionHtml, "text/html", "UTF-8", null);

            await tcs.Task; // Espera a que se complete la impresión
        }
        /// <summary>
        /// Holds the task source to complete, a context for the print service and dialogs, and the
        /// format whose name labels the print job.
        /// </summary>
        public class CustomWebViewClient : WebViewClient
        {
            private AlertDialog dialogCarga;
            private readonly TaskCompletionSource<bool> tcs;
            private readonly Context context;
            private readonly enumFormatosImpresionDocumentos tipoFormato;
            public CustomWebViewClient(TaskCompletionSource<bool> tcs, Context context, enumFormatosImpresionDocumentos tipoFormato)
            {
                this.tcs = tcs;
                this.context = context;
                this.tipoFormato = tipoFormato;
            }

            /// <summary>
            /// Printing starts only after the page has finished loading, so the adapter prints the
            /// full HTML. The job uses default print attributes and is named after the format.
            /// </summary>
            public override void OnPageFinished(WebView view, string url)
            {
                var printManager = (PrintManager)context.GetSystemService(Context.PrintService);
                var printAdapter = view.CreatePrintDocumentAdapter(tipoFormato.ToString());
                var printJob = printManager.Print(tipoFormato.ToString(), printAdapter, new PrintAttributes.Builder().Build());
                MonitorPrintJob(printJob);
            }

            /// <summary>
            /// Shows a non-cancelable wait dialog, then polls the job state every 500 ms on a pool
            /// thread until it is Completed, Failed or Canceled. tcs is set to true in each of
            /// these three end states.
            /// </summary>
            private void MonitorPrintJob(PrintJob printJob)
            {
                var view = LayoutInflater.From(context).Inflate(Resource.Layout.dialogCajaEspera, null);
                AlertDialog.Builder builder = new AlertDialog.Builder(context);
                builder.SetView(view);
                dialogCarga = builder.Create();
                dialogCarga.SetCancelable(false);
                dialogCarga.Show();
                Task.Run(async () =>
                {
                    do
                    {
                        await Task.Delay(500); // Intervalo de monitoreo
                    } while (printJob.Info.State != PrintJobState.Completed &&
                             printJob.Info.State != PrintJobState.Failed &&
                             printJob.Info.State != PrintJobState.Canceled);

                    tcs.SetResult(true); // Marca la impresión como completada
                    dialogCarga.Dismiss();
                });
            }
        }
        /// <summary>
        /// Does nothing while the document has no line list. The report is looked up by the
        /// configured format name, the conditions tie it to this document's id and type, and the
        /// HTML follows tipoFormatoImpresion. Errors are shown here and not rethrown, so callers
        /// continue as if printing had ended.
        /// </summary>
        private async Task prepararImpresion()
        {
            if (documentoActual.desgloses == null)
            {
                return;
            }
            var bdDocumento = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion); ;
            var bdReportes = new clsReportes<efReportes>(App.SessionConexiones, App.SessionModeloSesion);
            try
            {
                var formato = bdReportes.consultarReportePorUsuario(formatoImpresion);


                var condiciones = bdReportes.configurarCondiciones(documentoActual.documento.Id, formato.Id, tipoDocumento.ToString(), "");
                string impresionHtml = bdReportes.formatoImpresionHtml(formato, condiciones, tipoFormatoImpresion);

                await imprimir(impresionHtml, tipoFormatoImpresion);
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        /// <summary>
        /// Returns while desgloses is null. For Inventarios, the returned task completes as soon as
        /// the validation dialog is shown, before the user saves, so code awaiting it cannot rely
        /// on the document being stored yet.
        /// </summary>
        private async Task guardarDocumento(bool vistaPrevia = false)
        {
            if (documentoActual.desgloses == null)
            {
                return;
            }

            var cDatos = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);


            // For inventory documents, the validation dialog is shown and saves on Aceptar; any
            // other document is closed now (Estatus 1, its lines too).
            if (tipoDocumento == enumDocumento.Inventarios)
            {
                mostrarVentanaValidacion(cDatos);

            }
            else
            {
                cDatos.guardarDocumento(documentoActual);
            }



        }
        /// <summary>
        /// Linear search by Equals: with an array holding Captura and Escaneo and valor Escaneo, it
        /// returns 1. A missing value returns -1.
        /// </summary>
        public static int encontrarPosicionEnum<T>(T valor, T[] enumArray) where T : Enum
        {
            // Buscar la posición del valor en el array
            for (int i = 0; i < enumArray.Length; i++)
            {
                if (enumArray[i].Equals(valor))
                {
                    // Si el valor es encontrado, devolver la posición (índice)
                    return i;
                }
            }

            // Si no se encuentra, retornar -1
            return -1;
        }
        /// <summary>
        /// A view can have only one parent, so the shared settings view is detached from the
        /// previous dialog before a new one takes it.
        /// </summary>
        private void abrirConfiguraciones()
        {
            if (vistaConfiguraciones.Parent != null)
            {
                ((ViewGroup)vistaConfiguraciones.Parent).RemoveView(vistaConfiguraciones);
            }

            spinnerCapturaArticulos = vistaConfiguraciones.FindViewById<Spinner>(Resource.Id.spinnerCapturaArticulo);
            // Each open removes the handler before adding it again, so one change runs
            // guardarConfiguracion once.
            spinnerCapturaArticulos.ItemSelected -= SpinnerModoCaptura_ItemSelected;
            spinnerCapturaArticulos.ItemSelected += SpinnerModoCaptura_ItemSelected;

            checkBoxAcumular = vistaConfiguraciones.FindViewById<CheckBox>(Resource.Id.checkBoxAcumular);
            checkBoxAcumular.CheckedChange -= CheckBoxAcumular_CheckedChange;
            checkBoxAcumular.CheckedChange += CheckBoxAcumular_CheckedChange;

            editTextFormatoImpresion = vistaConfiguraciones.FindViewById<EditText>(Resource.Id.editTextFormatoImpresion);
            editTextFormatoImpresion.TextChanged -= EditTextFormatoImpresion_TextChanged;
            editTextFormatoImpresion.TextChanged += EditTextFormatoImpresion_TextChanged;

            var imgbtnSeleccionImpresora = vistaConfiguraciones.FindViewById<ImageButton>(Resource.Id.imgbtnSeleccionImpresora);
            imgbtnSeleccionImpresora.Click -= ImgbtnSeleccionImpresora_Click;
            imgbtnSeleccionImpresora.Click += ImgbtnSeleccionImpresora_Click;
            spinnerTipoImpresion = vistaConfiguraciones.FindViewById<Spinner>(Resource.Id.spinnerTipoImpresion);
            spinnerTipoImpresion.ItemSelected -= SpinnerTipoImpresion_ItemSelected;
            spinnerTipoImpresion.ItemSelected += SpinnerTipoImpresion_ItemSelected;

            spinnerImpuestos = vistaConfiguraciones.FindViewById<Spinner>(Resource.Id.spinnerImpuestos);
            spinnerImpuestos.ItemSelected -= SpinnerImpuestos_ItemSelected;
            spinnerImpuestos.ItemSelected += SpinnerImpuestos_ItemSelected;
            // Show builds a new dialog on each opening. The controls are the same instances each
            // time, so their current values remain.
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(vistaConfiguraciones);

            builder.Show();
        }
        /// <summary>
        /// Column headers come from the reader's field names, each TextView with weight 1 so that
        /// all columns share the row width equally. A new layout manager and adapter are set on
        /// every call, replacing the previous rows.
        /// </summary>
        private void actualizarVistaDocumento(System.Data.Common.DbDataReader datos)
        {

            var llayoutTitulos = FindViewById<LinearLayout>(Resource.Id.llayoutTitulos);
            if (datos.HasRows && !titulos)
            {
                titulos = true;
                for (int i = 0; i < datos.FieldCount; i++)
                {
                    string columnValue = datos.GetName(i);
                    var textView = new TextView(this);
                    textView.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1) { LeftMargin = 8, RightMargin = 8 };
                    textView.Gravity = GravityFlags.CenterVertical;
                    textView.TextAlignment = TextAlignment.Center;
                    textView.Text = columnValue;
                    textView.SetTextColor(Android.Graphics.Color.Black);
                    llayoutTitulos.AddView(textView);
                }
            }

            LinearLayoutManager layoutManager = new LinearLayoutManager(this);
            recyclerViewDatos.SetLayoutManager(layoutManager);



            // The adapter receives the open reader, and the activity registers as its listener so
            // that taps reach eventoClick and EventoLogClick.
            var adapter = new AdpatadorDataReaderDocumentos(datos, false);
            adapter.SetOnItemClickListener(this);
            recyclerViewDatos.SetAdapter(adapter);


        }
        /// <summary>
        /// articuloSeleccionado turns the article into a line for this document. In Captura mode
        /// the detail screen decides the quantity, and the line returns with code 3. In Escaneo
        /// mode the line is stored at once with quantity 1 and the screen is reloaded. Any other
        /// mode does nothing.
        /// </summary>
        private async void agregarArticulo(efArticulos articulo)
        {
            var cDatos = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);

            efDesglose desglose = cDatos.articuloSeleccionado(articulo, documentoActual.documento);
            if (modoCaptura == enumModoCapturaDocumento.Captura)
            {

                abrirDesglose(desglose);
            }
            if (modoCaptura == enumModoCapturaDocumento.Escaneo)
            {
                desglose.CantidadCapturada = 1;
                if (acumularDesgloses)
                {
                    acumularDesglose(desglose);
                }
                else
                {

                    // The insert runs on a pool thread and is awaited, so actualizarVentana reads
                    // the store only after the line is in it.
                    await Task.Run(() =>
                    {
                        cDatos.insertarDesglose(desglose, documentoActual);
                    });

                }


                actualizarVentana();
            }
        }
        /// <summary>
        /// Empty text or no match opens the article list with the text as its query, and the chosen
        /// article comes back with code 1 and enters here again. A numeric text with no match is
        /// taken as an unknown barcode and throws instead, so a failed scan never opens the list.
        /// </summary>
        private async Task buscarArticulo(string busqueda)
        {
            efArticulos articuloSeleccionado = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion).buscarArticulo(busqueda);
            if (articuloSeleccionado == null && clsHelpers.IsNumeric(busqueda))
            {
                throw new Exception("No se encontro este codigo de barras");
            }
            if (articuloSeleccionado == null || busqueda == "")
            {
                int requestCode = 1;
                Intent actListados = new Intent(this, typeof(actListados));
                actListados.PutExtra("idReporte", "ListadoArticulos");
                actListados.PutExtra("catalogo", enumCatalogo.Articulos.ToString());
                actListados.PutExtra("busqueda", busqueda);
                actListados.PutExtra("desdeListado", false);
                StartActivityForResult(actListados, requestCode);
            }
            else
            {
                // agregarArticulo is async void, so this task ends before the line is stored.
                agregarArticulo(articuloSeleccionado);


            }
        }
        /// <summary>
        /// Reads every setting with its default, using per-type keys that carry the type name, and
        /// pushes the values into the controls under inicializandoConfiguraciones so that no
        /// control event writes them back. Needs the controls from cargarVistas and the document
        /// from inicializarValores.
        /// </summary>
        private void inicializarConfiguraciones()
        {

            inicializandoConfiguraciones = true;

            var bdConfiguraciones = new clsCatalogos<efConfiguraciones>(App.SessionConexiones, App.SessionModeloSesion);
            vistaTarjeta = bdConfiguraciones.consultarConfiguracion("vistaTarjeta", false, true);
            // The default format name is Impresion plus the type name, for example
            // ImpresionEntradas for Entradas.
            formatoImpresion = bdConfiguraciones.consultarConfiguracion("FormatoImpresion" + (tipoDocumento).ToString(), "Impresion" + tipoDocumento.ToString(), true);
            modoCaptura = bdConfiguraciones.consultarConfiguracion<enumModoCapturaDocumento>("ModoCaptura" + (tipoDocumento).ToString(), enumModoCapturaDocumento.Escaneo, true);
            tipoFormatoImpresion = bdConfiguraciones.consultarConfiguracion<enumFormatosImpresionDocumentos>("tipoFormatoImpresion" + (tipoDocumento).ToString(), enumFormatosImpresionDocumentos.Efectivo, true);
            impresionDirecta = bdConfiguraciones.consultarConfiguracion("ConfiguracionImprimirDirecto", true, true);
            tipoDesglose = bdConfiguraciones.consultarConfiguracion<enumTipoDesglose>("DesglosarPrecio", enumTipoDesglose.Detal, false);
            acumularDesgloses = bdConfiguraciones.consultarConfiguracion("ConfiguracionAcumular", false, true);




            // Positions come from clsHelpers.listadoEnum, while the adapters were filled from
            // Enum.GetValues in cargarVistas. Both must list the values in the same order for the
            // right item to be selected.
            spinnerCapturaArticulos.SetSelection(encontrarPosicionEnum(modoCaptura, (enumModoCapturaDocumento[])clsHelpers.listadoEnum<enumModoCapturaDocumento>()));
            editTextFormatoImpresion.Text = formatoImpresion;
            spinnerTipoImpresion.SetSelection(encontrarPosicionEnum(tipoFormatoImpresion, (enumFormatosImpresionDocumentos[])clsHelpers.listadoEnum<enumFormatosImpresionDocumentos>()));
            checkBoxAcumular.Checked = acumularDesgloses;
            // A stored document shows its own DesglosarPrecio; if that text does not parse,
            // TryParse leaves the default enum value. A new document takes the global setting and
            // records it on itself.
            if (documentoActual.documento.Id != "")
            {
                Enum.TryParse(documentoActual.documento.DesglosarPrecio, out enumTipoDesglose desgloseDocumento);
                spinnerImpuestos.SetSelection(encontrarPosicionEnum(desgloseDocumento, (enumTipoDesglose[])clsHelpers.listadoEnum<enumTipoDesglose>()));
            }
            else
            {
                spinnerImpuestos.SetSelection(encontrarPosicionEnum(tipoDesglose, (enumTipoDesglose[])clsHelpers.listadoEnum<enumTipoDesglose>()));
                documentoActual.documento.DesglosarPrecio = tipoDesglose.ToString();
            }
            inicializandoConfiguraciones = false;
        }
        /// <summary>
        /// Builds the customer dialog and rebinds textViewDatosCliente and spinnerPrecioPreferente
        /// to its controls, which later code 4 results write into. The dialog opens with the
        /// document's current party and price. Changes reach the document only through Aceptar, and
        /// are written with editar only when the document is already stored.
        /// </summary>
        private void buscarCliente()
        {
            var view = LayoutInflater.From(this).Inflate(Resource.Layout.dialogBuscarCliente, null);
            Toolbar toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbarBuscarCliente);
            toolbar.Title = "Editar Cliente";
            Drawable backDrawable = Resources.GetDrawable(Resource.Drawable.ic_arrow_back_black_24dp, Theme);
            toolbar.NavigationIcon = backDrawable;
            ImageButton imbBuscarCliente = view.FindViewById<ImageButton>(Resource.Id.imageButtonBuscarCliente);
            AndroidX.AppCompat.Widget.AppCompatButton btnAceptar = view.FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.btnAceptarDialogCliente);
            textViewDatosCliente = view.FindViewById<TextView>(Resource.Id.textViewDatosCliente);
            spinnerPrecioPreferente = view.FindViewById<Spinner>(Resource.Id.spinnerPrecioPreferente);
            EditText editTextObservaciones = view.FindViewById<EditText>(Resource.Id.editTextObservaciones);

            int[] preferentes = this.Resources.GetIntArray(Resource.Array.precioPreferente);
            ArrayAdapter<int> adapterPreferente = new ArrayAdapter<int>(this, Android.Resource.Layout.SimpleSpinnerItem, preferentes);
            adapterPreferente.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerPrecioPreferente.Adapter = adapterPreferente;
            asignarClienteProveedor(documentoActual.documento.IdEmpresa, textViewDatosCliente, false);

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(view);
            var dialog = builder.Create();
            dialog.SetCancelable(false);
            dialog.Show();

            btnAceptar.Click += (sender, e) =>
            {
                try
                {
                    var cDatos = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);

                    // clienteSeleccionado runs only when another party was picked, so accepting
                    // again with the same party does not reapply that party's data.
                    if (clienteProveedorNuevo.Id != (documentoActual.documento.IdEmpresa))
                    {
                        cDatos.clienteSeleccionado(clienteProveedorNuevo, documentoActual.documento);
                    }
                    // The price is taken from the spinner and the notes from the text box every
                    // time Aceptar is pressed, even when the party stays the same.
                    documentoActual.documento.PrecioPreferente = (int)spinnerPrecioPreferente.SelectedItem;
                    textViewPrecioPreferente.Text = (string)spinnerPrecioPreferente.SelectedItem;
                    documentoActual.documento.Observaciones = editTextObservaciones.Text;
                    // A saved document is read again after each line change, so the party, price
                    // and notes are stored now.
                    if (documentoActual.documento.Id != "")
                    {
                        cDatos.editar(documentoActual.documento);
                    }
                    dialog.Dismiss();
                }
                catch (Exception ex)
                {
                    clsHelpersAndroid.ManejoError(ex, this);
                    dialog.Dismiss();
                }
            };
            imbBuscarCliente.Click += (sender, e) =>
            {
                try
                {
                    abrirListadoClienteProveedor();
                }
                catch (Exception ex)
                {
                    clsHelpersAndroid.ManejoError(ex, this);
                }
            };

            toolbar.NavigationClick += (sender, e) =>
            {
                try
                {
                    dialog.Dismiss();
                }
                catch (Exception ex)
                {
                    clsHelpersAndroid.ManejoError(ex, this);
                }
            };
        }
        /// <summary>
        /// SupportActionBar must already exist here, so cargarVistas runs first. The type name is
        /// converted to enumDocumento, and the id falls back to the saved-bundle id, which is empty
        /// for a new document.
        /// </summary>
        private void cargarVariables()
        {
            string nombreDocumento = this.Intent.Extras.GetString("nombreDocumento");
            tipoDocumento = (enumDocumento)clsHelpers.convertir<enumDocumento>(nombreDocumento);
            idDocumento = this.Intent.Extras.GetString("idDocumento", iddesdeEstanciaGuardada);
            SupportActionBar.Title = tipoDocumento.ToString() + idDocumento;
        }
        /// <summary>
        /// Binds the main views, inflates the settings view once and fills its spinners with every
        /// value of each enum. It then installs the toolbar as the action bar, with the up arrow
        /// handled as Home.
        /// </summary>
        private void cargarVistas()
        {
            imageButtonEditarCliente = FindViewById<ImageButton>(Resource.Id.imageButtonEditarCliente);
            imageButtonEditarCliente.Click += ImageButtonEditarCliente_Click;
            buttonCobrar = FindViewById<Button>(Resource.Id.buttonCobrar);
            buttonCobrar.Click += ButtonCobrar_Click;
            textViewSubTotal = FindViewById<TextView>(Resource.Id.textViewSubTotal);
            textViewPrecioPreferente = FindViewById<TextView>(Resource.Id.textViewPrecioPreferente);


            var inflater = LayoutInflater.From(this);
            vistaConfiguraciones = inflater.Inflate(Resource.Layout.viewConfiguracionesDocumentos, null);
            spinnerCapturaArticulos = vistaConfiguraciones.FindViewById<Spinner>(Resource.Id.spinnerCapturaArticulo);
            Enum[] enumCapturaArticulo = Enum.GetValues(typeof(enumModoCapturaDocumento)).Cast<Enum>().ToArray();
            var adapterCaptura = new adaptadorEnums(this, enumCapturaArticulo);
            spinnerCapturaArticulos.Adapter = adapterCaptura;
            editTextFormatoImpresion = vistaConfiguraciones.FindViewById<EditText>(Resource.Id.editTextFormatoImpresion);
            checkBoxAcumular = vistaConfiguraciones.FindViewById<CheckBox>(Resource.Id.checkBoxAcumular);

            spinnerTipoImpresion = vistaConfiguraciones.FindViewById<Spinner>(Resource.Id.spinnerTipoImpresion);
            Enum[] enumTipoImpresion = Enum.GetValues(typeof(enumFormatosImpresionDocumentos)).Cast<Enum>().ToArray();
            var adapterImpresion = new adaptadorEnums(this, enumTipoImpresion);
            spinnerTipoImpresion.Adapter = adapterImpresion;


            spinnerImpuestos = vistaConfiguraciones.FindViewById<Spinner>(Resource.Id.spinnerImpuestos);
            Enum[] enumImpuestos = Enum.GetValues(typeof(enumTipoDesglose)).Cast<Enum>().ToArray();
            var adapterImpuestos = new adaptadorEnums(this, enumImpuestos);
            spinnerImpuestos.Adapter = adapterImpuestos;

            recyclerViewDatos = FindViewById<RecyclerView>(Resource.Id.recyclerViewDatos);
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
        }
        /// <summary>
        /// Order matters here: views, then type and id, then the document, then settings, because
        /// inicializarConfiguraciones reads the document's Id and DesglosarPrecio and writes into
        /// the spinners. A new document is created by inicializarDocumento; a stored one is loaded
        /// and drawn.
        /// </summary>
        private void inicializarValores()
        {
            cargarVistas();
            cargarVariables();

            clsDocumentos<efDocumento> bdVentas = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);
            if (idDocumento == "")
            {
                documentoActual = bdVentas.inicializarDocumento(tipoDocumento);
            }
            if (idDocumento != "")
            {
                documentoActual = bdVentas.consultar(idDocumento, tipoDocumento, false);
                actualizarVentana();


            }
            inicializarConfiguraciones();
        }
        private efArticulos BuscarArticulo(string articuloBuscado)
        {
            efArticulos articuloSeleccionado = new efArticulos();
            var cDatos = new clsDocumentos<efArticulos>(clsSesion.conexion, clsSesion.Sessionactual);
            try
            {
                articuloSeleccionado = cDatos.buscarArticulo(articuloBuscado);
            }
            catch (Exception ex)
            {
                return null;
            }
            return articuloSeleccionado;
        }
        /// <summary>
        /// Lists paired Bluetooth devices by name and stores the picked one in App.impresoraSesion.
        /// The tapped index matches pairedDevices because the names keep the same order. With no
        /// adapter, or with Bluetooth off, it returns without telling the user.
        /// </summary>
        private async void obtenerImpresoras() {
            var adapter = BluetoothAdapter.DefaultAdapter;
            if (adapter == null || !adapter.IsEnabled)
               
                return;

            var pairedDevices = adapter.BondedDevices.ToList();        
            var deviceNames = pairedDevices.Select(d => d.Name).ToList();

            var alertDialogoMostrarBluetooth = new AlertDialog.Builder(this);

            alertDialogoMostrarBluetooth.SetTitle("Selecciona un dispositivo Bluetooth");
            alertDialogoMostrarBluetooth.SetItems(deviceNames.ToArray(), (sender, args) =>
            {
                int selectedIndex = args.Which;
                App.impresoraSesion = pairedDevices[selectedIndex];
            });
            alertDialogoMostrarBluetooth.SetNegativeButton("Cancelar", (sender, args) =>
            {
                return;
            });

            Dialog dialog = alertDialogoMostrarBluetooth.Create();
            dialog.Show();
            

        }
        private void enviarBluetoothDeviceAService(BluetoothDevice device)
        {
            Intent intent = new Intent();
            intent.SetAction("com.example.servicioimpresion.ACTION_ADD_PRINTER");
            intent.SetPackage("com.example.servicioimpresion");
            intent.PutExtra("bluetoothDevice", device);
            StartActivity(intent);
        }
        #endregion
        #region"Eventos"
        /// <summary>
        /// Opens the customer dialog; errors while loading the party are shown through ManejoError.
        /// </summary>
        private void ImageButtonEditarCliente_Click(object sender, EventArgs e)
        {
            try
            {
                buscarCliente();
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        /// <summary>
        /// Each settings handler persists only its own key. While inicializarConfiguraciones is
        /// running, the call returns at once.
        /// </summary>
        private void SpinnerImpuestos_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                guardarConfiguracion("DesglosarPrecio");
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        private void SpinnerTipoImpresion_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                guardarConfiguracion("tipoFormatoImpresion");
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        /// <summary>
        /// TextChanged fires on every keystroke, so the format name is stored again after each
        /// character typed.
        /// </summary>
        private void EditTextFormatoImpresion_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                guardarConfiguracion("FormatoImpresion");
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        private void CheckBoxAcumular_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            try
            {
                guardarConfiguracion("ConfiguracionAcumular");
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        private void SpinnerModoCaptura_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                guardarConfiguracion("ModoCaptura");
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        /// <summary>
        /// Called by the list adapter with the tapped line's id. The line is read fresh from the
        /// store and opened in the detail screen.
        /// </summary>
        public void eventoClick(int position, string idDesglose)
        {
            try
            {
                var desglose = obtenerDesglose(idDesglose);
                abrirDesglose(desglose);
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }


        }
        /// <summary>
        /// The adapter's second row event passes the line id as value and leads to the delete
        /// confirmation.
        /// </summary>
        public void EventoLogClick(int position, string value)
        {
            try
            {
                eliminarDesglose(value);

            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }

        }
        /// <summary>
        /// Awaiting cobrarDocumento lets the closed-cash-box exception reach ManejoError.
        /// </summary>
        private async void ButtonCobrar_Click(object sender, EventArgs e)

        {
            try
            {
                await cobrarDocumento();
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        private void ImgbtnSeleccionImpresora_Click(object sender, EventArgs e)
        {
            try
            {
                // The paired printer picked here becomes App.impresoraSesion, the printer of the
                // app's own print service (servicioImpresionSelvenix).
                obtenerImpresoras();
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        private async void ImageButtonGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                imageButtonGuardar.Enabled = false;
                await guardarDocumento();
                imageButtonGuardar.Enabled = true;
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
                imageButtonGuardar.Enabled = true;
            }
        }
        private void Busqueda_KeyPress(object sender, View.KeyEventArgs e)
        {
        }
        /// <summary>
        /// The lookup is awaited here so that the unknown-barcode exception is shown through
        /// ManejoError.
        /// </summary>
        private async void Busqueda_QueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            try
            {


                await buscarArticulo(e.Query);
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        #endregion
    }
}
