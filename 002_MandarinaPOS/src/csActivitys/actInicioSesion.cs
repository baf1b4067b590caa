/*
 * Provides the portrait launcher activity, which initializes Xamarin.Essentials for the activity
 * and asks for storage read and write permissions on create. It also holds two helpers: one gets
 * an API token for a user from a single fixed route. The other copies a user into clsSesion's
 * static fields and builds a session model and connection string from them.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using libSelvenix;
using Mandarina_POS.cls_Comun;
using Xamarin.Essentials;

namespace Mandarina_POS.csActivitys
{
    /// <summary>
    /// Rotation and screen-size changes are handled without recreating the activity, so OnCreate
    /// and its permission requests do not rerun on rotation.
    /// </summary>
    [Activity(Label = "@string/app_name", Icon = "@mipmap/ic_launcher_round", Theme = "@style/AppTheme.NoActionBar", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class actInicioSesion : Activity
    {
        private ProgressBar progressBarIniciosesion;
        private Button btnLogin;
        private clsSincronizar sync = new clsSincronizar();

        public actInicioSesion()
        {
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Essentials needs the current activity before the Permissions calls below can show
            // their prompts.
            Platform.Init(this, savedInstanceState);
            SetContentView(Resource.Layout.activity_inicio_sesion);
            btnLogin = FindViewById<Button>(Resource.Id.btnLogin);
            progressBarIniciosesion = FindViewById<ProgressBar>(Resource.Id.progressBarLogin);
            FindViewById<EditText>(Resource.Id.editTextUsuario);
            // The two permission prompts are awaited one after the other, read first and then
            // write; their results are not checked.
            await Permissions.RequestAsync<Permissions.StorageRead>();
            await Permissions.RequestAsync<Permissions.StorageWrite>();
        }

        private string ObtenerToken(string usuario, string contrasena)
        {
            List<string> listaRutasApi = new List<string>();
            listaRutasApi.Add("https://servicio-central.example");
            // The token request goes through a client built with a one-route list, passing an
            // empty string as the third argument.
            return new clsClienteApi<efUsuarios>(listaRutasApi).obtenerToken(usuario, contrasena, "");
        }

        private modSesion CrearModeloSesion(efUsuarios usuarios, string contrasena)
        {
            clsSesion.staticefUsuarios.usuarioActual = usuarios.Usuario;
            clsSesion.staticefUsuarios.Contrasena = contrasena;
            clsSesion.staticefUsuarios.idEmpresa = usuarios.IdEmpresa;
            // The branch id is always set to a fixed value rather than taken from the user.
            clsSesion.staticefUsuarios.idSucursal = "000001";
            // The model is filled from the static fields just written, so the returned session and
            // clsSesion hold the same values.
            modSesion sesion = new modSesion()
            {
                IdTerminal = clsSesion.staticefUsuarios.idTerminal,
                IdSucursal = clsSesion.staticefUsuarios.idSucursal,
                IdEmpresa = clsSesion.staticefUsuarios.idEmpresa,
                Usuario = clsSesion.staticefUsuarios.usuarioActual,
                Contrasena = clsSesion.staticefUsuarios.Contrasena
            };
            clsSesion.SessionIdEmpresa = sesion.IdEmpresa;
            // The connection string is derived from the session's company id and stored statically
            // next to SessionIdEmpresa.
            clsSesion.conexion = clsCadenas.Conexion(sesion.IdEmpresa);
            return sesion;
        }
    }
}
