/*
 * Runs a stored report and either shows its HTML output in a WebView or shares the generated file.
 * On create, the activity wires its views and reads the report id from the intent. It loads the
 * report record and restores the saved output format into a spinner. The report is built only
 * after conditions come back from actCondicionesReporte in OnActivityResult, or when a search is
 * submitted. Both paths end in mostrarReporteador, which fills the shared datos field from the
 * current condicionesReporte and extensionArchivoReporte. The inicializandoConfiguraciones flag
 * keeps the spinner's setup selection from being written back as a user choice.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Print;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using libSelvenix;
using Mandarina_POS.Clases;
using Mandarina_POS.dirLibrerias;
using Xamarin.Essentials;

namespace Mandarina_POS.csActivitys
{
    [Activity(Label = "actEjecutarReporte")]
    public class actEjecutarReporte : FragmentActivity
    {
        private Spinner cmbextencionArchivo;
        private AlertDialog dialogConfiguraciones;
        private View vistaConfiguracion;
        private AlertDialog dialogCarga;
        private ImageButton buttonExportar;
        private WebView navegadorWeb;
        private Toolbar toolbar;
        private SearchView busqueda;
        /// <summary>
        /// True only while inicializarConfiguraciones pushes the stored format into the spinner, so
        /// guardarConfiguracion can ignore selection events raised during that time.
        /// </summary>
        private bool inicializandoConfiguraciones;
        /// <summary>
        /// Output format used by the next report run; it is set from stored settings at start and
        /// from the spinner whenever the user changes it.
        /// </summary>
        private enumExtensionesArchivo extensionArchivoReporte;

        private efReportes reporteConsultado = new efReportes();
        private string idReporte = string.Empty;
        /// <summary>
        /// Holds the last output of formatoImpresionReporte. This is HTML for formats the WebView
        /// shows, and a file path for xlsx and dbf.
        /// </summary>
        private string datos = string.Empty;
        /// <summary>
        /// Current filter set for the report; it is replaced as a whole by the conditions activity
        /// result or by a search, never merged.
        /// </summary>
        private modCondicionesReporte condicionesReporte = new modCondicionesReporte();

        public actEjecutarReporte()
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_ejecutar_reporte);
            inicializarValores();
        }

        protected override async void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Request code 1 is the one used when opening actCondicionesReporte from the menu, so
            // only that activity's OK result with data triggers a run.
            if (requestCode == 1 && resultCode == Result.Ok && data != null)
            {
                string condiciones = data.GetStringExtra("condiciones");
                if (condiciones != null)
                {
                    // The conditions travel as XML both ways: serialized with xmlDeUnModelo when
                    // the activity is opened, and read back here into the model.
                    condicionesReporte = clsHelpers.modeloDeUnXml<modCondicionesReporte>(condiciones);
                    try
                    {
                        await ejecutarReporte();
                    }
                    catch (Exception ex)
                    {
                        // ejecutarReporte shows the loading dialog before the awaited work and
                        // only dismisses it on success, so the failure path closes it here.
                        dialogCarga.Dismiss();
                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow returns to the report listing in actListados, flagging that a
                // report was just run.
                case Android.Resource.Id.Home:
                    try
                    {
                        Intent intentListado = new Intent(this, typeof(actListados));
                        intentListado.PutExtra("idReporte", "ListadoEjecutarReportes");
                        intentListado.PutExtra("catalogo", enumCatalogo.reportes.ToString());
                        intentListado.PutExtra("reporteEjecutado", true);
                        StartActivity(intentListado);
                    }
                    catch (Exception ex)
                    {
                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    break;
                case Resource.Id.condicionesReporte:
                    try
                    {
                        // Must match the code checked in OnActivityResult for the returned
                        // conditions to be applied.
                        int codigoSolicitud = 1;
                        Intent intentCondiciones = new Intent(this, typeof(actCondicionesReporte));
                        string xmlCondiciones = clsHelpers.xmlDeUnModelo<modCondicionesReporte>(condicionesReporte);
                        intentCondiciones.PutExtra("condiciones", xmlCondiciones);
                        intentCondiciones.PutExtra("idReporte", idReporte);
                        StartActivityForResult(intentCondiciones, codigoSolicitud);
                    }
                    catch (Exception ex)
                    {
                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    break;
                case Resource.Id.configuracionReporte:
                    try
                    {
                        abrirConfiguraciones();
                    }
                    catch (Exception ex)
                    {
                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    break;
            }
            // The base call runs for every item, handled ones included, and its result is what the
            // menu receives.
            return base.OnOptionsItemSelected(item);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menuEjecutarReporte, menu);
            IMenuItem elementoBusqueda = menu.FindItem(Resource.Id.busquedaReporte);
            // The action view is a Java object and is cast to the SearchView binding so its submit
            // event can be subscribed.
            busqueda = elementoBusqueda.ActionView.JavaCast<SearchView>();
            busqueda.QueryTextSubmit += Busqueda_QueryTextSubmit;
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Saves a named setting. Only "ExtensionArchivoReporte" is persisted, but the in-memory
        /// format is refreshed from the spinner for any name.
        /// </summary>
        private void guardarConfiguracion(string nombreConfiguracion)
        {
            if (inicializandoConfiguraciones)
            {
                return;
            }
            // The spinner item is converted back to the enum, so the next run uses the new format
            // even before the stored setting is written.
            extensionArchivoReporte = clsHelpers.convertir<enumExtensionesArchivo>(cmbextencionArchivo.SelectedItem).Value;
            clsCatalogos<efConfiguraciones> catalogoConfiguraciones = new clsCatalogos<efConfiguraciones>(App.SessionConexiones, App.SessionModeloSesion);
            if (nombreConfiguracion == "ExtensionArchivoReporte")
            {
                // The key joins the setting name with the report id, for example id "R1" gives
                // "ExtensionArchivoReporteR1", the same pattern read at start.
                catalogoConfiguraciones.editarConfiguracion(nombreConfiguracion + reporteConsultado.Id, extensionArchivoReporte, false);
            }
        }

        private void CreateWebPrintJob(WebView web)
        {
            // Sends the WebView's current contents to the system print service with default print
            // attributes; the user picks a printer or PDF there.
            PrintManager administradorImpresion = (PrintManager)GetSystemService(Context.PrintService);
            string nombreTrabajo = "Salida";
            PrintDocumentAdapter adaptadorImpresion = web.CreatePrintDocumentAdapter(nombreTrabajo);
            administradorImpresion.Print(nombreTrabajo, adaptadorImpresion, new PrintAttributes.Builder().Build());
        }

        private void exportarReporte()
        {
            CreateWebPrintJob(navegadorWeb);
        }

        private void configurarCondiciones(string filtro, string filtro2 = "", string valorVariable = "")
        {
            clsReportes<efReportesCampos> reportesCampos = new clsReportes<efReportesCampos>(App.SessionConexiones, App.SessionModeloSesion);
            // Rebuilds the whole condition set from the filter text for this report, discarding
            // conditions chosen earlier in the conditions activity.
            condicionesReporte = reportesCampos.configurarCondiciones(filtro, reporteConsultado.Id, valorVariable, filtro2);
        }

        private async Task buscarDatos(string busqueda)
        {
            // A search runs the report directly through mostrarReporteador, without the loading
            // dialog that ejecutarReporte shows.
            configurarCondiciones(busqueda, "", "");
            await mostrarReporteador();
        }

        private void inicializarConfiguraciones()
        {
            inicializandoConfiguraciones = true;
            clsCatalogos<efConfiguraciones> catalogoConfiguraciones = new clsCatalogos<efConfiguraciones>(App.SessionConexiones, App.SessionModeloSesion);
            // The report id may be redirected by a stored "IdReporteListado" setting; the current
            // id is the default when none is stored.
            idReporte = catalogoConfiguraciones.consultarConfiguracion("IdReporteListado" + idReporte, idReporte, true);
            // Falls back to "ninguno" when no format is stored for this report.
            extensionArchivoReporte = catalogoConfiguraciones.consultarConfiguracion<enumExtensionesArchivo>("ExtensionArchivoReporte" + idReporte, "ninguno", false, "");
            // The index is taken in enum value order, which is the order the spinner adapter was
            // filled in cargarVistas, so it maps straight to a row; -1 leaves the spinner as it
            // is.
            int posicionExtension = Array.IndexOf(Enum.GetValues(typeof(enumExtensionesArchivo)), extensionArchivoReporte);
            if (posicionExtension >= 0)
            {
                cmbextencionArchivo.SetSelection(posicionExtension, false);
            }
            inicializandoConfiguraciones = false;
        }

        private async Task mostrarReporteador()
        {
            clsReportes<efReportes> reportes = new clsReportes<efReportes>(App.SessionConexiones, App.SessionModeloSesion);
            clsCuentasUsuarioEmpresas<efConfiguraciones> cuentas = new clsCuentasUsuarioEmpresas<efConfiguraciones>(App.SessionConexiones, App.SessionModeloSesion, true);
            // The API token is read on the UI thread before the background work starts and is
            // passed into the report builder.
            string ultimoToken = cuentas.obtenerUltimoToken(App.SessionRutasApi);
            // Report generation runs on a thread-pool thread; after the await, execution is back
            // on the UI thread for the WebView and share calls.
            await Task.Run(() =>
            {
                // The data directory is passed with a trailing slash, presumably so generated file
                // names can be appended to it.
                datos = reportes.formatoImpresionReporte(reporteConsultado, condicionesReporte, ultimoToken, App.SessionRutasApi, extensionArchivoReporte, App.SessionDirectorioDatos + "/");
            });
            // For xlsx and dbf, datos holds a file path, not HTML, so the file is shared and the
            // WebView is left as it was. Every other format, pdf included, comes back as HTML: it is
            // shown, and the export button prints it.
            if (extensionArchivoReporte == enumExtensionesArchivo.dbf || extensionArchivoReporte == enumExtensionesArchivo.xlsx)
            {
                ShareFileRequest solicitudCompartir = new ShareFileRequest();
                solicitudCompartir.Title = reporteConsultado.Nombre;
                solicitudCompartir.File = new ShareFile(datos);
                await Share.RequestAsync(solicitudCompartir);
                return;
            }
            // A plain WebViewClient keeps page loads inside this WebView; JavaScript is enabled so
            // the report HTML can run scripts.
            navegadorWeb.SetWebViewClient(new WebViewClient());
            navegadorWeb.Settings.JavaScriptEnabled = true;
            navegadorWeb.Settings.BuiltInZoomControls = false;
            // The HTML string is loaded directly with no base URL, so only content inside the
            // string itself is shown.
            navegadorWeb.LoadDataWithBaseURL(null, datos, "text/html", "UTF-8", null);
        }

        /// <summary>
        /// Shows a modal loading view while the report is built. Exceptions propagate to the caller
        /// before the dismiss, which is why OnActivityResult dismisses in its catch.
        /// </summary>
        private async Task ejecutarReporte()
        {
            View vistaCarga = LayoutInflater.From(this).Inflate(Resource.Layout.viewCargaReporte, null);
            AlertDialog.Builder constructorDialogo = new AlertDialog.Builder(this);
            constructorDialogo.SetView(vistaCarga);
            dialogCarga = constructorDialogo.Create();
            dialogCarga.Show();
            await mostrarReporteador();
            dialogCarga.Dismiss();
        }

        private void cargarVariables()
        {
            // A missing "idReporte" extra gives an empty string, which inicializarValores treats
            // as nothing to load.
            idReporte = Intent.Extras.GetString("idReporte", "");
        }

        private void inicializarValores()
        {
            cargarVistas();
            cargarVariables();
            // With no id and no loaded record, setup stops after the views are wired, leaving the
            // title and stored format untouched.
            if (idReporte == "" && reporteConsultado.Id == "")
            {
                return;
            }
            clsReportes<efReportes> reportes = new clsReportes<efReportes>(App.SessionConexiones, App.SessionModeloSesion);
            // The record is looked up only when none is loaded yet.
            if (reporteConsultado.Id == "")
            {
                reporteConsultado = reportes.consultarReportePorUsuario(idReporte, null);
            }
            ActionBar.Title = reporteConsultado.Nombre;
            // Must run after cargarVistas because it sets the spinner's selection.
            inicializarConfiguraciones();
        }

        private void cargarVistas()
        {
            LayoutInflater inflador = LayoutInflater.From(this);
            // The settings view is inflated once and reused by every settings dialog, so the
            // spinner keeps its state between openings.
            vistaConfiguracion = inflador.Inflate(Resource.Layout.viewConfiguracionesReporte, null);
            cmbextencionArchivo = vistaConfiguracion.FindViewById<Spinner>(Resource.Id.cmbExtensionArchivo);
            // The enum's value order defines the spinner rows; inicializarConfiguraciones relies
            // on the same order to pick a row.
            Enum[] extensiones = Enum.GetValues(typeof(enumExtensionesArchivo)).Cast<Enum>().ToArray();
            adaptadorEnums adaptador = new adaptadorEnums(this, extensiones);
            cmbextencionArchivo.Adapter = adaptador;
            cmbextencionArchivo.ItemSelected += CmbextencionArchivo_ItemSelected;
            navegadorWeb = FindViewById<WebView>(Resource.Id.navegadorWeb);
            buttonExportar = FindViewById<ImageButton>(Resource.Id.buttonExportar);
            buttonExportar.Click += ButtonExportar_Click;
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbarReporte);
            // After this call, ActionBar refers to the toolbar, so the Home item handled in
            // OnOptionsItemSelected is the toolbar's up arrow.
            SetActionBar(toolbar);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            // Called directly with the toolbar menu, so the menu is inflated and the search
            // handler subscribed here as well as through the framework callback.
            OnCreateOptionsMenu(toolbar.Menu);
        }

        private void abrirConfiguraciones()
        {
            // A view can have only one parent, so the reused settings view is detached from the
            // previous dialog before being set on a new one.
            if (vistaConfiguracion.Parent != null)
            {
                ((ViewGroup)vistaConfiguracion.Parent).RemoveView(vistaConfiguracion);
            }
            AlertDialog.Builder constructorDialogo = new AlertDialog.Builder(this);
            constructorDialogo.SetView(vistaConfiguracion);
            // A new dialog is built on each opening; the field keeps only the latest one.
            dialogConfiguraciones = constructorDialogo.Create();
            dialogConfiguraciones.Show();
        }

        private void CmbextencionArchivo_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                // Any selection change, user made or not, goes through guardarConfiguracion, which
                // drops it while the setup flag is set.
                guardarConfiguracion("ExtensionArchivoReporte");
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        private void ButtonExportar_Click(object sender, EventArgs e)
        {
            try
            {
                exportarReporte();
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        /// <summary>
        /// The handler is async void, so errors are caught here; otherwise they would escape with
        /// no caller to receive them.
        /// </summary>
        private async void Busqueda_QueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            try
            {
                await buscarDatos(e.Query);
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
    }
}
