/*
 * Lists the rows of a saved report in a RecyclerView and sends taps to the screen that matches the
 * document or catalog given in the starting intent. On startup, inicializarValores reads the
 * intent extras, loads the report and runs it on a background thread; CrearVista then builds the
 * column titles and the adapter. Adapter callbacks either open, pick or select a row, or ask to
 * delete it after a permission check. In payment mode a tap opens actCobros, and its result leads
 * to an optional change dialog and a ticket printed through a WebView. The printing code waits on
 * a TaskCompletionSource until the print job ends.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using AndroidX.RecyclerView.Widget;
using Mandarina_POS.dirLibrerias;
using libSelvenix;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Mandarina_POS.Adapters;
using Android.Print;
using NLog;
using Android.Runtime;

namespace Mandarina_POS.csActivitys
{
    /// <summary>
    /// Activity that shows one report as a list and receives row callbacks from
    /// AdaptadorDataReaderListados; it can serve as a standalone list or as a picker that returns
    /// an id to its caller.
    /// </summary>
    [Activity (Theme = "@style/AppTheme.NoActionBar")]
    public class actListados : Activity, AdaptadorDataReaderListados.OnItemClickListener
    {
        /// <summary>
        /// Ids of the inventory rows currently selected. Each tap toggles an id in or out, and
        /// CrearVista reapplies the list whenever the adapter is rebuilt.
        /// </summary>
        List<string> idsInventario = new List<string>();
        bool inventario;
        /// <summary>
        /// True unless the caller passes desdeListado=false. When false, the activity acts as a
        /// picker: it returns results with SetResult instead of opening detail screens.
        /// </summary>
        bool desdeListado = true;
        bool abonar;
        bool reporteEjecutado;
        string busqueda = "";
        /// <summary>
        /// One-shot timer that hides the advanced search icon 5000 ms after the latest query; it is
        /// disposed and replaced on each new query.
        /// </summary>
        Timer contadorBusquedaAvanzada;
        /// <summary>
        /// While true, the next query passes App.SessionRutasApi to ejecutarReporte; it is set when
        /// the icon appears and cleared when the timer fires.
        /// </summary>
        bool busquedaAvanzada = false;
        enumDocumento? nombreDocumento = null;
        enumCatalogo? nombreCatalogo = null;
        SearchView searchViewBusqueda;
        RecyclerView recyclerViewDatos;
        /// <summary>
        /// Report that drives the list; cargarReporte replaces it, and consultarDatos uses its Id
        /// and definition for every query.
        /// </summary>
        efReportes reporteActual = new efReportes();
        /// <summary>
        /// Set once the header row has been built, so later queries reuse the existing titles
        /// instead of adding the column names again.
        /// </summary>
        bool titulos;
        bool inicializandoConfiguraciones;
        Toolbar toolbar;
        string idReporte;

        /// <summary>
        /// Request code 1 matches the StartActivityForResult call in abonarDocumento; a cancelled
        /// result or null data is ignored.
        /// </summary>
        protected override async void OnActivityResult(int codigoActividad, [GeneratedEnum] Result resultCode, Intent datos)
        {
            base.OnActivityResult(codigoActividad, resultCode, datos);
            try
            {
                // The extras carry the change amount as text and the ids of the payments to print.
                // With cambio "0" the change dialog is skipped and printing starts at once;
                // otherwise printing waits until the user closes the dialog.
                if (codigoActividad == 1 & resultCode == Result.Ok & datos != null)
                {
                    string cambio = datos.GetStringExtra("cambio");
                    string idsCobros = datos.GetStringExtra("idsCobro");

                    if (cambio != "0")
                    {
                        this.mostrarCambio(cambio, async () =>
                        {
                            this.impresionCobro(idsCobros);
                        });
                    }
                    else
                    {
                        this.impresionCobro(idsCobros);
                    }
                }
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_listados);

            // The report query runs asynchronously, so OnCreate returns before the list is filled.
            inicializarValores();
        }

        /// <summary>
        /// Every case runs its action inside its own try/catch, so a failure is reported through
        /// ManejoError and the method still reaches the base call.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    try
                    {
                        this.regresar();
                    }
                    catch (Exception ex)
                    {
                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    break;

                case Resource.Id.nuevoIcon:
                    try
                    {
                        // With no row involved, the defaults are passed: id "" and position 0.
                        this.agregarEditarElemento();
                    }
                    catch (Exception ex)
                    {
                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    break;
                case Resource.Id.btnGenerarFacturaTexto:

                    try
                    {
                        this.crearDocumentoDesdeTexto(enumDocumento.Inventario);
                    }
                    catch (Exception ex)
                    {
                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    break;
                case Resource.Id.btnCancelarSeleccion:
                    try
                    {
                        cancelarSeleccionInventario();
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
        /// Inventory mode throws away the query menu and inflates the text-document menu in its
        /// place. Both menus must contain the search item and the advanced search item, because
        /// FindItem results are used here without a null check.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.icon_consultar, menu);
            if (inventario)
            {
                menu.Clear();
                MenuInflater.Inflate(Resource.Menu.iconGenerarDocumentoDeTexto, menu);
            }

            IMenuItem buscarConsulta = menu.FindItem(Resource.Id.buscarConsultaIcon);
            IMenuItem buscarConsultaAvanzada = menu.FindItem(Resource.Id.buscarConsultaAvanzadaIcon);
            // The advanced search icon starts hidden; mostrarBuscarAvanzado shows it for five
            // seconds after each query.
            buscarConsultaAvanzada.SetVisible(false);
            searchViewBusqueda = buscarConsulta.ActionView.JavaCast<SearchView>();
            // Only submission runs a query; editing the text does nothing until the user submits.
            searchViewBusqueda.QueryTextSubmit += Busqueda_QueryTextSubmit;
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Builds a new document from the selected inventory rows. The selected ids go to a text
        /// report, the text it returns is passed to crearDocumentoDesdeTexto, and actDocumentos
        /// opens on the new id. With no selection it throws, and the menu handler reports the
        /// exception.
        /// </summary>
        private void crearDocumentoDesdeTexto(enumDocumento tipoDocumento)
        {
            var selectedItems = idsInventario;
            if (selectedItems.Count == 0)
            {
                throw new Exception("No se seleccionaron ids");
            }

            clsReportes<efReportes> reportesConexion = new clsReportes<efReportes>(App.SessionConexiones, App.SessionModeloSesion);
            string texto = reportesConexion.ejecutarReporteTexto(selectedItems, tipoDocumento);

            clsDocumentos<efDocumento> documentosConexion = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);
            string idDocumento = documentosConexion.crearDocumentoDesdeTexto(texto, tipoDocumento);

            var newIntent = new Intent(this, typeof(actDocumentos));
            newIntent.PutExtra("idDocumento", idDocumento);
            newIntent.PutExtra("nombreDocumento", tipoDocumento.ToString());
            StartActivity(newIntent);
        }

        /// <summary>
        /// Clears the stored ids and also the adapter's own selection state, so the two stay in
        /// step.
        /// </summary>
        private void cancelarSeleccionInventario()
        {
            //Guardamos el adaptador del recylcer view
            var adapter = (AdaptadorDataReaderListados)recyclerViewDatos.GetAdapter();

            idsInventario.Clear();
            adapter.limpiarLista();
        }

        /// <summary>
        /// Toggles one id. For example, with ["A"] selected, tapping A leaves [], and tapping B
        /// gives ["A","B"]. The adapter then receives the whole list together with the tapped
        /// position.
        /// </summary>
        private void agregarElementoInventario(string id, int posicion)
        {
            //Guardamos el adaptador del recylcer view
            var adapter = (AdaptadorDataReaderListados)recyclerViewDatos.GetAdapter();


            if (!idsInventario.Contains(id))
            {
                idsInventario.Add(id);
            }
            else
            {
                idsInventario.Remove(id);
            }

            adapter.SeleccionarElemento(idsInventario, posicion);
        }

        /// <summary>
        /// Checks the delete permission of the current session user for the active catalog. If the
        /// user lacks it, DialogUtils.verificarUsuario asks for authorization under the matching
        /// permission key, and a refusal returns false. Catalogs without a check, or no catalog at
        /// all, return true.
        /// </summary>
        private async Task<bool> verificarPermisoEliminarCatalogo()
        {
            if (nombreCatalogo == enumCatalogo.Articulos && !App.SessionPermisosUsuarioActual.ArticulosEliminar)
            {
                bool permitido = await DialogUtils.verificarUsuario(this, "articulosEliminar");
                if (!permitido)
                {
                    return false;
                }
            }

            if (nombreCatalogo == enumCatalogo.Clientes && !App.SessionPermisosUsuarioActual.ClientesEliminar)
            {
                bool permitido = await DialogUtils.verificarUsuario(this, "clientesEliminar");
                if (!permitido)
                {
                    return false;
                }
            }

            if (nombreCatalogo == enumCatalogo.Proveedores && !App.SessionPermisosUsuarioActual.ProveedoresEliminar)
            {
                bool permitido = await DialogUtils.verificarUsuario(this, "proveedoresEliminar");
                if (!permitido)
                {
                    return false;
                }
            }

            if (nombreCatalogo == enumCatalogo.Usuarios && !App.SessionPermisosUsuarioActual.UsuariosEliminar)
            {
                bool permitido = await DialogUtils.verificarUsuario(this, "UsuariosEliminar");
                if (!permitido)
                {
                    return false;
                }
            }

            if (nombreCatalogo == enumCatalogo.Reportes && !App.SessionPermisosUsuarioActual.ReportesEliminar)
            {
                bool permitido = await DialogUtils.verificarUsuario(this, "ReportesEliminar");
                if (!permitido)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The deletion runs only after permission is granted. It removes the single id from the
        /// catalog and then drops the row at posicion from the adapter, so the list updates without
        /// a new query. nombreCatalogo.Value throws if no catalog was passed in the intent.
        /// </summary>
        private async Task eliminarCatalogo(string idCatalogo, int posicion)
        {
            List<string> ids = new List<string> { idCatalogo };
            if (!await verificarPermisoEliminarCatalogo())
            {
                return;
            }

            clsCatalogos<efArticulos> catalogosConexion = new clsCatalogos<efArticulos>(App.SessionConexiones, App.SessionModeloSesion);
            catalogosConexion.eliminarElementosDeCatalogo(ids, nombreCatalogo.Value);
            ((AdaptadorDataReaderListados)recyclerViewDatos.GetAdapter()).EliminarElemento(posicion);

            Toast.MakeText(this, "Elemento Eliminado", ToastLength.Long).Show();
            return;
        }

        /// <summary>
        /// Asks for confirmation before deleting. The try/catch inside the async handler is needed
        /// because its exceptions cannot reach the caller's try/catch in EventoLogClick.
        /// </summary>
        private void verificareliminarCatalogo(string idCatalogo, int posicion)
        {
            Android.App.AlertDialog.Builder alertBuilder = new Android.App.AlertDialog.Builder(this);
            alertBuilder.SetTitle("¿Eliminar Elemento?");
            alertBuilder.SetPositiveButton("Aceptar", async (senderAlert, args) =>
            {
                try
                {
                    await eliminarCatalogo(idCatalogo, posicion);
                }
                catch (Exception ex)
                {
                    clsHelpersAndroid.ManejoError(ex, this);
                }
            });
            alertBuilder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                alertBuilder.Dispose();
            });
            alertBuilder.Create().Show();
        }

        /// <summary>
        /// With the default id "", no idDocumento extra is added, so actDocumentos receives only
        /// the document type.
        /// </summary>
        private void consultarDocumento(enumDocumento nombreDocumento, string id = "")
        {
            var newIntent = new Intent(this, typeof(actDocumentos));
            if (id != "")
            {
                newIntent.PutExtra("idDocumento", id);
            }
            newIntent.PutExtra("nombreDocumento", nombreDocumento.ToString());
            StartActivity(newIntent);
            return;
        }

        //********************************************************************************************************************************************************
        // Event handler para el documento de impresion de las cobros
        //******************************************************************************************************************************************************** -->
        public class CustomWebViewClient : WebViewClient
        {
            /// <summary>
            /// WebViewClient that prints the page once it has loaded and completes the shared
            /// TaskCompletionSource when the print job ends. This is what lets imprimir await the
            /// whole print.
            /// </summary>
            private AlertDialog dialogCarga;
            private readonly TaskCompletionSource<bool> tcs;
            private readonly Context context;
            private readonly enumFormatosImpresionDocumentos tipoFormato;
            /// <summary>
            /// Comportamiento del event handler para la impresion del documento de cobro
            /// </summary>
            public CustomWebViewClient(TaskCompletionSource<bool> tcs, Context context, enumFormatosImpresionDocumentos tipoFormato)
            {
                this.tcs = tcs;
                this.context = context;
                this.tipoFormato = tipoFormato;
            }
            //************************************************************************************************************
            // Carga del documento de impresion y la impresora
            //************************************************************************************************************ -->
            public override void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                // The format name serves as both the print adapter's document name and the print
                // job name; the attributes are left at the builder defaults.
                var printAdapter = view.CreatePrintDocumentAdapter(tipoFormato.ToString());
                var printJob = ((PrintManager)context.GetSystemService(Context.PrintService)).Print(tipoFormato.ToString(), printAdapter, new PrintAttributes.Builder().Build());
                MonitorPrintJob(printJob);
            }

            //************************************************************************************************************
            // valida si esta lista el documento 
            //************************************************************************************************************ -->
            private void MonitorPrintJob(PrintJob printJob) //Para validar que el documento este instruido en la cola de impresion
            {
                // Shows a progress dialog that cannot be cancelled, then polls the job on a
                // background task every 500 ms until it reaches Completed, Failed or Canceled.
                View conexionCorrecta = LayoutInflater.From(context).Inflate(Mandarina_POS.Resource.Layout.progreso, null);
                Android.App.AlertDialog.Builder dialogCarga = new AlertDialog.Builder(context);
                dialogCarga.SetView(conexionCorrecta);
                this.dialogCarga = dialogCarga.Create();
                this.dialogCarga.SetCancelable(false);
                this.dialogCarga.Show();

                Task.Run(async () =>
                {
                    PrintJobState printJobInfoState;
                    do //Se mantiene en el ciclo hasta que en la cola de impresion tenga una Terminacion, una falla o una cancelacion
                    {
                        await Task.Delay(500);
                        printJobInfoState = printJob.Info.State;

                    } while (printJobInfoState != PrintJobState.Completed && printJobInfoState != PrintJobState.Failed && printJobInfoState != PrintJobState.Canceled);
                    // Completing the source releases the await in imprimir; the loop sets the
                    // result only once, when it exits, so SetResult is not called twice for one
                    // job.
                    tcs.SetResult(true);
                    this.dialogCarga.Dismiss();
                });
            }
        }

        /// <summary>
        /// Builds the payment ticket from the user's "ImpresionCobros" report, filtered on column
        /// c.Id by the given ids, and prints it in Ticket format. If building the HTML fails, the
        /// error is reported and nothing prints.
        /// </summary>
        private async void impresionCobro(string ids)
        {
            string impresionHtml = string.Empty;
            try
            {
                clsReportes<efReportes> reportesConexion = new clsReportes<efReportes>(App.SessionConexiones, App.SessionModeloSesion);
                efReportes reporte = reportesConexion.consultarReportePorUsuario("ImpresionCobros");
                var condicionesReporte = reportesConexion.condicionesEtiquetas(ids, reporte.Id, "c.Id", "");
                impresionHtml = reportesConexion.formatoImpresionHtml(reporte, condicionesReporte, enumFormatosImpresionDocumentos.Ticket);
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
                return;
            }


            await this.imprimir(impresionHtml, enumFormatosImpresionDocumentos.Ticket);
        }

        /// <summary>
        /// The WebView is never attached to a layout; it only renders the HTML, which is loaded
        /// with a null base URL, so that the client can print it. The method returns once the print
        /// job ends.
        /// </summary>
        private async Task imprimir(string impresionHtml, enumFormatosImpresionDocumentos tipoFormato)
        {
            var tcs = new TaskCompletionSource<bool>();
            Android.Webkit.WebView webView = new Android.Webkit.WebView(this)
            {
                Settings =
                {
                    JavaScriptEnabled = true,
                    UseWideViewPort = true,
                }
            };
            webView.SetWebViewClient(new CustomWebViewClient(tcs, this, tipoFormato));
            webView.LoadDataWithBaseURL(null, impresionHtml, "text/html", "UTF-8", null);
            await tcs.Task;
        }

        /// <summary>
        /// Muestra una vista de alerta en donde se puede visualizar la cantidad de cambio de la operacion realizada
        /// </summary>
        /// <param name="cambio"></param>
        private void mostrarCambio(string cambio, Action callback)
        {
            // The callback runs only after the user presses the accept button, and the dialog
            // closes first. Closing the dialog any other way skips the callback.
            View conexionCorrecta = LayoutInflater.From(this).Inflate(Mandarina_POS.Resource.Layout.cambio, null);
            TextView txtCambio = conexionCorrecta.FindViewById<TextView>(Mandarina_POS.Resource.Id.txtCambio);
            Button btnAceptar = conexionCorrecta.FindViewById<Button>(Mandarina_POS.Resource.Id.btnAceptarCambio);
            txtCambio.Text = cambio;

            Android.App.AlertDialog.Builder dialogBuilder = new AlertDialog.Builder(this);
            dialogBuilder.SetView(conexionCorrecta);

            var dialog = dialogBuilder.Create();
            dialog.Show();

            btnAceptar.Click += (sender, e) =>
            {
                dialog.Dismiss();
                callback?.Invoke();
            };
        }

        /// <summary>
        /// Loads the document as a PuntoVenta document, serializes it to XML and passes it to
        /// actCobros as "Modelo". Request code 1 sends the result back to OnActivityResult.
        /// </summary>
        private void abonarDocumento(string id)
        {
            clsDocumentos<efDocumento> documentos = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);
            modDocumento documento = documentos.consultar(id, enumDocumento.PuntoVenta, false);
            string xmlCobro = clsHelpers.xmlDeUnModelo(documento);

            var intent = new Intent(this, typeof(actCobros));
            intent.PutExtra("Modelo", xmlCobro);
            StartActivityForResult(intent, 1);
        }

        /// <summary>
        /// As a standalone list, going back opens MainActivity and closes this activity. As a
        /// picker, it returns Canceled to the caller with an empty intent.
        /// </summary>
        private void regresar()
        {
            if (desdeListado)
            {
                var obj = new Intent(this, typeof(MainActivity));
              StartActivity(obj);
              Finish();
              return;
            }

            Intent intent = new Intent();
            SetResult(Result.Canceled, intent);
            Finish();
        }

        /// <summary>
        /// Only document lists get advanced search. For example, a query at t=0 shows the icon, and
        /// a submit at t=3 s runs with the API routes. The timer is then rearmed, and if the user
        /// does nothing more it hides the icon 5 s after that query.
        /// </summary>
        private void mostrarBuscarAvanzado()
        {
            if (nombreDocumento == null)
            {
                return;
            }
            busquedaAvanzada = true;
            IMenu menu = toolbar.Menu;
            IMenuItem itemBusquedaAvanzado = menu.FindItem(Resource.Id.buscarConsultaAvanzadaIcon);
            itemBusquedaAvanzado.SetVisible(true);
            if (contadorBusquedaAvanzada != null)
            {
                contadorBusquedaAvanzada.Dispose();
            }

            // The timer callback runs on a thread-pool thread, so the menu change is posted to the
            // UI thread.
            contadorBusquedaAvanzada = new Timer((state) =>
            {
                RunOnUiThread(() =>
                {
                    itemBusquedaAvanzado.SetVisible(false);
                    busquedaAvanzada = false;
                });
            }, null, 5000, Timeout.Infinite);
        }

        /// <summary>
        /// Reads every mode flag from the starting intent; Intent.Extras is used directly, so the
        /// intent must carry extras. Missing flags fall back to their defaults: desdeListado true,
        /// all others false or empty.
        /// </summary>
        private void cargarVariables()
        {
            inventario = Intent.Extras.GetBoolean("inventario", false);
            abonar = Intent.Extras.GetBoolean("abonar", false);
            desdeListado = Intent.Extras.GetBoolean("desdeListado", true);
            busqueda = Intent.Extras.GetString("busqueda", "");
            idReporte = Intent.Extras.GetString("idReporte");

            var txtCatalogo = Intent.Extras.GetString("catalogo", null);
            // Catalog and document are both optional; a missing extra leaves the string null
            // before it reaches clsHelpers.convertir.
            nombreCatalogo = clsHelpers.convertir<enumCatalogo>(txtCatalogo);

            var txtDocumento = Intent.Extras.GetString("documento", null);
            nombreDocumento = clsHelpers.convertir<enumDocumento>(txtDocumento);

            reporteEjecutado = Intent.Extras.GetBoolean("reporteEjecutado", false);
        }

        /// <summary>
        /// The toolbar acts as the action bar, and the menu is built directly on toolbar.Menu. This
        /// lets mostrarBuscarAvanzado find the advanced search item there and connects the search
        /// box handler.
        /// </summary>
        private void cargarVistas()
        {
            recyclerViewDatos = FindViewById<RecyclerView>(Resource.Id.recyclerViewDatos);

            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar2);
            SetActionBar(toolbar);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            OnCreateOptionsMenu(toolbar.Menu);
        }

        /// <summary>
        /// Each check is a separate if, not an else-if, so every branch that matches the current
        /// document and catalog runs. An inventory tap only toggles selection; in picker mode,
        /// clients, suppliers and articles return the id and close.
        /// </summary>
        private void agregarEditarElemento(string id = "", int posicion = 0)
        {
            // AQUI VAN LOS EVENTOS DE CLICK DE ACUERDO A LOS TIPOS DE DOCUMENTOS Y CATALOGOS
            if (this.nombreDocumento == enumDocumento.Inventario && inventario)
            {
                agregarElementoInventario(id, posicion);
            }

            if (this.nombreDocumento == enumDocumento.Pedido)
            {
                consultarDocumento(enumDocumento.Pedido, id);
            }

            if (this.nombreDocumento == enumDocumento.Compra)
            {
                consultarDocumento(enumDocumento.Compra, id);
            }

            if (this.nombreDocumento == enumDocumento.Cobro && !abonar)
            {
                consultarDocumento(enumDocumento.Cobro, id);
            }

            if (this.nombreDocumento == enumDocumento.Cobro && abonar)
            {
                abonarDocumento(id);
            }

            // Picker result for clients and suppliers: the caller reads idClienteProveedor from
            // the returned intent.
            if ((nombreCatalogo == enumCatalogo.Clientes || nombreCatalogo == enumCatalogo.Proveedores) && !desdeListado)
            {
                Intent intent = new Intent();
                intent.PutExtra("idClienteProveedor", id);
                SetResult(Result.Ok, intent);
                Finish();
            }

            if (nombreCatalogo == enumCatalogo.Clientes && desdeListado)
            {
                var newIntent = new Intent(this, typeof(actDatosCliente));
                newIntent.PutExtra("id", id);
                newIntent.PutExtra("catalogo", nombreCatalogo.ToString());
                StartActivity(newIntent);
            }

            if (nombreCatalogo == enumCatalogo.Proveedores && desdeListado)
            {
                var newIntent = new Intent(this, typeof(actDatosCliente));
                newIntent.PutExtra("id", id);
                newIntent.PutExtra("catalogo", nombreCatalogo.ToString());
                StartActivity(newIntent);
            }

            if (nombreCatalogo == enumCatalogo.Articulos && !desdeListado)
            {
                Intent intent = new Intent();
                intent.PutExtra("idArticulo", id);
                SetResult(Result.Ok, intent);
                Finish();
            }

            if (nombreCatalogo == enumCatalogo.Articulos && desdeListado)
            {
                var newIntent = new Intent(this, typeof(actDatosArticulo));
                newIntent.PutExtra("idArticulo", id);
                StartActivity(newIntent);
            }

            // Report rows open actEjecutarReporte only when the intent set reporteEjecutado.
            if (nombreCatalogo == enumCatalogo.Reportes &&  reporteEjecutado)
            {
                var newIntent = new Intent(this, typeof(actEjecutarReporte));
                newIntent.PutExtra("idReporte", id);
                StartActivity(newIntent);
            }
        }

        /// <summary>
        /// Adapter callback for a row tap; errors are reported instead of propagating into the
        /// adapter.
        /// </summary>
        public void eventoClick(int posicion, string id)
        {
            try
            {
                agregarEditarElemento(id, posicion);
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        /// <summary>
        /// The second adapter callback sends the row to the delete confirmation.
        /// </summary>
        public void EventoLogClick(int position, string value)
        {
            try
            {
                verificareliminarCatalogo(value, position);
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        // Muestra en la vista las columnas devueltas por la consula realizada
        private void CrearVista(DbDataReader datos)
        {
            // Header columns come from the reader's field names. Each title gets weight 1 and
            // width 0 so that all columns share the row evenly. The titles are built only on the
            // first query that returns rows.
            LinearLayout titulosLayout = FindViewById<LinearLayout>(Resource.Id.lnlTitulos);

            //Asignamos los titulos de la tabla para el reporte generado
            if (datos.HasRows && !titulos)
            {
                titulos = true;
                for (int i = 0; i < datos.FieldCount; i++)
                {
                    string titulo = datos.GetName(i);

                    TextView txtTitulo = new TextView(this);
                    txtTitulo.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1.0f);
                    txtTitulo.Gravity = GravityFlags.CenterVertical;
                    txtTitulo.Text = titulo;
                    txtTitulo.SetTextColor(Color.Black);
                    titulosLayout.AddView(txtTitulo);
                }
            }

            // A new adapter and layout manager are created for every query. Position -1 asks the
            // adapter to reapply the stored selection without marking any tapped row.
            LinearLayoutManager layoutManager = new LinearLayoutManager(this);
            recyclerViewDatos.SetLayoutManager(layoutManager);
            AdaptadorDataReaderListados mAdapter = new AdaptadorDataReaderListados(datos, false);
            mAdapter.SetOnItemClickListener(this);
            recyclerViewDatos.SetAdapter(mAdapter);
            mAdapter.SeleccionarElemento(idsInventario, -1);
        }

        /// <summary>
        /// Runs the report on a background thread, then builds the view on the UI thread and opens
        /// the advanced search window. Setting RegistrosPorPagina to 0 is passed to the condition
        /// model before running, and the chosen ejecutarReporte overload depends on
        /// busquedaAvanzada.
        /// </summary>
        private async Task consultarDatos(string textoBuscado, bool actualizar = false)
        {
            DbDataReader datos = null;
            try
            {
                await Task.Run(() =>
                {
                    clsReportes<efReportes> reportesConexion = new clsReportes<efReportes>(App.SessionConexiones, App.SessionModeloSesion);
                    modCondicionesReporte condicionesReporte = reportesConexion.configurarCondiciones(textoBuscado, reporteActual.Id);
                    condicionesReporte.RegistrosPorPagina = 0;

                    if (busquedaAvanzada)
                    {
                        datos = reportesConexion.ejecutarReporte(reporteActual, condicionesReporte, App.SessionRutasApi);
                        return;
                    }
                    else 
                    {
                        datos = reportesConexion.ejecutarReporte(reporteActual, condicionesReporte);
                        return;
                    }
                });
                this.CrearVista(datos);
                mostrarBuscarAvanzado();
            }
            catch (Exception ex)
            {
                // Errors whose message contains the Int32 range text are swallowed without any
                // notice. Every other error is shown as a toast and also goes to ManejoError.
                if (!ex.Message.Contains("Value was either too large or too small for an Int32."))
                {
                    Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
                    clsHelpersAndroid.ManejoError(ex, this);
                }
            }
        }

        private void inicializarConfiguraciones()
        {
            inicializandoConfiguraciones = true;
           
            inicializandoConfiguraciones = false;
        }

        /// <summary>
        /// Loads the report named by the intent's idReporte for the current user and uses its name
        /// as the screen title.
        /// </summary>
        private void cargarReporte()
        {
            clsReportes<efReportes> reportesConexion = new clsReportes<efReportes>(App.SessionConexiones, App.SessionModeloSesion);
            reporteActual = reportesConexion.consultarReportePorUsuario(idReporte);
            Title = reporteActual.Nombre;
        }

        /// <summary>
        /// The order matters. Views come first so the menu and search box exist. Variables come
        /// next because cargarReporte needs idReporte, and consultarDatos needs reporteActual. The
        /// first query uses the busqueda text from the intent.
        /// </summary>
        private async void inicializarValores()
        {
            this.cargarVistas();
            this.cargarVariables();
            this.cargarReporte();
            this.inicializarConfiguraciones();
            await this.consultarDatos(busqueda);
        }

        /// <summary>
        /// Runs a new query with the submitted text; the advanced search window is then reopened by
        /// consultarDatos.
        /// </summary>
        private async void Busqueda_QueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            try
            {
                await this.consultarDatos(e.Query, true);
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
    }
}
