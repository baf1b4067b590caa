/*
 * Runs the cash-register close in a two-tab pager: the first tab shows a tabulation fragment and
 * the second a closing summary, both over the efCorteCaja deserialized from the launching intent.
 * cerrarCaja first saves the close through clsDocumentos. It then renders the ImpresionCortesCaja
 * report to HTML and loads it into a WebView that is never attached to the layout. That WebView's
 * client starts an Android print job and completes a TaskCompletionSource once the job ends. Only
 * after that is the session's register id cleared and MainActivity started; any failure goes to
 * ManejoError and leaves this screen open.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using libSelvenix;
using Mandarina_POS.cs_Adaptadores;
using Mandarina_POS.csFragments;
using System;
using System.Text;
using System.Threading.Tasks;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Mandarina_POS.csActivitys
{
    [Activity(Theme = "@style/AppTheme.NoActionBar")]
    public class actCerrarCaja : AppCompatActivity
    {
        private Toolbar toolbar;
        /// <summary>
        /// Starts as an empty instance and is replaced in cargarVariables by the model from the
        /// intent. cerrarCaja and prepararImpresionCorte both read it.
        /// </summary>
        public efCorteCaja corteCaja = new efCorteCaja();
        private ViewPager viewPager;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.actCerrarCaja);
            inicializarValores();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home starts a new MainActivity rather than finishing this one. Errors from that are
            // routed to ManejoError.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                try
                {
                    regresar();

                }
                catch (Exception ex)
                {
                    Mandarina_POS.dirLibrerias.clsHelpersAndroid.ManejoError(ex, this);
                }
            }

            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Declared async void, so callers cannot await it and it handles its own errors. The
        /// register is closed first and the report printed second; if either throws, SessionIdCaja
        /// is kept and the user stays here. Once printing has ended (completed, failed or
        /// cancelled), the register id is cleared and MainActivity is started.
        /// </summary>
        public async void cerrarCaja()
        {
            clsDocumentos<efCorteCaja> repo = new clsDocumentos<efCorteCaja>(App.SessionConexiones, App.SessionModeloSesion);
            try
            {
                repo.cerrarCaja(corteCaja);
                await prepararImpresionCorte();
            }
            catch (Exception ex)
            {
                Mandarina_POS.dirLibrerias.clsHelpersAndroid.ManejoError(ex, this);
                return;
            }
            App.SessionIdCaja = "";
            Intent intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
        }
        public void cambiarPagina(int pagina)
        {
            // Lets other code switch tabs. Position 0 is fragmentTabulador and 1 is
            // fragmentCorteCaja, matching the AddFragment order in cargarVistas.
            viewPager.CurrentItem = pagina;
        }
        // Impresion //
        private async Task imprimir(string impresionHtml, libSelvenix.enumFormatosImpresionDocumentos tipoFormato)
        {
            // The WebView client completes this source once the print job reaches an end state, so
            // awaiting its Task suspends imprimir until then. JavaScript is enabled so any scripts
            // in the report HTML run before the page is printed.
            var tcs = new TaskCompletionSource<bool>();
            var webView = new Android.Webkit.WebView(this)
            {
                Settings = { JavaScriptEnabled = true }
            };
            webView.SetWebViewClient(new CustomWebViewClient(tcs, this, tipoFormato));

            // With a null base URL, relative links or resources inside the report HTML have no
            // site to resolve against.
            webView.LoadDataWithBaseURL(null, impresionHtml, "text/html", "UTF-8", null);
            // Asynchronously wait for the print job to complete
            await tcs.Task;

        }
        private async Task prepararImpresionCorte()
        {
            // Looks up the ImpresionCortesCaja report definition for the current user, formats it
            // to HTML with the close id as the search value, and sends the result to imprimir.
            clsReportes<efReportes> consultaReportes = new clsReportes<efReportes>(App.SessionConexiones, App.SessionModeloSesion);
            efReportes reporteImpresion = consultaReportes.consultarReportePorUsuario("ImpresionCortesCaja");
            // The report is filtered by the id of the closed register, so corteCaja must already
            // be loaded from the intent; its value names the sales tables.
            modCondicionesReporte condicionesReporte = consultaReportes.configurarCondiciones(corteCaja.Id, reporteImpresion.Id, enumDocumento.venta.ToString(), "");
            string impresionHtml = consultaReportes.formatoImpresionHtml(reporteImpresion, condicionesReporte, enumFormatosImpresionDocumentos.html, null, null, false);
            // The same html format value is passed on to imprimir, where it also becomes the name
            // of the print job.
            await imprimir(impresionHtml, libSelvenix.enumFormatosImpresionDocumentos.html);
        }
        private void regresar()
        {
            Intent intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
        }
        private void cargarVariables()
        {
            // Expects the launching intent to carry the close model serialized as XML under the
            // CorteCaja key.
            string idModelo = Intent.Extras.GetString("CorteCaja");
            corteCaja = clsHelpers.modeloDeUnXml<efCorteCaja>(idModelo);
        }
        private void cargarVistas()
        {
            // Tab order matters here: ViewPager_PageSelected and cambiarPagina assume
            // fragmentCorteCaja is at position 1. The toolbar becomes the support action bar with
            // an up arrow, whose clicks reach OnOptionsItemSelected as Android.Resource.Id.Home.
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            viewPager = FindViewById<ViewPager>(Resource.Id.viewPager);
            TabLayout tabLayout = FindViewById<TabLayout>(Resource.Id.tabLayout);
            adaptadorViewPager adp = new adaptadorViewPager(this);
            adp.AddFragment(new fragmentTabulador(), "Tabulador");
            adp.AddFragment(new fragmentCorteCaja(), "Corte de Caja");
            viewPager.Adapter = adp;
            tabLayout.SetupWithViewPager(viewPager);
            viewPager.PageSelected += ViewPager_PageSelected;
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
            SupportActionBar.Title = "Corte de Caja";
        }
        private void inicializarValores()
        {
            // Views are wired before the model is loaded; nothing in cargarVistas reads corteCaja.
            cargarVistas();
            cargarVariables();
        }
        private void ViewPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            try
            {
                // When the summary tab is selected, its cash figure is refreshed. InstantiateItem
                // asks the adapter for the fragment at position 1, and the cast assumes that
                // fragment is fragmentCorteCaja.
                if (e.Position == 1)
                {
                    fragmentCorteCaja fra = (fragmentCorteCaja)viewPager.Adapter.InstantiateItem(viewPager, e.Position);
                    fra.actualizarEfectivo();
                }
            }
            catch (Exception eNuevo)
            {
                Mandarina_POS.dirLibrerias.clsHelpersAndroid.ManejoError(eNuevo, this);
            }
        }
        /// <summary>
        /// Links WebView loading to Android printing for imprimir. It holds the caller's
        /// TaskCompletionSource and the activity context used for the print service and the
        /// progress dialog.
        /// </summary>
        public class CustomWebViewClient : Android.Webkit.WebViewClient
        {
            private Android.App.AlertDialog dialogCarga;
            private readonly TaskCompletionSource<bool> tcs;
            private readonly Context context;
            private readonly libSelvenix.enumFormatosImpresionDocumentos tipoFormato;

            public CustomWebViewClient(TaskCompletionSource<bool> tcs, Context context, libSelvenix.enumFormatosImpresionDocumentos tipoFormato)
            {
                this.tcs = tcs;
                this.context = context;
                this.tipoFormato = tipoFormato;
            }

            public override void OnPageFinished(Android.Webkit.WebView view, string url)
            {


                // The document adapter and the print job are both named after the format enum's
                // text. Default print attributes leave paper and layout to the system print UI.
                var printAdapter = view.CreatePrintDocumentAdapter(tipoFormato.ToString());
                var printManager = (Android.Print.PrintManager)context.GetSystemService(Context.PrintService);
                var printJob = printManager.Print(tipoFormato.ToString(), printAdapter, new Android.Print.PrintAttributes.Builder().Build());

                MonitorPrintJob(printJob);
            }
            /// <summary>
            /// Shows a non-cancelable progress dialog, then polls the job on a thread-pool task
            /// every 500 ms. The loop ends only on Completed, Failed or Canceled, and each of those
            /// three completes tcs with true before the dialog is dismissed.
            /// </summary>
            void MonitorPrintJob(Android.Print.PrintJob printJob)
            {
                // Crear el diálogo de progreso
                var customView = Android.Views.LayoutInflater.From(context).Inflate(Resource.Layout.progress_dialog_custom, null);
                var builder = new Android.App.AlertDialog.Builder(context);
                builder.SetView(customView);

                dialogCarga = builder.Create();
                dialogCarga.SetCancelable(false); // Evitar que se cierre tocando fuera del diálogo
                dialogCarga.Show();

                // Monitorear el trabajo de impresión en un hilo de fondo
                Task.Run(async () =>
                {
                    Android.Print.PrintJobState state;
                    do
                    {
                        // The delay comes before the first state read, so even a job that finishes
                        // at once is seen only after at least half a second.
                        await Task.Delay(500);
                        state = printJob.Info.State;
                    }
                    while (state != Android.Print.PrintJobState.Completed
                           && state != Android.Print.PrintJobState.Failed
                           && state != Android.Print.PrintJobState.Canceled);

                    // Trabajo de impresión completado
                    tcs.SetResult(true);
                    dialogCarga.Dismiss();
                });
            }
        }


    }
}
