/*
 * Downloads catalogs and documents from a remote sync endpoint into local storage, and uploads
 * salida and inventario document parts. Every method repeats the same steps: it takes the
 * connection list and the current session from clsSesion, builds a one-element address list, and
 * wraps them in a generic helper typed by the entity. It then calls descargar or subir on that
 * helper with a resource name. Catalogs go through clsCatalogos and documents through
 * clsDocumentos. Terminals and branches go through clsCuentasUsuarioEmpresas and take the token as
 * an argument. The class holds no state, and no method calls another, so the caller decides which
 * transfers run and in what order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Navigation;
using Google.Android.Material.Snackbar;
using Java.IO;
using libSelvenix;

using Xamarin.Essentials;
using static Android.Icu.Text.CaseMap;


namespace Mandarina_POS.cls_Comun
{
    /// <summary>
    /// Every method reads clsSesion.conexion, clsSesion.Sessionactual and, except the two account
    /// downloads, clsSesion.SessionToken at the moment it runs, so each call uses whatever the
    /// session holds at that time.
    /// </summary>
    public class clsSincronizar

    {


        /// <summary>
        /// Every download here swallows all exceptions in an empty catch, so a failed call
        /// returns normally and the caller cannot tell it from success; uploads rethrow.
        /// </summary>
        public void DescargarTerminales(string token)
        {
            // Unlike the other downloads, the token comes from the caller instead of the session.
            // The call goes through clsCuentasUsuarioEmpresas, which takes an extra boolean (false
            // here) and receives an entity instance instead of a resource string, with the
            // resource name given last.
            try
            {
                List<modConexiones> Conexiones = clsSesion.conexion;
                // The helpers accept a list of base addresses; each method builds its own
                // one-element list on every call.
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsCuentasUsuarioEmpresas<efTerminales> catalogo = new clsCuentasUsuarioEmpresas<efTerminales>(Conexiones, clsSesion.Sessionactual , false);
                catalogo.descargar(new efTerminales(), token, urlWebApi, "terminales");
            }
            catch (Exception excepcion)
            {

            }


        }
        public void DescargarSucursales(string token)
        {
            try
            {
                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsCuentasUsuarioEmpresas<efTerminales> catalogo = new clsCuentasUsuarioEmpresas<efTerminales>(Conexiones, clsSesion.Sessionactual , false);
                catalogo.descargar( new efSucursales(), token, urlWebApi, "sucursales");
            }
            catch (Exception excepcion)
            {

            }

        }




        public void DescargarReportes()
        {
            try
            {
                // The token is read again on every call, so a token refreshed in the session is
                // picked up by the next download without passing it in.
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                // Catalog downloads construct clsCatalogos with only the connections and the
                // session, unlike the account helper used above.
                clsCatalogos<efReportes> catalogo = new clsCatalogos<efReportes>(Conexiones, clsSesion.Sessionactual);


                // The resource string and the type argument change together from one method to the
                // next. When adding another catalog, keep them paired, as in "reportes" with
                // efReportes. The last argument is null in every download here.
                catalogo.descargar("reportes", token, urlWebApi, null);


            }
            catch (Exception ex)
            {
            }
        }

        public void DescargarReportesCampos()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                // Same sequence as DescargarReportes; only the entity type and the resource name
                // "reportescampos" differ.
                clsCatalogos<efReportesCampos> catalogo = new clsCatalogos<efReportesCampos>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("reportescampos", token, urlWebApi, null);


            }
            catch (Exception ex)
            {
            }
        }




        public void DescargarArticulos()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                // Articles, suppliers, clients and validations below follow this exact pattern,
                // each with its own entity type and resource name.
                clsCatalogos<efArticulos> catalogo = new clsCatalogos<efArticulos>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("articulos", token, urlWebApi, null);


            }
            catch (Exception ex)
            {
            }
        }

        public void DescargarProveedores()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsCatalogos<efProveedores> catalogo = new clsCatalogos<efProveedores>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("proveedores", token, urlWebApi, null);


            }
            catch (Exception ex)
            {
            }
        }


        public void DescargarClientes()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsCatalogos<efClientes> catalogo = new clsCatalogos<efClientes>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("clientes", token, urlWebApi, null);


            }
            catch (Exception ex)
            {
            }
        }



        public void DescargarValidaciones()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsCatalogos<efValidaciones> catalogo = new clsCatalogos<efValidaciones>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("validaciones", token, urlWebApi, null);


            }
            catch (Exception ex)
            {
            }
        }


        //// Documentos

        public void DescargarSalidas()
        {
            // Document downloads use clsDocumentos in place of clsCatalogos but keep the same call
            // shape, with a null last argument.
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsDocumentos<efDocumentoSalida> catalogo = new clsDocumentos<efDocumentoSalida>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("documentosalida", token, urlWebApi, null);

             
            }
            catch (Exception ex)
            {
            }
        }

        public void DescargarDesgloseSalida()
        {
            try
            {
                // Headers, desglose and detalle are separate downloads with no ordering between
                // them here; any required order comes from the caller.
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsDocumentos<efDesgloseSalida> catalogo = new clsDocumentos<efDesgloseSalida>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("desglosesalida", token, urlWebApi, null);
       
            }
            catch (Exception ex)
            {
            }
        }




        public void DescargarDetalleSalidas()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsDocumentos<efDetalleSalida> catalogo = new clsDocumentos<efDetalleSalida>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("detallesalida", token, urlWebApi, null);

                
            }
            catch (Exception ex)
            {
            }
        }



        public void DescargarInventarios()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                // The inventory document header is fetched under "documentoinventario", separately
                // from its desglose and detalle downloads below.
                clsDocumentos<efDocumentoInventario> catalogo = new clsDocumentos<efDocumentoInventario>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("documentoinventario", token, urlWebApi, null);

               
            }
            catch (Exception ex)
            {
            }
        }

        public void DescargarDesgloseInventario()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                // The type argument here is efDesgloseInventario, matching the resource name
                // "desgloseinventario"; changing either changes which entity type receives
                // inventory rows.
                clsDocumentos<efDesgloseInventario> catalogo = new clsDocumentos<efDesgloseInventario>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("desgloseinventario", token, urlWebApi, null);

               
            }
            catch (Exception ex)
            {
            }
        }


        public void DescargarDetalleInventario()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                // The type argument here is efDetalleInventario, matching the resource name
                // "detalleinventario".
                clsDocumentos<efDetalleInventario> catalogo = new clsDocumentos<efDetalleInventario>(Conexiones, clsSesion.Sessionactual);


                catalogo.descargar("detalleinventario", token, urlWebApi, null);

                
            }
            catch (Exception ex)
            {
            }
        }



        /// <summary>
        /// The method is async but contains no await, so the whole body runs synchronously on the
        /// caller's thread before the returned Task completes.
        /// </summary>
        public async Task SubirDesgloseSalidas()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsDocumentos<efDesgloseSalida> catalogo = new clsDocumentos<efDesgloseSalida>(Conexiones, clsSesion.Sessionactual);
                // The entity passed to subir is newly constructed and never populated in this
                // method.
                efDesgloseSalida desglosesalida = new efDesgloseSalida();

                
                catalogo.subir(desglosesalida,token,urlWebApi,null);

                                
            }
            catch (Exception ex)
            {
                // A bare throw keeps the original stack trace. Inside an async method the
                // exception is stored in the returned Task, so the caller sees it only when
                // awaiting or inspecting that Task.
                throw;
            }
        }


        public async Task SubirDetalleSalida()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsDocumentos<efDetalleSalida> catalogo = new clsDocumentos<efDetalleSalida>(Conexiones, clsSesion.Sessionactual);
                efDetalleSalida detallesalida = new efDetalleSalida();


                // Same upload shape as SubirDesgloseSalidas, typed to efDetalleSalida.
                catalogo.subir(detallesalida, token, urlWebApi, null);


            }
            catch (Exception ex)
            {
                throw;
            }
        }


        public async Task SubirDesgloseInventarios()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                // The inventory uploads mirror the salida uploads, using efDesgloseInventario here
                // and efDetalleInventario below, each with a fresh instance and a null last
                // argument.
                clsDocumentos<efDesgloseInventario> catalogo = new clsDocumentos<efDesgloseInventario>(Conexiones, clsSesion.Sessionactual);
                efDesgloseInventario desgloseinventario = new efDesgloseInventario();


                catalogo.subir(desgloseinventario, token, urlWebApi, null);


            }
            catch (Exception ex)
            {
                throw;
            }
        }


        public async Task SubirDetalleInventarios()
        {
            try
            {
                string token = clsSesion.SessionToken;

                List<modConexiones> Conexiones = clsSesion.conexion;
                List<string> urlWebApi = new List<string>() { "https://sync.example" };
                clsDocumentos<efDetalleInventario> catalogo = new clsDocumentos<efDetalleInventario>(Conexiones, clsSesion.Sessionactual);
                efDetalleInventario detalleinventario = new efDetalleInventario();


                catalogo.subir(detalleinventario, token, urlWebApi, null);


            }
            catch (Exception ex)
            {
                // As with the other uploads, the failure is rethrown into the returned Task
                // instead of being swallowed.
                throw;
            }
        }


       



    }
}
