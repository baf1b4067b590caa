/*
 * Android screen that creates a new article or edits an existing one, including its inventory
 * record and attached images. Setup builds four fragment tabs and an image strip, then either
 * loads the article, its inventory and its active image records for the "idArticulo" extra, or
 * starts with empty entities when that id is empty. Images come from the camera or the gallery,
 * are resized and encoded through clsHelpers, and are added or replaced through adaptadorArchivos.
 * On accept, each fragment saves its data, the article and its inventory are added or edited, and
 * image records are inserted or updated. The screen then opens the article list and closes. Errors
 * from handlers go to clsHelpersAndroid.ManejoError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Tabs;
using libSelvenix;
using Mandarina_POS.Clases;
using Mandarina_POS.cs_Adaptadores;
using Mandarina_POS.csFragments;
using Mandarina_POS.dirLibrerias;
using Xamarin.Essentials;
using Array = System.Array;

namespace Mandarina_POS.csActivitys
{
    /// <summary>
    /// Implements adaptadorArchivos.OnItemClickListener so that taps on an image in the strip reach
    /// eventoClick.
    /// </summary>
    [Activity(Label = "Datos del Articulo"
      , WindowSoftInputMode = SoftInput.AdjustPan
        , ScreenOrientation = ScreenOrientation.Portrait
        , Theme = "@style/AppTheme.NoActionBar")]
    public class actDatosArticulo : AndroidX.AppCompat.App.AppCompatActivity,adaptadorArchivos.OnItemClickListener
    {
        private const int RequestCodeTomarFoto = 1;
        private const int RequestCodeSeleccionarGaleria = 2;


        /// <summary>
        /// Holds the four tab fragments at fixed indexes 0 to 3, which actualizarDatos depends on
        /// when it casts them.
        /// </summary>
        adaptadorViewPager adaptadorViewPager ;
        ViewPager viewPagerDatosArticulo;
        ViewPager viewPagerDatosArticulo1;
        RecyclerView recyclerViewImagenes;
        AndroidX.AppCompat.Widget.Toolbar toolbarArticulos;
        AppCompatButton btnAceptar;

        /// <summary>
        /// Holds the article and inventory entities, filled in inicializarValores and written by
        /// guardarArticulo.
        /// </summary>
        public modArticulo modArticulo = new modArticulo();
        /// <summary>
        /// Image records: an empty Id marks a record not yet stored, and Estatus -1 marks a stored
        /// record whose image was replaced. The same list instance is handed to the image adapter.
        /// </summary>
        List<efArticulosArchivos> articulosArchivos = new List<efArticulosArchivos>();
        List<Bitmap> archivosArticulos = new List<Bitmap>();
        string idArticulo = string.Empty;

        EditText editTextCodigoBarras;
        EditText editTextDescripcion;
        EditText editTextPrecio1;
        EditText editTextInventarioGeneral;
        EditText editTextIva;
        EditText editTextIeps;
        EditText editTextClaveProductoServicio;

        CheckBox checkBoxVFraccion;
        CheckBox checkBoxVPesada;
        Spinner spinnerUnidadMedida;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.activity_datos_articulo);

            inicializarValores();
        }

        /// <summary>
        /// PNG is lossless, so the quality argument of 0 does not reduce image quality.
        /// </summary>
        public byte[] ConvertBitmapToByteArray(Bitmap bitmap)
        {
            byte[] bitmapData=null;
            using (var stream = new MemoryStream())
            {
                bitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
                bitmapData = stream.ToArray();
            }
            return bitmapData;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Going back opens the article list through regresar instead of only finishing.
                case global::Android.Resource.Id.Home:
                    // Aquí es donde se maneja el evento del botón de retroceso
                    try
                    {
                        regresar();
                    }
                    catch(Exception ex)
                    {
                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    

                    break;
                // The menu_guardar item starts adding a new image. It does not save the article;
                // the accept button does that.
                case Resource.Id.action_guardar:
                    try
                    {
                        agregarImagen();
                    }
                    catch (Exception ex)
                    {
                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Returns null for a null bitmap. The result is plain base64, not the clsHelpers encoding
        /// used for stored images.
        /// </summary>
        public static string ConvertBitmapToBase64(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_guardar, menu);

            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Decodes image text with clsHelpers.desEncriptarB64 and builds a Bitmap from the bytes.
        /// opcionesArchivo uses it on Archivo values that obtenerB64 produces.
        /// </summary>
        public static Bitmap Base64ToBitmap(string base64String)
        {
            using (var stream = new System.IO.MemoryStream(clsHelpers.desEncriptarB64(base64String,true)))
            {
                return BitmapFactory.DecodeStream(stream);
            }
        }


        /// <summary>
        /// Resizes the photo file with a 500 by 500 limit, compresses it to PNG and encodes it with
        /// clsHelpers.encriptarB64, passing the file's ContentType along.
        /// </summary>
        private string obtenerB64(FileResult foto)
        {
            Bitmap imagenRedimensionada = clsHelpersAndroid.RedimensionarImagen(foto.FullPath, 500, 500);
            string extension = foto.ContentType;
            return clsHelpers.encriptarB64(this.ConvertBitmapToByteArray(imagenRedimensionada), extension);
        }

        /// <summary>
        /// Opens actListados on the article catalog, then finishes this activity so it leaves the
        /// back stack.
        /// </summary>
        private void regresar()
        {
            Intent intentFolios = new Intent(this, typeof(actListados));
            intentFolios.PutExtra("idReporte", "ListadoArticulos");
            intentFolios.PutExtra("catalogo", enumCatalogo.Articulos.ToString());
            this.StartActivity(intentFolios);
            this.Finish();
        }

        /// <summary>
        /// A stored record (non-empty Id) is deleted from storage right away. An unsaved one is
        /// only removed from the adapter at the tapped position.
        /// </summary>
        private void eliminarArchivo(efArticulosArchivos archivo, int posicion)
        {
            adaptadorArchivos adapter = this.recyclerViewImagenes.GetAdapter() as adaptadorArchivos;
            var clsArticulos = new clsCatalogos<efArticulosArchivos>(App.SessionConexiones, App.SessionModeloSesion);
            if (archivo.Id != "")
            {
                clsArticulos.eliminar(archivo);
            }
            adapter.eliminarArchivo(posicion);
        }

        /// <summary>
        /// Shows the image stretched to exactly 800 by 800. Editar reopens the source chooser with
        /// this record and position so its image is replaced in place. Eliminar removes it.
        /// </summary>
        private void opcionesArchivo(efArticulosArchivos archivo, int posicion)
        {
            View viewImagen = this.LayoutInflater.Inflate(Resource.Layout.custom_dialog_image_view, null);
            ImageView imageView = viewImagen.FindViewById<ImageView>(Resource.Id.imageView1);
            Bitmap bitmap = Bitmap.CreateScaledBitmap(actDatosArticulo.Base64ToBitmap(archivo.Archivo), 800, 800, true);
            imageView.SetImageBitmap(bitmap);

            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this);

            alert.SetView(viewImagen);

            alert.SetPositiveButton("Cerrar", (object sender, Android.Content.DialogClickEventArgs args) =>
            {
                return;
            });

            alert.SetNegativeButton("Editar", (object sender, Android.Content.DialogClickEventArgs args) =>
            {
                agregarImagen(archivo, posicion);
                return;
            });

            alert.SetNeutralButton("Eliminar", (object sender, Android.Content.DialogClickEventArgs args) =>
               {
                   eliminarArchivo(archivo, posicion);
                   return;
               }
            );

            alert.Create().Show();
        }

        /// <summary>
        /// A record with an Id is updated only when its Estatus is -1, and other stored records are
        /// left as they are. A record with an empty Id is inserted after IdElemento is set to the
        /// article's Id. An empty list returns without doing anything.
        /// </summary>
        private void guardarImagenes()
        {
            var clsArticulos = new clsCatalogos<efArticulosArchivos>(App.SessionConexiones, App.SessionModeloSesion);
            if (articulosArchivos.Count > 0)
            {
                foreach (var archivo in articulosArchivos)
                {
                    if (archivo.Id != "")
                    {
                        if (archivo.Estatus == -1)
                            clsArticulos.editar(archivo);
                    }
                    else
                    {
                        archivo.IdElemento = modArticulo.articulo.Id;
                        clsArticulos.agregar(archivo);
                    }
                        
                }
            }
            else
                return;
            
        }

        /// <summary>
        /// The casts follow the AddFragment order in cargarElementosVista, so reordering the tabs
        /// there breaks this method. Each fragment's guardarDatos runs in tab order.
        /// </summary>
        private void actualizarDatos()
        {
            //articuloBasico fragment
            fragmentDatosArticuloBasicos articuloBasicos = (fragmentDatosArticuloBasicos)this.adaptadorViewPager.GetItem(0);
            articuloBasicos.guardarDatos();

            //articuloGenerales fragment
            fragmentDatosArticuloGenerales articuloGenerales = (fragmentDatosArticuloGenerales)this.adaptadorViewPager.GetItem(1);
            articuloGenerales.guardarDatos();

            //articulosPrecios fragment
            fragmentDatosArticuloPrecios articuloPrecios = (fragmentDatosArticuloPrecios)this.adaptadorViewPager.GetItem(2);
            articuloPrecios.guardarDatos();

            //articulosAdicionales fragment
            fragmentDatosArticuloAdicionales articuloAdicionales = (fragmentDatosArticuloAdicionales)this.adaptadorViewPager.GetItem(3);
            articuloAdicionales.guardarDatos();
        }

        /// <summary>
        /// Builds a scheme from the barcode length L in the form "1-L;(L+1)-2;(L+3)-2". For
        /// example, a 7-character barcode gives "1-7;8-2;10-2".
        /// </summary>
        private string esquemaCodigoSeriesPredeterminado()
        {
            int minimoCaracteresAIdentificar = modArticulo.articulo.CodigoBarras.Length;
            return $"1-{minimoCaracteresAIdentificar};{minimoCaracteresAIdentificar+1}-2;{minimoCaracteresAIdentificar+3}-2";
        }

        /// <summary>
        /// Fragment data is collected first, so the checks below see what the user entered. A
        /// default scheme is set only for sold-by-weight articles that have a barcode but no
        /// scheme.
        /// </summary>
        private void guardarArticulo()
        {
            actualizarDatos();
            var clsArticulos = new clsCatalogos<efArticulos>(App.SessionConexiones, App.SessionModeloSesion);
            var clsArticulosInventario = new clsCatalogos<efArticulosInventario>(App.SessionConexiones, App.SessionModeloSesion);

            if (modArticulo.articulo.VentaPorPesada&& modArticulo.articulo.EsquemaCodigoSeries == "" && modArticulo.articulo.CodigoBarras != "")
                modArticulo.articulo.EsquemaCodigoSeries = esquemaCodigoSeriesPredeterminado();

            // A new article's inventory takes the Id returned when the article is added, so both
            // records share that id.
            if (modArticulo.articulo.Id == "")
            {
                string id = clsArticulos.agregar(modArticulo.articulo);
                modArticulo.inventario.Id = id;
                clsArticulosInventario.agregar(modArticulo.inventario);
            }
            else
            {
                clsArticulos.editar(modArticulo.articulo);
                clsArticulosInventario.editar(modArticulo.inventario);
            }
            // Images are saved after the article, and the user is then sent back to the list.
            guardarImagenes();
            Toast.MakeText(this, "Articulo Guardado", ToastLength.Short).Show();
            regresar();
        }

        /// <summary>
        /// Without arguments the chosen image becomes a new record. With a record and a position,
        /// the record's image is replaced at that position. The async pickers are started from the
        /// dialog callback.
        /// </summary>
        private void agregarImagen(efArticulosArchivos archivo = null,int posicion = -1)
        {
            string[] opciones = { "Tomar foto", "Seleccionar de la galería" };

            AndroidX.AppCompat.App.AlertDialog.Builder builder = new AndroidX.AppCompat.App.AlertDialog.Builder(this);
            builder.SetTitle("Agregar imagen");
            builder.SetItems(opciones, (sender, args) =>
            {
                switch (args.Which)
                {
                    case 0:
                        // Lógica para tomar foto
                        TomarFoto(archivo, posicion);
                        break;
                    case 1:
                        // Lógica para seleccionar de la galería
                        SeleccionarDeGaleria(archivo, posicion);
                        break;
                }
            });
            builder.Show();
        }

        private async Task TomarFoto(efArticulosArchivos archivo, int posicion)
        {
            // Permission is requested only when the status is Denied; any other status goes on to
            // the capture step.
            var status = await Permissions.CheckStatusAsync<Permissions.Camera>();
            if (status == PermissionStatus.Denied)
            {
                status = await Permissions.RequestAsync<Permissions.Camera>();

                if (status != PermissionStatus.Granted)
                    return;
            }

            // Returns silently when the device cannot capture or the user cancels.
            if (MediaPicker.IsCaptureSupported == false)
                return;

            var foto = await MediaPicker.CapturePhotoAsync();
            if (foto == null)
                return;
            string imagenB64Redimensionada = obtenerB64(foto);
            adaptadorArchivos adapter = this.recyclerViewImagenes.GetAdapter() as adaptadorArchivos;
            // A replaced image gets Estatus -1 so that guardarImagenes updates it. A new record
            // gets only its Archivo and is inserted later on save.
            if (archivo != null)
            {
                archivo.Archivo = imagenB64Redimensionada;
                archivo.Estatus = -1;
                adapter.actualizarArchivo(posicion, archivo);
                
            }
            else
            {
                efArticulosArchivos nuevoArchivo = new efArticulosArchivos();
                nuevoArchivo.Archivo = imagenB64Redimensionada;
                adapter.agregarArchivo(nuevoArchivo); 
            }
        }

        /// <summary>
        /// Does the same as TomarFoto for a gallery pick, without a permission check.
        /// FeatureNotSupportedException is reported through ManejoError.
        /// </summary>
        private async Task SeleccionarDeGaleria(efArticulosArchivos archivo, int posicion)
        {
            try
            {
                var foto = await MediaPicker.PickPhotoAsync();
                if (foto != null)
                {
                    string imagenB64Redimensionada = obtenerB64(foto);
                    adaptadorArchivos adapter = this.recyclerViewImagenes.GetAdapter() as adaptadorArchivos;
                    if (archivo != null)
                    {
                        archivo.Archivo = imagenB64Redimensionada;
                        archivo.Estatus = -1;
                        adapter.actualizarArchivo(posicion, archivo);
                    }
                    else
                    {
                        efArticulosArchivos nuevoArchivo = new efArticulosArchivos();
                        nuevoArchivo.Archivo = imagenB64Redimensionada;
                        adapter.agregarArchivo(nuevoArchivo);
                    }
                }
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                clsHelpersAndroid.ManejoError(fnsEx, this);
            }
        }

        /// <summary>
        /// Fills the unit spinner with the descriptions of every c_ClaveUnidad value, in enum
        /// order.
        /// </summary>
        private void llenarCombos() 
        {
            Array valores = Enum.GetValues(typeof(c_ClaveUnidad));
            ArrayAdapter<string> arrayAdapter = new ArrayAdapter<string>(this,Android.Resource.Layout.SimpleSpinnerItem,valores.Cast<Enum>().Select(clsHelpersAndroid.obtenerDescripciones).ToArray());
            arrayAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerUnidadMedida.Adapter = arrayAdapter;
        }

        /// <summary>
        /// An orientation of 0 gives a horizontal strip. The adapter holds the list instance that
        /// exists at this point, so this must run after articulosArchivos has been loaded.
        /// </summary>
        void cargarModeloVista()
        {
            LinearLayoutManager linearLayoutManager = new LinearLayoutManager(this,0,false);
            this.recyclerViewImagenes.SetLayoutManager(linearLayoutManager);

            adaptadorArchivos adapter = new adaptadorArchivos(articulosArchivos);
            adapter.SetOnItemClickListener(this);
            this.recyclerViewImagenes.SetAdapter(adapter);
        }
        void cargarElementosVista()
        {
            this.toolbarArticulos = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar_articulos);
            SetSupportActionBar(toolbarArticulos);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            this.viewPagerDatosArticulo = FindViewById<ViewPager>(Resource.Id.viewpager_articulos);

            // Obtener la referencia al TabLayout
            TabLayout tabLayout = FindViewById<TabLayout>(Resource.Id.tabs_layout);

            // Agregar fragmentos
            adaptadorViewPager = new adaptadorViewPager(this);
            
            adaptadorViewPager.AddFragment(new fragmentDatosArticuloBasicos(), "Basicos");
            adaptadorViewPager.AddFragment(new fragmentDatosArticuloGenerales(), "Generales");
            adaptadorViewPager.AddFragment(new fragmentDatosArticuloPrecios(), "Precios");
            adaptadorViewPager.AddFragment(new fragmentDatosArticuloAdicionales(), "Adicionales");

            // Asignar el adaptador al ViewPager
            viewPagerDatosArticulo.Adapter = adaptadorViewPager;
            // Keeps up to five pages retained on each side of the current one, which covers all
            // four tabs.
            viewPagerDatosArticulo.OffscreenPageLimit = 5;
            // Vincular el TabLayout con el ViewPager
            tabLayout.SetupWithViewPager(viewPagerDatosArticulo);

            this.recyclerViewImagenes = FindViewById<RecyclerView>(Resource.Id.rc1);
            btnAceptar = this.FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.btnAceptar);

            btnAceptar.Click += BtnAceptar_Click;

        }

        /// <summary>
        /// Intent.Extras must contain "idArticulo". An empty value means a new article.
        /// </summary>
        void inicializarValores()
        {
            cargarElementosVista();
            idArticulo = this.Intent.Extras.GetString("idArticulo");
            var clsArticulos = new clsCatalogos<efArticulos>(App.SessionConexiones, App.SessionModeloSesion);
            var clsArticulosInventario = new clsCatalogos<efArticulosInventario>(App.SessionConexiones, App.SessionModeloSesion);
            var clsArticuloArchivos = new clsCatalogos<efArticulosArchivos>(App.SessionConexiones, App.SessionModeloSesion);
            if (idArticulo != "")
            {
                modArticulo.articulo = clsArticulos.consultar(idArticulo);
                modArticulo.inventario = clsArticulosInventario.consultar(idArticulo);
                // Single quotes in the id are doubled so the id fits inside the filter's string
                // literal. Records with Estatus 0 are excluded.
                string filtro = $"IdElemento = '{modArticulo.articulo.Id?.Replace("'", "''")}' AND Estatus NOT LIKE 0";
                articulosArchivos = clsArticuloArchivos.consultar("articulosarchivos", filtro);
            }
            else
            {
                modArticulo.articulo = new efArticulos();
                modArticulo.inventario = new efArticulosInventario();
            }
            cargarModeloVista();
        }

        private void BtnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                guardarArticulo();
            }
            catch(Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        /// <summary>
        /// Called by adaptadorArchivos when an image is tapped, with that image's position and
        /// record.
        /// </summary>
        public void eventoClick(int posicion, efArticulosArchivos archivo)
        {
            try
            {
                opcionesArchivo(archivo, posicion);
            }
            catch(Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
    }
}
