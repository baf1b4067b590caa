using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Google.Android.Material.Navigation;
using libSelvenix;
using Mandarina_POS.csActivitys;
using Mandarina_POS.dirLibrerias;
using Mandarina_POS.Servicios;

namespace Mandarina_POS
{
    /// <summary>
    /// Hub reached after sign-in, terminal registration, register close and every "Home". Its side
    /// menu opens and closes the cash register, starts new documents and listings, and starts the
    /// sync service, whose "Sincronizado" broadcast shows a toast while this screen lives.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme.NoActionBar")]
    public class MainActivity : AppCompatActivity
    {
        private receptorSincronizacion receptor = new receptorSincronizacion();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);
            FindViewById<NavigationView>(Resource.Id.navigationViewPrincipal).NavigationItemSelected += NavigationView_NavigationItemSelected;
            RegisterReceiver(receptor, new IntentFilter("Sincronizado"));
        }

        protected override void OnDestroy()
        {
            UnregisterReceiver(receptor);
            base.OnDestroy();
        }

        /// <summary>
        /// Creates the open register of this terminal: Estatus 1 and an empty UsuarioCierre come
        /// from the entity defaults, which is what clsHelpersAndroid.verificarCajaActiva looks for.
        /// </summary>
        private void abrirCaja()
        {
            if (clsHelpersAndroid.verificarCajaActiva())
            {
                throw new Exception("La caja ya esta abierta");
            }
            efCorteCaja corteCaja = new efCorteCaja { UsuarioApertura = App.SessionModeloSesion.Usuario, TerminalCreacion = App.SessionModeloSesion.IdTerminal };
            App.SessionIdCaja = new clsDocumentos<efCorteCaja>(App.SessionConexiones, App.SessionModeloSesion).agregar(corteCaja);
            Toast.MakeText(this, "Caja abierta", ToastLength.Short).Show();
        }

        /// <summary>
        /// The library's verificarCajaActiva throws when this terminal has no open register or
        /// still has open sales; otherwise the register goes to the close screen as XML.
        /// </summary>
        private void cerrarCaja()
        {
            efCorteCaja corteCaja = new clsDocumentos<efCorteCaja>(App.SessionConexiones, App.SessionModeloSesion).verificarCajaActiva();
            Intent intent = new Intent(this, typeof(actCerrarCaja));
            intent.PutExtra("CorteCaja", clsHelpers.xmlDeUnModelo(corteCaja));
            StartActivity(intent);
        }

        private void abrirDocumento(enumDocumento documento)
        {
            Intent intent = new Intent(this, typeof(actDocumentos));
            intent.PutExtra("nombreDocumento", documento.ToString());
            StartActivity(intent);
        }

        /// <summary>
        /// Only the extras that are given go into the intent, so actListados keeps its defaults for
        /// the rest; modo names the bool extra (abonar, inventario, reporteEjecutado) set to true.
        /// </summary>
        private void abrirListado(string idReporte, enumCatalogo? catalogo = null, enumDocumento? documento = null, string modo = null)
        {
            Intent intent = new Intent(this, typeof(actListados));
            intent.PutExtra("idReporte", idReporte);
            if (catalogo != null)
            {
                intent.PutExtra("catalogo", catalogo.ToString());
            }
            if (documento != null)
            {
                intent.PutExtra("documento", documento.ToString());
            }
            if (modo != null)
            {
                intent.PutExtra(modo, true);
            }
            StartActivity(intent);
        }

        private void NavigationView_NavigationItemSelected(object sender, NavigationView.NavigationItemSelectedEventArgs e)
        {
            try
            {
                switch (e.MenuItem.ItemId)
                {
                    case Resource.Id.menuAbrirCaja:
                        abrirCaja();
                        break;
                    case Resource.Id.menuCerrarCaja:
                        cerrarCaja();
                        break;
                    case Resource.Id.menuSincronizar:
                        StartService(new Intent(this, typeof(servicioSincronizacion)));
                        break;
                    case Resource.Id.menuVenta:
                        abrirDocumento(enumDocumento.PuntoVenta);
                        break;
                    case Resource.Id.menuApartado:
                        abrirDocumento(enumDocumento.Apartado);
                        break;
                    case Resource.Id.menuPedidoVenta:
                        abrirDocumento(enumDocumento.PedidoPuntoVenta);
                        break;
                    case Resource.Id.menuFacturaVenta:
                        abrirDocumento(enumDocumento.FacturaPuntoVenta);
                        break;
                    case Resource.Id.menuFactura:
                        abrirDocumento(enumDocumento.Factura);
                        break;
                    case Resource.Id.menuPedido:
                        abrirDocumento(enumDocumento.Pedido);
                        break;
                    case Resource.Id.menuCompra:
                        abrirDocumento(enumDocumento.Compra);
                        break;
                    case Resource.Id.menuEntrada:
                        abrirDocumento(enumDocumento.Entradas);
                        break;
                    case Resource.Id.menuSalida:
                        abrirDocumento(enumDocumento.Salidas);
                        break;
                    case Resource.Id.menuInventario:
                        abrirDocumento(enumDocumento.Inventarios);
                        break;
                    case Resource.Id.menuListadoVentas:
                        abrirListado("ListadoVentas", null, enumDocumento.PuntoVenta);
                        break;
                    case Resource.Id.menuListadoArticulos:
                        abrirListado("ListadoArticulos", enumCatalogo.Articulos);
                        break;
                    case Resource.Id.menuListadoClientes:
                        abrirListado("ListadoClientes", enumCatalogo.Clientes);
                        break;
                    case Resource.Id.menuListadoProveedores:
                        abrirListado("ListadoProveedores", enumCatalogo.Proveedores);
                        break;
                    case Resource.Id.menuListadoEntradas:
                        abrirListado("ListadoEntradas", null, enumDocumento.Entradas);
                        break;
                    case Resource.Id.menuListadoSalidas:
                        abrirListado("ListadoSalidas", null, enumDocumento.Salidas);
                        break;
                    case Resource.Id.menuListadoInventarios:
                        abrirListado("ListadoInventarios", null, enumDocumento.Inventarios);
                        break;
                    case Resource.Id.menuListadoReportes:
                        abrirListado("ListadoEjecutarReportes", enumCatalogo.Reportes, null, "reporteEjecutado");
                        break;
                    case Resource.Id.menuAbonar:
                        // Rows are sales with a balance still to charge; picking one opens actCobros for it.
                        abrirListado("ReporteCuentasPorCobrar", null, enumDocumento.Cobro, "abonar");
                        break;
                    case Resource.Id.menuInventarioArticulos:
                        // Rows are articles; the picked ones become an inventory document.
                        abrirListado("ListadoArticulos", null, enumDocumento.Inventario, "inventario");
                        break;
                }
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        /// <summary>
        /// Receives the broadcast that servicioSincronizacion sends when its sync ends, whether it
        /// succeeded or failed.
        /// </summary>
        private class receptorSincronizacion : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
                Toast.MakeText(context, "Sincronizacion terminada", ToastLength.Short).Show();
            }
        }
    }
}
