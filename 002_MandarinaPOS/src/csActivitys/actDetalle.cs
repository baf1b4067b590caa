using System;
using System.Collections.Generic;
using System.IO;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.App;

using libSelvenix;

using Mandarina_POS.cs_Componentes;
using static Mandarina_POS.dirLibrerias.clsHelpersAndroid;
using static libSelvenix.clsHelpers;


namespace Mandarina_POS.csActivitys
{
    [Activity(Theme = "@style/AppTheme.NoActionBar")]
    public class actDetalle : AppCompatActivity
    {
        #region "Atributos"
        #region Componentes
        private ImageButton imageButtonRestarCantidad;
        private ImageButton imageButtonSumarCantidad;
        private componenteDatosArticulo componenteDatosArticuloPrecioUnitario;
        private componenteDatosArticulo componenteDatosArticuloDescuento;
        private componenteDatosArticulo componenteDatosArticuloDescripcionExtensa;
        private componenteMandarinaSpinner componenteMandarinaSpinnerPrecios;
        private ImageView ImageViewArticulo;
        private List<decimal> preciosPermitidos = new List<decimal>();
        #endregion Componentes
        #region EntidadesBD
        private efArticulosArchivos imagenesArticulo;
        #endregion EntidadesBD
        #region Vistas
        private AndroidX.AppCompat.Widget.AppCompatButton appCompatButtonGuardar;

        private EditText editTextCantidad;
        private EditText editTextPrecioUnitario;
        private EditText editTextDescuento;
        private TextView textViewDescripcion;
        #endregion Vistas
        #endregion Atributos
        #region "Sobreescritos"
        /// <summary>
        /// Método sobrescrito que se ejecuta cuando se muestra el ActionBar solicitado en la actividad.
        /// </summary>
        /// <param name="item">Elemento capturado</param>
        /// <returns></returns>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the Home/Up button is handled here. Every other item goes straight to the base
            // class.
            switch (item.ItemId)
            {
                // Respond to the action bar's Up/Home button
                case Android.Resource.Id.Home:
                    try
                    {
                        regresar();
                    }
                    catch (Exception ex)
                    {
                        ManejoError(ex, this);
                    }
                    break;
            }
            // The base class is called even after Finish.
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Método sobrescrito que se ejecuta antes de mostrar la vista.
        /// </summary>
        /// <param name="savedInstanceState">Bundle de entrada</param>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.lytActDetalle);
            inicializarValores();
        }
        #endregion
        #region "Metodos"
        /// <summary>
        /// Método que agrega un precio al spinner de precios.
        /// </summary>
        /// <param name="identificador">Número de precio a evaluar si es asigandado</param>
        /// <param name="valor">Valor de dinero</param>
        /// <param name="limiteInferior">Número del precio más bajo seleccionable</param>
        /// <param name="limiteSuperior">Número del precio más alto seleccionable</param>
        private void agregarPreciosPermitidos(int identificador, decimal valor, int limiteInferior, int limiteSuperior)
        {
            // Both limits are inclusive price numbers. With limits 2 and 4, Precio2, Precio3 and
            // Precio4 are offered, in that order.
            if (identificador >= limiteInferior && identificador <= limiteSuperior)
                preciosPermitidos.Add(valor);

            // Both limits at zero mean the user may pick any price. The range check above cannot
            // match then, because the numbers passed are 1 to 5, so no price is added twice.
            if (limiteInferior == 0 && limiteSuperior == 0)
                preciosPermitidos.Add(valor);
        }
        /// <summary>
        /// Método que actualiza el descuento capturado y recalcula los importes.
        /// </summary>
        private void cambiarDescuento()
        {
            // A failed parse leaves the value at 0. Clearing the discount field therefore sets the
            // discount to 0 rather than keeping the old one.
            decimal.TryParse(componenteDatosArticuloDescuento.editTextTexto.Text.ToString(), out decimal quantity);
            desgloseConsultado.DescuentoCapturado = quantity;
            calcularImportes();
        }
        /// <summary>
        /// Método que actualiza el precio capturado con el precio seleccionado en pantalla
        /// y recalcula los importes.
        /// </summary>
        private void cambiarPrecioUnitario()
        {
            decimal.TryParse((string)componenteMandarinaSpinnerPrecios.SpinnerComponenteMandarinaSpinner.SelectedItem, out decimal quantity);
            desgloseConsultado.PrecioCapturado = quantity;
            calcularImportes();
        }
        /// <summary>
        /// Método que incrementa la cantidad del artículo en pantalla.
        /// </summary>
        private void sumarCantidad()
        {
            if (string.IsNullOrWhiteSpace(editTextCantidad.Text.ToString())) return;

            // If the text is not a number, quantity stays 0 and the field is reset to "0".
            // Otherwise 2.5 becomes 3.5.
            if (decimal.TryParse(editTextCantidad.Text.ToString(), out decimal quantity))
            {
                quantity++;
            }
            // Writing the text also fires EditTextCantidad_TextChanged, so the amounts are
            // recalculated twice for one tap.
            editTextCantidad.Text = quantity.ToString();
            cambiarCantidad(quantity);
        }
        /// <summary>
        /// Método que decrementa la cantidad del artículo en pantalla.
        /// </summary>
        private void restarCantidad()
        {
            if (string.IsNullOrWhiteSpace(editTextCantidad.Text.ToString())) return;

            if (decimal.TryParse(editTextCantidad.Text.ToString(), out decimal quantity))
            {
                // The quantity never goes below zero. A value of 1 or less, such as 0.5, becomes 0.
                if (quantity <= 1)
                    quantity = 0;
                else quantity--;
            }
            editTextCantidad.Text = quantity.ToString();
            cambiarCantidad(quantity);
        }

