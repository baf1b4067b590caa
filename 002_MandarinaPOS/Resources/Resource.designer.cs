// Stands in for the Resource.designer.cs that the Xamarin.Android build generates from Resources/:
// one constant per resource, written as the build writes it. Ids that the code uses as numbers keep
// those numbers here.
namespace Mandarina_POS
{
    public partial class Resource
    {
        public partial class Animation
        {
            public const int Escalacion_Entrada = 2130771968;
            public const int Rotacion_Entrada = 2130771969;
        }

        public partial class Array
        {
            public const int precioPreferente = 2130903040;
        }

        public partial class Attribute
        {
            public const int hintTexto = 2130968576;
            public const int imagen = 2130968577;
            public const int tipoEntrada = 2130968578;
        }

        public partial class Drawable
        {
            public const int ic_arrow_back_black_24dp = 2131230720;
        }

        public partial class Id
        {
            public const int action_guardar = 2131361792;
            public const int agregarCatalogo = 2131361793;
            public const int ajustes = 2131361794;
            public const int appCompatButtonGuardar = 2131361795;
            public const int btnAceptar = 2131361796;
            public const int btnAceptarCambio = 2131361797;
            public const int btnAceptarCliente = 2131361798;
            public const int btnAceptarDialogCliente = 2131361799;
            public const int btnCancelarSeleccion = 2131361800;
            public const int btnEntrar = 2131296339;
            public const int btnGenerarFacturaTexto = 2131361801;
            public const int btnLogin = 2131296343;
            public const int btnMasOpciones = 2131361802;
            public const int btnRegistrarCuenta = 2131296340;
            public const int btnSiguienteTabulador = 2131361803;
            public const int BuscarCodigo = 2131361804;
            public const int buscarConsultaAvanzadaIcon = 2131361805;
            public const int buscarConsultaIcon = 2131361806;
            public const int busquedaArticulos = 2131361807;
            public const int busquedaReporte = 2131296560;
            public const int buttonAceptar = 2131361808;
            public const int buttonAceptarCambio = 2131361809;
            public const int buttonCobrar = 2131361810;
            public const int buttonCobroDocumento = 2131361811;
            public const int buttonExportar = 2131362109;
            public const int buttonGuardarLicencia = 2131361812;
            public const int buttonRegistrarMac = 2131361813;
            public const int checkBoxAcumular = 2131361814;
            public const int checkBoxDatosArticuloVentaCaja = 2131361815;
            public const int checkBoxDatosArticuloVentaFraccion = 2131361816;
            public const int checkBoxDatosArticuloVentaPesada = 2131361817;
            public const int checkBoxDatosArticuloVentaReceta = 2131361818;
            public const int checkBoxDatosClienteNotificarFinanzas = 2131361819;
            public const int checkBoxMostrarContrasena = 2131296358;
            public const int cmbAgrupado = 2131361820;
            public const int cmbCondicion1 = 2131361821;
            public const int cmbCondicion2 = 2131361822;
            public const int cmbCriterio1 = 2131361823;
            public const int cmbCriterio2 = 2131361824;
            public const int cmbExtensionArchivo = 2131296376;
            public const int cmbFormaOrdenar = 2131361825;
            public const int cmbOrdenar = 2131361826;
            public const int cmbVariable = 2131361827;
            public const int componentDatosArticuloClasificacion = 2131361828;
            public const int componentDatosArticuloClaveProducto = 2131361829;
            public const int componentDatosArticuloClaveUnidadMedida = 2131361830;
            public const int componentDatosArticuloCodigo = 2131361831;
            public const int componentDatosArticuloCodigoBarras = 2131361832;
            public const int componentDatosArticuloCodigoBarrasCaja = 2131361833;
            public const int componentDatosArticuloCodigoGrupo = 2131361834;
            public const int componentDatosArticuloCodigosProveedor = 2131361835;
            public const int componentDatosArticuloCodigoUnidadCaja = 2131361836;
            public const int componentDatosArticuloCosto = 2131361837;
            public const int componentDatosArticuloCostoCaja = 2131361838;
            public const int componentDatosArticuloCostoPromedio = 2131361839;
            public const int componentDatosArticuloCostoPromedioCaja = 2131361840;
            public const int componentDatosArticuloDescripcion = 2131361841;
            public const int componentDatosArticuloIEPS = 2131361842;
            public const int componentDatosArticuloIVA = 2131361843;
            public const int componentDatosArticuloPiezasPorCaja = 2131361844;
            public const int componentDatosArticuloPrecio0 = 2131361845;
            public const int componentDatosArticuloPrecio1 = 2131361846;
            public const int componentDatosArticuloPrecio2 = 2131361847;
            public const int componentDatosArticuloPrecio3 = 2131361848;
            public const int componentDatosArticuloPrecio4 = 2131361849;
            public const int componentDatosArticuloPrecio5 = 2131361850;
            public const int componentDatosArticuloPrecioCaja1 = 2131361851;
            public const int componentDatosArticuloPrecioCaja2 = 2131361852;
            public const int componentDatosArticuloPrecioCaja3 = 2131361853;
            public const int componentDatosArticuloPrecioCaja4 = 2131361854;
            public const int componentDatosArticuloPrecioCaja5 = 2131361855;
            public const int componentDatosArticuloTipo = 2131361856;
            public const int componentDatosArticuloUbicacion = 2131361857;
            public const int componentDatosArticuloUltimoCosto = 2131361858;
            public const int componentDatosClienteCalle = 2131361859;
            public const int componentDatosClienteCelular = 2131361860;
            public const int componentDatosClienteCodigo = 2131361861;
            public const int componentDatosClienteCodigoPostal = 2131361862;
            public const int componentDatosClienteCodigoReferencia = 2131361863;
            public const int componentDatosClienteColonia = 2131361864;
            public const int componentDatosClienteEntidadFederativa = 2131361865;
            public const int componentDatosClienteLimiteCredito = 2131361866;
            public const int componentDatosClienteLocalidad = 2131361867;
            public const int componentDatosClienteMunicipio = 2131361868;
            public const int componentDatosClienteNombreEmpresa = 2131361869;
            public const int componentDatosClienteNumeroExterior = 2131361870;
            public const int componentDatosClienteNumeroInterior = 2131361871;
            public const int componentDatosClientePais = 2131361872;
            public const int componentDatosClientePuntos = 2131361873;
            public const int componentDatosClienteTelefono = 2131361874;
            public const int componentDatosProductoUltimoCostoCaja = 2131361875;
            public const int componenteDatosArticuloDescripcionExtensa = 2131361876;
            public const int componenteDatosArticuloDescuento = 2131361877;
            public const int componenteDatosArticuloEsquemaCodigoSerie = 2131361878;
            public const int componenteDatosArticuloInventarioAdicional1 = 2131361879;
            public const int componenteDatosArticuloInventarioAdicional2 = 2131361880;
            public const int componenteDatosArticuloInventarioAdicional3 = 2131361881;
            public const int componenteDatosArticuloInventarioAdicional4 = 2131361882;
            public const int componenteDatosArticuloInventarioAdicional5 = 2131361883;
            public const int componenteDatosArticuloInventarioAntiguo = 2131361884;
            public const int componenteDatosArticuloInventarioMinimo = 2131361885;
            public const int componenteDatosArticuloInventarioOptimo = 2131361886;
            public const int componenteDatosArticuloInventarioReciente = 2131361887;
            public const int componenteDatosClienteCodigoEntidad = 2131361888;
            public const int componenteDatosClienteCodigoPais = 2131361889;
            public const int componenteDatosClienteCodigoPostal = 2131361890;
            public const int componenteDatosClienteColonia = 2131361891;
            public const int componenteDatosClienteEntidadFederativa = 2131361892;
            public const int componenteDatosClienteLocalidad = 2131361893;
            public const int componenteDatosClienteMetodoPagoFiscal = 2131361894;
            public const int componenteDatosClienteMunicipio = 2131361895;
            public const int componenteDatosClientePais = 2131361896;
            public const int componenteDatosClienteRazonSocial = 2131361897;
            public const int componenteDatosClienteRFC = 2131361898;
            public const int componenteDatosRegimenFiscal = 2131361899;
            public const int componenteMandarinaSpinnerPrecios = 2131361900;
            public const int condicionesReporte = 2131296558;
            public const int configuracionReporte = 2131296557;
            public const int editTextCantidad = 2131361901;
            public const int editTextContrasena = 2131296498;
            public const int editTextFormatoImpresion = 2131361902;
            public const int editTextObservaciones = 2131361903;
            public const int editTextTexto = 2131361904;
            public const int editTextUsuario = 2131296503;
            public const int editTextValorCondicion1 = 2131361905;
            public const int editTextValorCondicion2 = 2131361906;
            public const int editTextValorCondicion4 = 2131361907;
            public const int facBtnAceptar = 2131361908;
            public const int imageButtonBuscarCliente = 2131361909;
            public const int imageButtonEditarCliente = 2131361910;
            public const int imageButtonRestarCantidad = 2131361911;
            public const int imageButtonSumarCantidad = 2131361912;
            public const int imageView = 2131361913;
            public const int imageView1 = 2131361914;
            public const int ImageViewArticulo = 2131361915;
            public const int imageViewIcono = 2131361916;
            public const int imbBuscarValidacion = 2131361917;
            public const int img_archivo = 2131361918;
            public const int imgBtnIcono = 2131361919;
            public const int imgbtnSeleccionImpresora = 2131361920;
            public const int imgCarga = 2131361921;
            public const int item_linear1 = 2131361922;
            public const int item_linearCampos = 2131361923;
            public const int llayoutGenerarFactura = 2131361924;
            public const int llayoutGuardar = 2131361925;
            public const int llayoutImprimir = 2131361926;
            public const int llayoutTitulos = 2131361927;
            public const int llayoutTutorial = 2131361928;
            public const int lnlTitulos = 2131361929;
            public const int menuAbonar = 2131361930;
            public const int menuAbrirCaja = 2131361931;
            public const int menuApartado = 2131361932;
            public const int menuCerrarCaja = 2131361933;
            public const int menuCompra = 2131361934;
            public const int menuEntrada = 2131361935;
            public const int menuFactura = 2131361936;
            public const int menuFacturaVenta = 2131361937;
            public const int menuInventario = 2131361938;
            public const int menuInventarioArticulos = 2131361939;
            public const int menuListadoArticulos = 2131361940;
            public const int menuListadoClientes = 2131361941;
            public const int menuListadoEntradas = 2131361942;
            public const int menuListadoInventarios = 2131361943;
            public const int menuListadoProveedores = 2131361944;
            public const int menuListadoReportes = 2131361945;
            public const int menuListadoSalidas = 2131361946;
            public const int menuListadoVentas = 2131361947;
            public const int menuPedido = 2131361948;
            public const int menuPedidoVenta = 2131361949;
            public const int menuSalida = 2131361950;
            public const int menuSincronizar = 2131361951;
            public const int menuVenta = 2131361952;
            public const int navegadorWeb = 2131296626;
            public const int navigationViewPrincipal = 2131361953;
            public const int nuevoIcon = 2131361954;
            public const int progressBarInicioSesion = 2131296647;
            public const int progressBarLogin = 2131296649;
            public const int progressBarRegistrarTerminal = 2131361955;
            public const int rc1 = 2131361956;
            public const int recyclerView_imagenes = 2131361957;
            public const int recyclerViewDatos = 2131361958;
            public const int rllCentral = 2131361959;
            public const int search = 2131361960;
            public const int spinnerCapturaArticulo = 2131361961;
            public const int spinnerComponenteMandarinaSpinner = 2131361962;
            public const int spinnerDatosArticuloCompra = 2131361963;
            public const int spinnerDatosArticuloVenta = 2131361964;
            public const int spinnerImpuestos = 2131361965;
            public const int spinnerOtrasFormasPago = 2131361966;
            public const int spinnerPrecioPreferente = 2131361967;
            public const int spinnerTipoImpresion = 2131361968;
            public const int tabLayout = 2131361969;
            public const int tabLayoutCobros = 2131361970;
            public const int tabLayoutDatosCliente = 2131361971;
            public const int tabs_layout = 2131361972;
            public const int textFieldTexto = 2131361973;
            public const int textInputEditText1 = 2131361974;
            public const int textInputEditText10 = 2131361975;
            public const int textInputEditText100 = 2131361976;
            public const int textInputEditText1000 = 2131361977;
            public const int textInputEditText2 = 2131361978;
            public const int textInputEditText20 = 2131361979;
            public const int textInputEditText200 = 2131361980;
            public const int textInputEditText5 = 2131361981;
            public const int textInputEditText50 = 2131361982;
            public const int textInputEditText500 = 2131361983;
            public const int textInputEditTextDevolucionRetiro = 2131361984;
            public const int textInputEditTextEfectivo = 2131361985;
            public const int textInputEditTextFPEfectivo = 2131361986;
            public const int textInputEditTextFPOtros = 2131361987;
            public const int textInputEditTextFPTCredito = 2131361988;
            public const int textInputEditTextFPTDebito = 2131361989;
            public const int textInputEditTextFPVales = 2131361990;
            public const int textInputEditTextGastos = 2131361991;
            public const int textInputEditTextMonedero = 2131361992;
            public const int textInputEditTextTCredito = 2131361993;
            public const int textInputEditTextTDebito = 2131361994;
            public const int textInputEditTextTransferecia = 2131361995;
            public const int textInputEditTextVales = 2131361996;
            public const int textInputEditTextCheques = 2131362110;
            public const int tabla = 2131362111;
            public const int textViewDatosCliente = 2131361997;
            public const int textViewDescripcion = 2131361998;
            public const int textViewFecha1 = 2131361999;
            public const int textViewFecha2 = 2131362000;
            public const int textViewMensajeCambio = 2131362001;
            public const int textViewNumVersion = 2131296761;
            public const int textViewPrecioPreferente = 2131362002;
            public const int textViewSaldo = 2131362003;
            public const int textViewSubTotal = 2131362004;
            public const int textViewValidacion = 2131362005;
            public const int toolbar = 2131362006;
            public const int toolbar1 = 2131362007;
            public const int toolbar2 = 2131362008;
            public const int toolbar_articulos = 2131362009;
            public const int toolbarBuscarCliente = 2131362010;
            public const int toolbarDatosCliente = 2131362011;
            public const int toolbarReporte = 2131296775;
            public const int txtCambio = 2131362012;
            public const int txtContrasena = 2131362013;
            public const int txtDigitosLicencia = 2131362014;
            public const int txtMacAdress = 2131362015;
            public const int txtNombreTerminal = 2131362016;
            public const int txtTreeReportCampos = 2131362017;
            public const int txtUsuario = 2131362018;
            public const int viewPager = 2131362019;
            public const int viewpager_articulos = 2131362020;
            public const int ViewPagerCobros = 2131362021;
            public const int viewPagerDatosCliente = 2131362022;
        }

