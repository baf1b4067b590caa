using System.Collections.Generic;
using Xamarin.Essentials;

using libSelvenix;
using static libSelvenix.MandarinaEnum;
using Google.Android.Material.TextField;
using Android.Webkit;
using Android.App;

namespace Mandarina_POS.cls_Comun
{
    /// <summary>
    /// Process-wide static session state, shared by every screen.
    /// </summary>
    public class clsSesion
    {
        public static string SessionToken { get; set; } = string.Empty;
        public static string SessionIdEmpresa { get; set; } = string.Empty;
        public static string MacSession { get; set; }  = string.Empty;


        public clsSesion()
        {

        }

        /// <summary>
        /// Starts with branch 000001 so its fields are never null before login.
        /// </summary>
        public static libSelvenix.modSesion Sessionactual =  new libSelvenix.modSesion { IdSucursal = "000001"}; // se inicializa todo para evilar problemas de nulll o cocas raras por ahora
        /// <summary>
        /// Connections are built when the type initializes, using an empty company id.
        /// </summary>
        public static List<libSelvenix.modConexiones> conexion = cls_Comun.clsCadenas.Conexion(""); // Se llama a la conexion de la clase global y se almacena en lista

        public class staticefUsuarios
        {
           public static  string usuarioActual = string.Empty;
            public static string Contrasena = string.Empty;
            public static string idEmpresa = string.Empty;
            public static string idSucursal = string.Empty;
            public static string idTerminal = string.Empty;
        }


        public static string UsuarioActual = null; // variable que almacenara el usuario actual desencriptador
    }



}
