/*
 * Registers this device as a terminal with the remote API and then opens MainActivity. The screen
 * shows the session MAC address. Pressing the register button asks for a license number in a modal
 * dialog, then fetches a token with that license on a background thread. It then sends an
 * efTerminales record with the name typed on the screen, the MAC and the license. The progress bar
 * and button are toggled around the network calls, and any exception from this chain ends in the
 * click handler.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using libSelvenix;
using libSelvenix.dirLibrerias;
using System.Xml.Serialization;
using System;
using System.Threading.Tasks;
using static Android.InputMethodServices.Keyboard;
using Mandarina_POS.dirLibrerias;

namespace Mandarina_POS
{
    [Activity(Label = "actRegistrarTerminal", Theme = "@style/AppTheme.NoActionBar")]
    public class actRegistrarTerminal : Activity
    {
        private ProgressBar progressBarRegistroTerminal;
        private Button buttonRegistrarTerminal;
        /// <summary>
        /// This is replaced on every obtenerLicencia call. The accept button completes it with true
        /// and the toolbar's navigation button completes it with false; only its completion lets
        /// registrarTerminal continue.
        /// </summary>
        private TaskCompletionSource<bool> licenciaCompletionSource;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activityRegistrarMac);

            inicializarValores();
        }

        private void terminarRegistroVistas()
        {
            progressBarRegistroTerminal.Visibility = ViewStates.Gone;
            buttonRegistrarTerminal.Enabled = true;
        }
        private void cargarVistas()
        {
            TextView textMacAdress = FindViewById<TextView>(Resource.Id.txtMacAdress);
            buttonRegistrarTerminal = FindViewById<Button>(Resource.Id.buttonRegistrarMac);
            progressBarRegistroTerminal = FindViewById<ProgressBar>(Resource.Id.progressBarRegistrarTerminal);

            textMacAdress.Text = App.SessionDireccionMac;
            // The handler is subscribed once, from OnCreate through inicializarValores.
            buttonRegistrarTerminal.Click += BtnRegistrarMac_Click;
        }
        private void inicializarValores()
        {
            cargarVistas();
        }
        private void iniciarRegistroVistas()
        {
            progressBarRegistroTerminal.Visibility = ViewStates.Visible;
            buttonRegistrarTerminal.Enabled = false;
        }
        private async Task obtenerLicencia()
        {

            licenciaCompletionSource = new TaskCompletionSource<bool>();

            View view = LayoutInflater.From(this).Inflate(Resource.Layout.dialogObtenerLicencia,null);
            Toolbar toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            EditText editextLicencia = view.FindViewById<EditText>(Resource.Id.txtDigitosLicencia);
            Button buttonAceptarLicencia = view.FindViewById<Button>(Resource.Id.buttonGuardarLicencia);
            toolbar.Title = "Licencia";
            // Making the dialog's toolbar the activity's action bar lets SetDisplayHomeAsUpEnabled
            // show its navigation button, which raises NavigationOnClick below.
            SetActionBar(toolbar);
            // Configura el botón de "Arriba" para la Toolbar
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(view);
            AlertDialog dialog = builder.Create();
            // The dialog is not cancelable, so the back key and outside touches cannot close it
            // without one of the two handlers below completing the task.
            dialog.SetCancelable(false);
            dialog.Show();

            buttonAceptarLicencia.Click += (sender, e) =>
            {
                numeroLicencia = editextLicencia.Text;
                dialog.Dismiss();
                licenciaCompletionSource.SetResult(true);
            };

            toolbar.NavigationOnClick += (sender, e) =>
            {
                numeroLicencia = "";
                dialog.Dismiss();
                licenciaCompletionSource.SetResult(false);
            };
            await licenciaCompletionSource.Task;

        }
        /// <summary>
        /// The license dialog's handlers write this value. An empty value, from either the
        /// navigation button or an empty text field, makes registrarTerminal return before any
        /// network call.
        /// </summary>
        private string numeroLicencia = "";
        private async Task registrarTerminal()
        {
            await obtenerLicencia();
            if (numeroLicencia == "") return;
            iniciarRegistroVistas();
            // The token and registration calls run on thread-pool threads. Each await resumes on
            // the UI thread, so the view changes before and after them happen there.
            var token = await Task.Run(() => ObtenerToken(numeroLicencia));

            await Task.Run(() => agregarTerminal(token,numeroLicencia));

            terminarRegistroVistas();
            // This line is reached only if both calls returned without throwing; otherwise the
            // click handler restores the views.
            StartActivity(new Intent(this, typeof(MainActivity)));
        }
        private void agregarTerminal(string token, string numLicencia)
        {
            var nombreTerminal = (FindViewById<EditText>(Resource.Id.txtNombreTerminal).Text).ToString();
            var MacTerminal = App.SessionDireccionMac;
            // The terminal Id is the first six characters of the string returned by
            // clsHelpers.crearGUID.
            var idTerminal = clsHelpers.crearGUID().Substring(0, 6);

            efTerminales terminal = new efTerminales
            {
                Id = idTerminal,
                Nombre = nombreTerminal,
                MacAdress = MacTerminal,
                NumeroLicencia = numLicencia
            };

            new clsClienteApi<efTerminales>(App.SessionRutasApi).registrarTerminal(token, App.SessionIdEmpresa, terminal);
        }

        private string ObtenerToken(string numLicencia)
        {
            // The token is requested with empty user and password strings and only the license
            // number.
            return new clsClienteApi<efUsuarios>(App.SessionRutasApi).obtenerToken("", "", numLicencia);
        }

        private async void BtnRegistrarMac_Click(object sender, System.EventArgs e)
        {
            try
            {
                
                // Because this is an async void handler, this try/catch is where exceptions from
                // the dialog, token and registration steps are handled. The catch re-enables the
                // button, hides the progress bar and reports the error.
                await registrarTerminal();
            }
            catch (Exception ex)
            {
                terminarRegistroVistas();
                clsHelpersAndroid.ManejoError(ex, this);
            }
            
        }

    }
}