        public partial class Layout
        {
            public const int actCargaReporte = 2131492864;
            public const int actCerrarCaja = 2131492865;
            public const int actCobros = 2131492866;
            public const int actDocumentos = 2131492867;
            public const int activity_datos_articulo = 2131492868;
            public const int activity_datos_cliente = 2131492869;
            public const int activity_ejecutar_reporte = 2131492899;
            public const int activity_iniciar_sesion = 2131492901;
            public const int activity_inicio_sesion = 2131492902;
            public const int activity_listados = 2131492870;
            public const int activity_main = 2131492871;
            public const int activity_reporte_condiciones = 2131492872;
            public const int activityRegistrarMac = 2131492873;
            public const int cambio = 2131492874;
            public const int cardview_aged_balance_item = 2131492875;
            public const int componenteDatosArticulos = 2131492876;
            public const int componenteMandarinaSpinner = 2131492877;
            public const int cs_reportesRecordCampos = 2131492878;
            public const int cs_vista_dialogo_imagen_grande = 2131492879;
            public const int custom_dialog_image_view = 2131492880;
            public const int detalleImagen = 2131492881;
            public const int dialogBuscarCliente = 2131492882;
            public const int dialogCajaEspera = 2131492883;
            public const int dialogCambio = 2131492884;
            public const int dialogObtenerLicencia = 2131492885;
            public const int dialogOpcionesDocumento = 2131492886;
            public const int dialogUsuarioAutenticacion = 2131492887;
            public const int dialogValidacion = 2131492888;
            public const int fragment_corte_caja = 2131492889;
            public const int fragment_datos_cliente_fiscales = 2131492890;
            public const int fragment_formas_pago = 2131492891;
            public const int fragment_image = 2131492892;
            public const int fragment_otras_formas_pago = 2131492893;
            public const int fragment_tabulador = 2131492894;
            public const int item_imagen = 2131492895;
            public const int layoutDatosArticuloBasicos = 2131492896;
            public const int layoutDatosArticuloGenerales = 2131492897;
            public const int layoutDatosArticuloInventario = 2131492898;
            public const int layoutDatosArticuloPrecios = 2131492900;
            public const int layoutDatosClienteBase = 2131492903;
            public const int layoutDatosClienteFinanzas = 2131492904;
            public const int lytActDetalle = 2131492905;
            public const int progreso = 2131492906;
            public const int progress_dialog_custom = 2131492907;
            public const int splash_screen = 2131492908;
            public const int viewCargaReporte = 2131492915;
            public const int viewConfiguracionesDocumentos = 2131492909;
            public const int viewConfiguracionesReporte = 2131492914;
        }