        /// <summary>
        /// Método que convierte los bits de la imagen del artículo en Base64 en una imagen a mostrar
        /// </summary>
        private void cargarImagen()
        {
            if (imagenesArticulo == null) return;
            // The stored file content goes through clsHelpers.desEncriptarB64 before it is decoded
            // as a bitmap. The stream is disposed once the bitmap is built.
            using (MemoryStream ms = new MemoryStream(clsHelpers.desEncriptarB64(imagenesArticulo.Archivo, true)))
            {
                Bitmap bitmap = BitmapFactory.DecodeStream(ms);
                ImageViewArticulo.SetImageBitmap(bitmap);
            }
        }
        /// <summary>
        /// Método que crea un intento sin parámetros  para mostrarse como cancelado.
        /// </summary>
        private void regresar()
        {
            // The result is Canceled with an empty intent, so the caller gets no "desglose" and
            // the line edits are dropped.
            Intent intent = new Intent();
            this.SetResult(Result.Canceled, intent);
            Finish();
        }
        /// <summary>
        /// Método que actualiza la interfaz de usuario en base al desglose consultado.
        /// </summary>
        private void cargarVista()
        {
            // The article is read again from the catalog to get its five prices. Only the line's
            // IdArticulo is taken from the passed line.
            var articuloDesglose = new clsCatalogos<efArticulos>(App.SessionConexiones, App.SessionModeloSesion).consultar(desgloseConsultado.IdArticulo);


            // The current user's permissions supply the price range used below.
            var econsultaPreciosPermitidosUsuario = App.SessionPermisosUsuarioActual;


            agregarPreciosPermitidos(1, articuloDesglose.Precio1, econsultaPreciosPermitidosUsuario.LimiteInferiorPrecio, econsultaPreciosPermitidosUsuario.LimiteSuperiorPrecio);
            agregarPreciosPermitidos(2, articuloDesglose.Precio2, econsultaPreciosPermitidosUsuario.LimiteInferiorPrecio, econsultaPreciosPermitidosUsuario.LimiteSuperiorPrecio);
            agregarPreciosPermitidos(3, articuloDesglose.Precio3, econsultaPreciosPermitidosUsuario.LimiteInferiorPrecio, econsultaPreciosPermitidosUsuario.LimiteSuperiorPrecio);
            agregarPreciosPermitidos(4, articuloDesglose.Precio4, econsultaPreciosPermitidosUsuario.LimiteInferiorPrecio, econsultaPreciosPermitidosUsuario.LimiteSuperiorPrecio);
            agregarPreciosPermitidos(5, articuloDesglose.Precio5, econsultaPreciosPermitidosUsuario.LimiteInferiorPrecio, econsultaPreciosPermitidosUsuario.LimiteSuperiorPrecio);

            // The spinner lists only the allowed prices, in Precio1..Precio5 order. Android
            // reports an initial selection once the spinner is laid out, so the line's own price is
            // preselected when it is listed; otherwise PrecioCapturado is set to the first allowed
            // price through cambiarPrecioUnitario.
            ArrayAdapter<decimal> adaptador = new ArrayAdapter<decimal>(this, Android.Resource.Layout.SimpleSpinnerItem, preciosPermitidos);
            adaptador.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            componenteMandarinaSpinnerPrecios.SpinnerComponenteMandarinaSpinner.Adapter = adaptador;
            int indicePrecio = preciosPermitidos.FindIndex(p => p == desgloseConsultado.PrecioCapturado);
            if (indicePrecio >= 0)
                componenteMandarinaSpinnerPrecios.SpinnerComponenteMandarinaSpinner.SetSelection(indicePrecio);

            // Setting these texts fires the TextChanged handlers, which recalculate the totals
            // with the values just loaded.
            textViewDescripcion.Text = desgloseConsultado.Descripcion;
            editTextCantidad.Text = desgloseConsultado.CantidadCapturada.ToString();
            componenteDatosArticuloDescuento.editTextTexto.Text = desgloseConsultado.DescuentoCapturado.ToString();
            componenteDatosArticuloDescripcionExtensa.editTextTexto.Text = desgloseConsultado.DescripcionExtensa;

            cargarImagen();
        }
        /// <summary>
        /// Método que selecciona el total de la información del componente editText.
        /// </summary>
        /// <param name="sender">Objeto editText</param>
        private void focusEditTextCantidad(object sender)
        {
            var editText = sender as EditText;
            // Post defers SelectAll until the focus change has been handled, so the new value
            // replaces the old one when typed.
            editText.Post(() => editText.SelectAll());
        }
        /// <summary>
        /// Método que calcula los importes de forma local en base al artículo seleccionado.
        /// </summary>
        private void calcularImportes()
        {

            var claseDocumentos = new clsDocumentos<efDesglose>(App.SessionConexiones, App.SessionModeloSesion);
            // The returned line replaces the field, so any other reference to the previous
            // instance no longer reflects the totals.
            this.desgloseConsultado = claseDocumentos.calcularImportes(desgloseConsultado);

            this.actualizarTotal();
        }
        /// <summary>
        /// Método que actualiza la cantidad capturada del artículo y recalcula los importes.
        /// </summary>
        /// <param name="valorDecimal">La cantidad capturada</param>
        private void cambiarCantidad(decimal valorDecimal)
        {
            // Negative quantities are dropped, and the line keeps its previous quantity.
            if (valorDecimal < 0)
                return;

            desgloseConsultado.CantidadCapturada = valorDecimal;
            calcularImportes();
        }
        /// <summary>
        /// Método que muestra el total del desglose en el botón de guardar.
        /// </summary>
        private void actualizarTotal()
        {
            // The save button doubles as the line total display and is refreshed after every
            // recalculation.
            appCompatButtonGuardar.Text = desgloseConsultado.Total.ToString();
        }
        /// <summary>
        /// Método que carga los argumentos desde el intent.
        /// </summary>
        private void cargarVariables()
        {
            // The intent must carry "nombreDocumento" and "desglose". Without them, Extras or the
            // strings are null and loading fails.
            var nombreDocumento = this.Intent.Extras.GetString("nombreDocumento");
            tipoDocumento = nombreDocumento.convertir<enumDocumento>().Value;

            var xmlDesglose = this.Intent.Extras.GetString("desglose");
            // The line arrives as XML, and Save returns it under the same "desglose" key.
            desgloseConsultado = xmlDesglose.modeloDeUnXml<efDesglose>();
        }
        /// <summary>
        /// Método que busca referencias de los objetos de la interfaz gráfica y los enlaza a un elemento disponible.
        /// </summary>
        private void cargarVistas()
        {
            imageButtonSumarCantidad = FindViewById<ImageButton>(Resource.Id.imageButtonSumarCantidad);
            imageButtonSumarCantidad.Click += ImageButtonSumarCantidad_Click;

            imageButtonRestarCantidad = FindViewById<ImageButton>(Resource.Id.imageButtonRestarCantidad);
            imageButtonRestarCantidad.Click += ImageButtonRestarCantidad_Click;

            componenteMandarinaSpinnerPrecios = FindViewById<componenteMandarinaSpinner>(Resource.Id.componenteMandarinaSpinnerPrecios);
            componenteMandarinaSpinnerPrecios.SpinnerComponenteMandarinaSpinner.ItemSelected += SpinnerComponenteMandarinaSpinner_ItemSelected;
            
            componenteDatosArticuloDescuento = FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloDescuento);
            componenteDatosArticuloDescuento.editTextTexto.TextChanged += EditTextTexto_TextChanged1;
            // Discount and quantity share one focus handler, which selects all of the text on
            // focus.
            componenteDatosArticuloDescuento.editTextTexto.FocusChange += editTextcambioFocus;

