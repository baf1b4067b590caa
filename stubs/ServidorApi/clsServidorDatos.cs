// Stands in for the backend REST server that clsClienteApi calls: the server's own data, held in two
// SQLite files (accounts and branch) that the library's classes open, and the bearer tokens it issued.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using libSelvenix;

namespace ServidorApi
{
    public class clsServidorDatos
    {
        public const string IdSucursal = "000001";
        private readonly string cadenaCuentas;
        private readonly string cadenaSucursal;

        public clsServidorDatos(string carpetaDatos)
        {
            Directory.CreateDirectory(carpetaDatos);
            cadenaCuentas = "Data Source=" + Path.Combine(carpetaDatos, "cuentas.db");
            cadenaSucursal = "Data Source=" + Path.Combine(carpetaDatos, "sucursal.db");
            // The branch tables must be the first ones created in the branch file: EnsureCreated
            // does nothing on a file that already holds tables.
            new clsAD<efSucursales>(cadenaSucursal, sesion(""), false).consultar();
            new clsAD<efUsuarios>(cadenaCuentas, sesion("")).consultar();
        }

        /// <summary>
        /// The connection list the library's classes take, encrypted as they expect it.
        /// </summary>
        public List<modConexiones> conexiones()
        {
            return new List<modConexiones>
            {
                new modConexiones
                {
                    Master = clsHelpers.encriptarAES(cadenaCuentas),
                    Admin = clsHelpers.encriptarAES(cadenaCuentas),
                    Usuario = clsHelpers.encriptarAES(cadenaSucursal),
                    Prefijo = "srv",
                    IdEmpresa = ""
                }
            };
        }

        /// <summary>
        /// A new session per library object: several library constructors change the session.
        /// </summary>
        public modSesion sesion(string usuario)
        {
            string idEmpresa = "";
            string numeroLicencia = "";
            if (usuario != "")
            {
                efUsuarios datosUsuario = consultarUsuario(usuario);
                if (datosUsuario != null)
                {
                    idEmpresa = datosUsuario.IdEmpresa ?? "";
                    numeroLicencia = datosUsuario.NumeroLicencia ?? "";
                }
            }
            return new modSesion
            {
                Usuario = usuario,
                Contrasena = "",
                IdEmpresa = idEmpresa,
                IdSucursal = IdSucursal,
                IdTerminal = "",
                NumeroLicencia = numeroLicencia,
                ZonaHoraria = 0
            };
        }

        public clsAD<T> cuentas<T>(string usuario) where T : class
        {
            return new clsAD<T>(cadenaCuentas, sesion(usuario));
        }

        public clsAD<T> sucursal<T>(string usuario) where T : class
        {
            return new clsAD<T>(cadenaSucursal, sesion(usuario), false);
        }

        public efUsuarios consultarUsuario(string usuario)
        {
            return new clsAD<efUsuarios>(cadenaCuentas, new modSesion { IdSucursal = IdSucursal })
                .consultar().FirstOrDefault(u => u.Usuario == usuario);
        }

        /// <summary>
        /// Plain sign-in: the user must exist, be active and carry the password as the library
        /// stores it (clsHelpers.encriptarContrasena).
        /// </summary>
        public string emitirToken(string usuario, string contrasena)
        {
            usuario = (usuario ?? "").ToLower().Trim();
            if (usuario == "" || string.IsNullOrEmpty(contrasena))
                throw new Exception("Usuario o contraseña incorrectos");
            efUsuarios datosUsuario = consultarUsuario(usuario);
            if (datosUsuario == null || datosUsuario.Estatus != 1 || datosUsuario.Contrasena != clsHelpers.encriptarContrasena(contrasena))
                throw new Exception("Usuario o contraseña incorrectos");

            string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32)).ToLower();
            DateTime ahora = DateTime.Now;
            cuentas<efConfiguraciones>("").agregar(new efConfiguraciones
            {
                Id = "TokenApi" + token,
                Dato = "TokenApi",
                Valor = usuario,
                Usuario = usuario,
                Tipo = "Avanzada",
                Descripcion = "Token emitido por el servidor",
                UsuarioCreacion = usuario,
                FechaCreacion = ahora,
                FechaModificacion = ahora,
                FechaActualizacion = ahora,
                FechaSincronizacion = ahora
            });
            return token;
        }

        /// <summary>
        /// The user a token was issued to, or "" when the server did not issue it.
        /// </summary>
        public string usuarioDelToken(string token)
        {
            if (string.IsNullOrEmpty(token))
                return "";
            efConfiguraciones registro = cuentas<efConfiguraciones>("").consultar("TokenApi" + token);
            if (registro == null || registro.Dato != "TokenApi")
                return "";
            return registro.Valor;
        }
    }
}