        public partial class Menu
        {
            public const int icon_consultar = 2131623936;
            public const int iconGenerarDocumentoDeTexto = 2131623937;
            public const int menu_guardar = 2131623938;
            public const int menu_guardar_cliente = 2131623939;
            public const int menu_principal = 2131623940;
            public const int menuDocumentos = 2131623941;
            public const int menuEjecutarReporte = 2131558403;
        }

        public partial class Mipmap
        {
            public const int ic_launcher_round = 2131689472;
        }

        public partial class Navigation
        {
            public const int menu = 2131755008;
        }

        public partial class String
        {
            public const int app_name = 2131820544;
        }

        public partial class Style
        {
            public const int AppTheme_NoActionBar = 2131886080;
            public const int AppTheme_NoActionBarDocumentos = 2131886081;
        }

        public partial class Styleable
        {
            public static int[] hintComponenteDatosArticulo = new int[] { 2130968576 };
            public const int hintComponenteDatosArticulo_hintTexto = 0;
            public static int[] imagenPersonalizada = new int[] { 2130968577 };
            public const int imagenPersonalizada_imagen = 0;
            public static int[] inputTypeComponenteArticulo = new int[] { 2130968578 };
            public const int inputTypeComponenteArticulo_tipoEntrada = 0;
        }
    }
}