            componenteDatosArticuloDescripcionExtensa = FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloDescripcionExtensa);

            ImageViewArticulo = FindViewById<ImageView>(Resource.Id.ImageViewArticulo);

            appCompatButtonGuardar = FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.appCompatButtonGuardar);
            appCompatButtonGuardar.Click += AppCompatButtonGuardar_Click;


            editTextCantidad = FindViewById<EditText>(Resource.Id.editTextCantidad);
            editTextCantidad.TextChanged += EditTextCantidad_TextChanged;
            editTextCantidad.FocusChange += editTextcambioFocus;

            textViewDescripcion = FindViewById<TextView>(Resource.Id.textViewDescripcion);


            toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            // Home-as-up shows the Up arrow, whose taps reach OnOptionsItemSelected as
            // Android.Resource.Id.Home.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
        }
        /// <summary>
        /// Método que inicializa las vistas, variables y el artículo desglosado para consultar.
        /// </summary>
        private void inicializarValores()
        {
            // The order matters. Views must exist before handlers run, and cargarVariables must
            // fill desgloseConsultado before cargarDesglose reads IdArticulo from it.
            cargarVistas();
            cargarVariables();
            cargarDesglose();
        }
        /// <summary>
        /// Método principal que consulta el artículo desde el registro en documento.
        /// </summary>
        private void cargarDesglose()
        {
            var claseImagenesArticulo = new clsCatalogos<efArticulosArchivos>(App.SessionConexiones, App.SessionModeloSesion);

            // Single quotes are doubled so the id stays inside the quoted SQL literal. A null id
            // becomes an empty string, which gives an empty match.
            var idArticulo = (desgloseConsultado.IdArticulo?.ToString() ?? string.Empty).Replace("'", "''");
            // Records whose Estatus is 0 are excluded.
            var where = $"IdElemento = '{idArticulo}' AND Estatus NOT LIKE 0";
            var eConsultaArchivos = claseImagenesArticulo.consultar("articulosarchivos", where, "");

            if (eConsultaArchivos.Count > 0)
            {
                // Only the first matching file is shown. With no match, imagenesArticulo stays
                // null and cargarImagen does nothing.
                imagenesArticulo = eConsultaArchivos[0];
            }

            cargarVista();
        }
        #endregion Métodos
        #region EventosHandler
        /// <summary>
        /// Metodo handler que se dispara cuando se cambia el precio en el componente spinner.
        /// </summary>
        /// <param name="sender">Spiner afectado</param>
        /// <param name="e">Eventos a controlar</param>
        private void SpinnerComponenteMandarinaSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                cambiarPrecioUnitario();
            }
            catch (Exception ex)
            {
                ManejoError(ex, this);
            }
        }
        private void EditTextTexto_TextChanged1(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                cambiarDescuento();
            }
            catch (Exception ex)
            {
                ManejoError(ex, this);
            }
        }
        /// <summary>
        /// Metodo handler que se dispara cuando el cambia el precio en el componente editText.
        /// </summary>
        /// <param name="sender">EditText afectado</param>
        /// <param name="e">Eventos a controlar</param>
        private void EditTextTexto_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                cambiarPrecioUnitario();
            }
            catch (Exception ex)
            {
                ManejoError(ex, this);
            }
        }
        /// <summary>
        /// Metodo handler que se dispara cuando el usuario pulsa el botón de sumar cantidad.
        /// </summary>
        /// <param name="sender">ImageButton afectado</param>
        /// <param name="e">Eventos a controlar</param>
        private void ImageButtonSumarCantidad_Click(object sender, EventArgs e)
        {
            try
            {
                sumarCantidad();
            }
            catch (Exception ex)
            {
                ManejoError(ex, this);
            }
        }
        /// <summary>
        /// Metodo handler que se dispara cuando el usuario pulsa el botón de restar cantidad.
        /// </summary>
        /// <param name="sender">ImageButton afectado</param>
        /// <param name="e">Eventos a controlar</param>
        private void ImageButtonRestarCantidad_Click(object sender, EventArgs e)
        {
            try
            {
                restarCantidad();
            }
            catch (Exception ex)
            {
                ManejoError(ex, this);
            }
        }
        /// <summary>
        /// Metodo handler que se dispara cuando el editText de la cantidad tiene o pierde el foco.
        /// </summary>
        /// <param name="sender">EditText afectado</param>
        /// <param name="e">Eventos a controlar</param>
        private void editTextcambioFocus(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            try
            {
                if (e.HasFocus)
                {
                    focusEditTextCantidad(sender);
                }
            }
            catch (Exception ex)
            {
                ManejoError(ex, this);
            }
        }
        /// <summary>
        /// Metodo handler que se dispara cuando el texto del editText de la cantidad es cambiado.
        /// Por el cambio del texto se actualiza la cantidad a buscar sin actualizar el texto del editText.
        /// </summary>
        /// <param name="sender">EditText afectado</param>
        /// <param name="e">Eventos a controlar</param>
        private void EditTextCantidad_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                // A blank field is ignored, so the line keeps its last quantity while the user
                // retypes. Text that does not parse is ignored as well.
                if (string.IsNullOrWhiteSpace(e.Text.ToString()))
                    return;

                if (decimal.TryParse(e.Text.ToString(), out decimal quantity))
                {
                    cambiarCantidad(quantity);
                }
            }
            catch (Exception ex)
            {
                ManejoError(ex, this);
            }
        }
        private void AppCompatButtonGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                var intent = new Intent();
                // The whole line, with its recalculated amounts, is serialized back to XML for the
                // calling screen.
                var desgloseXml = clsHelpers.xmlDeUnModelo<efDesglose>(desgloseConsultado);
                intent.PutExtra("desglose", desgloseXml);
                // Ok tells the caller to take the updated line from the "desglose" extra.
                this.SetResult(Result.Ok, intent);
                Finish();
            }
            catch (Exception ex)
            {
                ManejoError(ex, this);
            }
        }
        #endregion 
        #region Variables
        string idDesglose;
        private enumDocumento tipoDocumento;
        private efDesglose desgloseConsultado;
        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        #endregion Variables
    }
}
