/*
 * Handles login. On create, the activity loads its views, connection list, API routes, local
 * directory and device id, and pre-fills the user field with the last saved user. Pressing the
 * enter button disables input. It runs the local login and the initial downloads on a background
 * thread, and stores the results in the App session fields. It then opens MainActivity, or
 * actRegistrarTerminal when no terminal is registered for the device. Any error, including the
 * unregistered-terminal case, is reported through ManejoError, and the buttons are re-enabled in a
 * finally block.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using libSelvenix;
using Mandarina_POS.dirLibrerias;
using Xamarin.Essentials;

namespace Mandarina_POS.csActivitys
{
    [Activity(Label = "actIniciarSesion")]
    public class actIniciarSesion : Activity
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private TextView textViewNumVersion;
        private CheckBox checkBoxMostrarConstrasena;
        private bool inicializandoConfiguraciones;
        private Button btnEntrar;
        private Button btnRegistrarCuenta;
        private EditText editTextUsuario;
        private EditText editTextContrasena;
        private ProgressBar progressBarInicioSesion;
        private string ultimoUsuario;

        public actIniciarSesion()
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_iniciar_sesion);
            iniciarlizarValores();
        }

        private void obtenerPermisos()
        {
            try
            {
                clsCatalogos<efPermisos> catalogoPermisos = new clsCatalogos<efPermisos>(App.SessionConexiones, App.SessionModeloSesion);
                // A null current user becomes empty, and single quotes are doubled so the name can
                // sit inside the quoted literal; for example O'Neil becomes O''Neil.
                string usuarioSeguro = (App.SessionUsuarioActual ?? "").Replace("'", "''");
                string condicion = string.Format("Usuario LIKE '{0}'", usuarioSeguro, StringComparison.OrdinalIgnoreCase);
                // The first query returns the id of the matching permissions row; the second loads
                // the full record by that id.
                string idPermisos = catalogoPermisos.consultar("id", "permisos", condicion, "");
                efPermisos permisos = catalogoPermisos.consultar(idPermisos);
                // Session permissions are replaced only when a record is found. Any failure in
                // this method is swallowed, so login continues with whatever permissions the
                // session already held.
                if (permisos != null)
                {
                    App.SessionPermisosUsuarioActual = permisos;
                }
            }
            catch (Exception)
            {
            }
        }

        private void cargarElementosVista()
        {
            textViewNumVersion = FindViewById<TextView>(Resource.Id.textViewNumVersion);
            textViewNumVersion.Text = "Version: " + AppInfo.VersionString;
            checkBoxMostrarConstrasena = FindViewById<CheckBox>(Resource.Id.checkBoxMostrarContrasena);
            btnRegistrarCuenta = FindViewById<Button>(Resource.Id.btnRegistrarCuenta);
            btnEntrar = FindViewById<Button>(Resource.Id.btnEntrar);
            editTextUsuario = FindViewById<EditText>(Resource.Id.editTextUsuario);
            editTextContrasena = FindViewById<EditText>(Resource.Id.editTextContrasena);
            progressBarInicioSesion = FindViewById<ProgressBar>(Resource.Id.progressBarInicioSesion);
            btnEntrar.Click += BtnEntrar_Click;
            btnRegistrarCuenta.Click += BtnRegistrarCuenta_Click;
            checkBoxMostrarConstrasena.CheckedChange += CheckBoxMostrarConstrasena_CheckedChange;
        }

        private void mostrarContrasena(CompoundButton.CheckedChangeEventArgs e)
        {
            // When checked, the field gets no input type, which drops the password variation; when
            // unchecked, the text-password type is restored.
            if (e.IsChecked)
            {
                editTextContrasena.InputType = InputTypes.Null;
                return;
            }
            editTextContrasena.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
        }

        /// <summary>
        /// Reverses iniciarAutenticacionUsuario; it runs from the finally block of the click
        /// handler, so the buttons come back on both success and error.
        /// </summary>
        private void terminarAuntenticacionUsuario()
        {
            progressBarInicioSesion.Visibility = ViewStates.Invisible;
            btnEntrar.Enabled = true;
            btnRegistrarCuenta.Enabled = true;
        }

        private void mostrarMensaje(string mensaje)
        {
            Toast.MakeText(this, mensaje, ToastLength.Short).Show();
        }

        private void iniciarAutenticacionUsuario()
        {
            progressBarInicioSesion.Visibility = ViewStates.Visible;
            btnEntrar.Enabled = false;
            btnRegistrarCuenta.Enabled = false;
        }

        private async Task iniciarSesion()
        {
            iniciarAutenticacionUsuario();
            // The credentials are read on the UI thread before Task.Run, because views must not be
            // touched from the background thread.
            string usuario = editTextUsuario.Text;
            string contrasena = editTextContrasena.Text;
            // Progress captures the UI synchronization context when created here, so messages
            // reported by the downloads on the background thread are shown as toasts on the UI
            // thread.
            Progress<string> reportarProgreso = new Progress<string>(mostrarMensaje);
            await Task.Run(() =>
            {
                // The session model is replaced by the login result, and every catalog built after
                // this line uses the new session.
                App.SessionModeloSesion = new clsCatalogosCuentas<efUsuarios>(App.SessionConexiones, App.SessionModeloSesion).iniciarSesionLocal(usuario, contrasena, App.SessionRutasApi);
                // Only the first connection gets the company id from the login.
                App.SessionConexiones[0].IdEmpresa = App.SessionModeloSesion.IdEmpresa;
                App.SessionNumeroLicencia = App.SessionModeloSesion.NumeroLicencia;
                clsCuentasUsuarioEmpresas<efTerminales> cuentasTerminales = new clsCuentasUsuarioEmpresas<efTerminales>(App.SessionConexiones, App.SessionModeloSesion, false);
                cuentasTerminales.descargaInicial(App.SessionRutasApi, reportarProgreso);
                // An empty terminal id means this device's MAC address is not registered.
                App.SessionModeloSesion.IdTerminal = cuentasTerminales.consultarIdTerminalRegistrada(App.SessionDireccionMac);
                if (App.SessionModeloSesion.IdTerminal != "")
                {
                    // Documents are downloaded only for a registered terminal.
                    new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion).descargaInicial(App.SessionRutasApi, reportarProgreso);
                }
            });
            // After the await, execution is back on the UI thread, so the session fields and the
            // starting of activities happen there.
            App.SessionUsuarioActual = usuario;
            App.SessionIdEmpresa = App.SessionModeloSesion.IdEmpresa.ToString();
            if (App.SessionModeloSesion.IdTerminal == "")
            {
                App.SessionUsuario = usuario;
                // The credentials are kept in the session so the terminal registration screen can
                // use them.
                App.SessionContrasena = contrasena;
                Intent intentRegistrarTerminal = new Intent(this, typeof(actRegistrarTerminal));
                StartActivity(intentRegistrarTerminal);
                Finish();
                // The activity has already been finished; the throw sends control to the click
                // handler's catch, which reports this message, and its finally then restores the
                // buttons.
                throw new Exception("La terminal no esta registrada");
            }
            // This runs after SessionUsuarioActual is set, because obtenerPermisos builds its
            // query from it.
            obtenerPermisos();
            Intent intentPrincipal = new Intent(this, typeof(MainActivity));
            StartActivity(intentPrincipal);
            Finish();
        }

        private void incializarConfiguraciones()
        {
            inicializandoConfiguraciones = true;
            clsCatalogosCuentas<efConfiguraciones> catalogoConfiguraciones = new clsCatalogosCuentas<efConfiguraciones>(App.SessionConexiones, App.SessionModeloSesion);
            // Returns an empty string when no previous user is stored, leaving the field blank.
            ultimoUsuario = catalogoConfiguraciones.consultarConfiguracion("UltimoUsuario", "", false);
            editTextUsuario.Text = ultimoUsuario;
            inicializandoConfiguraciones = false;
        }

        private void iniciarlizarValores()
        {
            try
            {
                // The steps run in order; an exception stops the remaining ones and is reported,
                // so the user field may stay unfilled.
                cargarElementosVista();
                clsHelpersAndroid.cargarListadoConexionesBaseDatos("");
                clsHelpersAndroid.cargarListaUrlApi();
                clsHelpersAndroid.crearDirectorioAndroid();
                clsHelpersAndroid.cargarAndroidID(ContentResolver);
                incializarConfiguraciones();
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        private void CheckBoxMostrarConstrasena_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            try
            {
                mostrarContrasena(e);
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        private void BtnRegistrarCuenta_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The handler is async void, so errors from iniciarSesion are caught here, and finally
        /// restores the buttons in every case.
        /// </summary>
        private async void BtnEntrar_Click(object sender, EventArgs e)
        {
            try
            {
                await iniciarSesion();
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
            finally
            {
                terminarAuntenticacionUsuario();
            }
        }
    }
}
