/*
 * Lets the user view, create or edit one client or one supplier record, chosen by the "catalogo"
 * intent extra, along with a horizontal strip of attached images. OnCreate runs
 * inicializarValores, which wires the views, reads the extras, loads the record and its images
 * whose Estatus is not 0 when the "id" extra is non-empty, and binds the image list to a client or
 * a supplier adapter. Camera and gallery picks change images in memory and mark a replaced stored
 * image with Estatus -1, while deleting a stored image removes it from the database at once.
 * Pressing Aceptar pulls the three tab fragments' input into modClienteProveedor, adds or edits
 * the record, its finance row and its images, then returns to the listing screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using libSelvenix;
using Mandarina_POS.Clases;
using Mandarina_POS.cs_Adaptadores;
using Mandarina_POS.csFragments;
using Mandarina_POS.dirLibrerias;
using Xamarin.Essentials;
using static Android.Provider.MediaStore;
using static AndroidX.ViewPager.Widget.ViewPager;
using static libSelvenix.clsHelpers;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Mandarina_POS.csActivitys
{
    /// <summary>
    /// Locked to portrait, and AdjustResize shrinks the layout when the soft keyboard opens so the
    /// form and the Aceptar button stay reachable.
    /// </summary>
    [Activity(Label = "Datos del Cliente", Theme = "@style/AppTheme.NoActionBar", WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class actDatosCliente : AppCompatActivity, adaptadorArchivosClientes.OnItemClickListener, adaptadorArchivosProveedores.OnItemClickListener
    {
        #region Variables Globales

        /// <summary>
        /// The record being edited: empresa and finanzas are set in inicializarValores (loaded or
        /// blank) and written back by guardarCliente after the fragments have stored their input.
        /// </summary>
        public modClienteProveedor modClienteProveedor = new modClienteProveedor();

        /// <summary>
        /// Taken from the "id" extra; an empty string means a new record, which decides between
        /// querying and creating blank entities.
        /// </summary>
        string idClienteProveedor;
        /// <summary>
        /// Chooses every client-or-supplier branch in this class; only the clientes and Proveedores
        /// values have branches here.
        /// </summary>
        enumCatalogo nombreCatalogo;
        /// <summary>
        /// Filled by consultarProveedor and handed to the supplier adapter;
        /// guardarImagenesProveedor walks this same list when saving.
        /// </summary>
        List<efProveedoresArchivos> imagenesProveedores = new List<efProveedoresArchivos>();
        /// <summary>
        /// Client counterpart of imagenesProveedores, filled by consultarCliente and walked by
        /// guardarImagenesCliente.
        /// </summary>
        List<efClientesArchivos> imagenesClientes = new List<efClientesArchivos>();

        /// <summary>
        /// Horizontal image strip; its adapter is either adaptadorArchivosClientes or
        /// adaptadorArchivosProveedores, so callers cast GetAdapter to the type matching
        /// nombreCatalogo.
        /// </summary>
        RecyclerView recyclerViewImagenes;
        AppCompatButton btnAceptar;
        Toolbar toolbarDatosCliente;
        ViewPager viewPagerDatosCliente;
        /// <summary>
        /// Holds the three tab fragments in AddFragment order, which actualizarDatos relies on when
        /// it fetches them by index 0, 1 and 2.
        /// </summary>
        adaptadorViewPager adaptadorViewPager;

        #endregion

        #region Overrides
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_datos_cliente);
            // Needs the content view set first, because inicializarValores looks up views by id.
            inicializarValores();
        }

        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Decodes the stored Base64 text to bytes with desEncriptarB64 and lets BitmapFactory
        /// build the image from a memory stream; the stream is disposed once decoding returns.
        /// </summary>
        public static Bitmap Base64ToBitmap(string base64String)
        {
            var bytes = desEncriptarB64(base64String, true);

            using (var stream = new MemoryStream(bytes))
            {
                var bitmapHelper = BitmapFactory.DecodeStream(stream);
                return bitmapHelper;
            }
        }
        /// <summary>
        /// Serialises a bitmap as PNG into a byte array; the result feeds encriptarB64 in
        /// obtenerB64.
        /// </summary>
        public byte[] ConvertBitmapToByteArray(Bitmap bitmap)
        {
            byte[] byteArray = null;
            using (var stream = new MemoryStream())
            {
                // PNG is lossless, so Android ignores the quality argument here and 0 does not
                // lower the image quality.
                bitmap.Compress(Bitmap.CompressFormat.Png, quality: 0, stream);
                byteArray = stream.ToArray();
            }
            return byteArray;
        }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_guardar_cliente, menu);
            return base.OnCreateOptionsMenu(menu);
        }
        /// <summary>
        /// Both handled cases still fall through to the base call, whose result is returned.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The toolbar's up arrow leaves without saving: regresar opens the listing and
                // finishes this activity.
                case Android.Resource.Id.Home:
                    try
                    {
                        regresar();
                    }
                    catch (Exception ex)
                    {

                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    break;
                // The menu's add action calls agregarImagen with its defaults (no file, position
                // -1), so the chosen photo becomes a new image.
                case Resource.Id.agregarCatalogo:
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
        #endregion

        #region Métodos Privados

        /// <summary>
        /// Persists supplier images after the supplier itself is saved: an image with an empty Id
        /// is new and is added under empresa.Id, while a stored image is edited only when its
        /// Estatus is -1, the mark set after a camera or gallery replacement.
        /// </summary>
        void guardarImagenesProveedor()
        {
            clsCatalogos<efProveedoresArchivos> cator = new clsCatalogos<efProveedoresArchivos>(App.SessionConexiones, App.SessionModeloSesion);

            if (imagenesProveedores.Count > 0)
            {
                foreach (efProveedoresArchivos imagen in imagenesProveedores)
                {
                    // A stored image whose Estatus is anything other than -1 was not replaced, so
                    // it is neither edited nor added again.
                    if (imagen.Id != "")
                    {
                        if (imagen.Estatus == -1)
                        {
                            cator.editar(imagen);
                        }
                    }
                    else
                    {
                        // Read after guardarCliente has added or edited the record, so new images
                        // point at the record's Id as it stands after that step.
                        imagen.IdElemento = modClienteProveedor.empresa.Id;
                        cator.agregar(imagen);
                    }
                }
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// Client mirror of guardarImagenesProveedor: new images (empty Id) are added under
        /// empresa.Id and stored ones are edited only when Estatus is -1.
        /// </summary>
        void guardarImagenesCliente()
        {
            clsCatalogos<efClientesArchivos> cator = new clsCatalogos<efClientesArchivos>(App.SessionConexiones, App.SessionModeloSesion);

            if (imagenesClientes.Count > 0)
            {
                foreach (efClientesArchivos imagen in imagenesClientes)
                {
                    if (imagen.Id != "")
                    {
                        if (imagen.Estatus == -1)
                        {
                            cator.editar(imagen);
                        }
                    }
                    else
                    {
                        imagen.IdElemento = modClienteProveedor.empresa.Id;
                        cator.agregar(imagen);
                    }
                }
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// Loads an existing supplier by idClienteProveedor: the main row, its finance row and its
        /// images into imagenesProveedores.
        /// </summary>
        void consultarProveedor()
        {
            clsCatalogos<efProveedores> catProveedores = new clsCatalogos<efProveedores>(App.SessionConexiones, App.SessionModeloSesion);
            clsCatalogos<efProveedoresFinanzas> catProveedoresFinanzas = new clsCatalogos<efProveedoresFinanzas>(App.SessionConexiones, App.SessionModeloSesion);
            clsCatalogos<efProveedoresArchivos> catProveedoresArchivos = new clsCatalogos<efProveedoresArchivos>(App.SessionConexiones, App.SessionModeloSesion);

            modClienteProveedor.empresa = catProveedores.consultar(idClienteProveedor);
            modClienteProveedor.finanzas = catProveedoresFinanzas.consultar(idClienteProveedor);

            // A supplier without a finance row still gets an empty finance object, so the finance
            // tab and the save step have something to work with.
            if (modClienteProveedor.finanzas == null)
            {
                modClienteProveedor.finanzas = new efClientesProveedoresFinanzas();
            }


            // Single quotes in the id are doubled before it goes inside the quoted literal, so an
            // id containing a quote stays one literal (O'Neil becomes O''Neil); the Estatus clause
            // drops images whose status is 0.
            string consultaExtra = string.Format("IdElemento = '{0}' AND Estatus NOT LIKE 0", idClienteProveedor?.Replace("'", "''"));
            var imagenes = catProveedoresArchivos.consultar("ProveedoresArchivos", consultaExtra, "");

            foreach (var imagen in imagenes)
            {
                if (imagenes != null)
                {
                    imagenesProveedores.Add(imagen);
                }
            }
        }
        /// <summary>
        /// Client mirror of consultarProveedor, filling empresa, finanzas and imagenesClientes from
        /// the client catalogs.
        /// </summary>
        void consultarCliente()
        {
            clsCatalogos<efClientes> catClientes = new clsCatalogos<efClientes>(App.SessionConexiones, App.SessionModeloSesion);
            clsCatalogos<efClientesFinanzas> catClientesFinanzas = new clsCatalogos<efClientesFinanzas>(App.SessionConexiones, App.SessionModeloSesion);
            clsCatalogos<efClientesArchivos> catClientesArchivos = new clsCatalogos<efClientesArchivos>(App.SessionConexiones, App.SessionModeloSesion);


            modClienteProveedor.empresa = catClientes.consultar(idClienteProveedor);
            modClienteProveedor.finanzas = catClientesFinanzas.consultar(idClienteProveedor);

            if (modClienteProveedor.finanzas == null)
            {
                modClienteProveedor.finanzas = new efClientesProveedoresFinanzas();
            }

            // Same filter as for suppliers, with the id's quotes doubled and status 0 images left
            // out, but queried against clientesArchivos.
            string consultaExtra = string.Format("IdElemento = '{0}' AND Estatus NOT LIKE 0", idClienteProveedor?.Replace("'", "''"));

            var imagenes = catClientesArchivos.consultar("clientesArchivos", consultaExtra, "");

            foreach(var imagen in imagenes)
            {
                if(imagenes != null)
                {
                    imagenesClientes.Add(imagen);
                }
            }
        }
        /// <summary>
        /// Both extras are read without a presence check, so the activity expects its caller to
        /// pass "id" and "catalogo".
        /// </summary>
        void cargarVariables()
        {
            idClienteProveedor = Intent.Extras.GetString("id");
            string catalogoArray = Intent.Extras.GetString("catalogo");
            enumCatalogo? catalogo = clsHelpers.convertir<enumCatalogo>(catalogoArray);
            // If convertir returns null for the "catalogo" text, reading .Value throws
            // InvalidOperationException and the activity fails during OnCreate.
            nombreCatalogo = catalogo.Value;
        }

        /// <summary>
        /// Deletes a supplier image: a stored image (non-empty Id) is removed from the database
        /// immediately, without waiting for Aceptar, and then the adapter drops the item at
        /// posicion.
        /// </summary>
        private void eliminarArchivoProveedor(efProveedoresArchivos archivo, int posicion)
        {
            adaptadorArchivosProveedores adaptador = recyclerViewImagenes.GetAdapter() as adaptadorArchivosProveedores;
            clsCatalogos<efProveedoresArchivos> cator = new clsCatalogos<efProveedoresArchivos>(App.SessionConexiones, App.SessionModeloSesion);

            // An image with an empty Id exists only in memory, so only the adapter removal applies
            // to it.
            if (archivo.Id != "")
            {
                cator.eliminar(archivo);
            }

            adaptador.eliminarArchivo(posicion);
        }
        /// <summary>
        /// Client mirror of eliminarArchivoProveedor: immediate database delete for stored images,
        /// then removal from the adapter.
        /// </summary>
        private void eliminarArchivoCliente(efClientesArchivos archivo, int posicion)
        {
            adaptadorArchivosClientes adaptador = recyclerViewImagenes.GetAdapter() as adaptadorArchivosClientes;
            clsCatalogos<efClientesArchivos> cator = new clsCatalogos<efClientesArchivos>(App.SessionConexiones, App.SessionModeloSesion);

            if (archivo.Id != "")
            {
                cator.eliminar(archivo);
            }

            adaptador.eliminarArchivo(posicion);
        }
        /// <summary>
        /// Shows a tapped supplier image enlarged in a dialog with Cerrar, Editar and Eliminar
        /// choices.
        /// </summary>
        private void opcionesArchivoProveedor(efProveedoresArchivos archivoProveedor, int posicion)
        {
            View view = LayoutInflater.Inflate(Resource.Layout.cs_vista_dialogo_imagen_grande, null);
            ImageView imgArchivo = view.FindViewById<ImageView>(Resource.Id.img_archivo);

            // CreateScaledBitmap stretches to exactly 800x800 whatever the source aspect ratio.
            Bitmap imageBitmap = Bitmap.CreateScaledBitmap(Base64ToBitmap(archivoProveedor.Archivo), 800, 800, true);
            imgArchivo.SetImageBitmap(imageBitmap);

            var alerta = new AndroidX.AppCompat.App.AlertDialog.Builder(this);
            alerta.SetView(view);
            // Cerrar does nothing but close the dialog.
            alerta.SetPositiveButton("Cerrar", (EventHandler<DialogClickEventArgs>)((sender, args) =>
            {
                return;
            }));
            // Editar passes the file and its position so the next camera or gallery pick replaces
            // this image instead of adding one.
            alerta.SetNegativeButton("Editar", (EventHandler<DialogClickEventArgs>)((sender, args) =>
            {
                agregarImagen(null, archivoProveedor, posicion);
            }));
            // Eliminar goes straight to deletion with no second confirmation.
            alerta.SetNeutralButton("Eliminar", (EventHandler<DialogClickEventArgs>)((sender, args) =>
            {
                eliminarArchivoProveedor(archivoProveedor, posicion);
            }));
            alerta.Show();
        }
        /// <summary>
        /// Client mirror of opcionesArchivoProveedor, routing Editar and Eliminar to the client
        /// methods.
        /// </summary>
        private void opcionesArchivoCliente(efClientesArchivos archivoCliente, int posicion)
        {
            View view = LayoutInflater.Inflate(Resource.Layout.cs_vista_dialogo_imagen_grande, null);
            ImageView imgArchivo = view.FindViewById<ImageView>(Resource.Id.img_archivo);

            Bitmap imageBitmap = Bitmap.CreateScaledBitmap(Base64ToBitmap(archivoCliente.Archivo), 800, 800, true);
            imgArchivo.SetImageBitmap(imageBitmap);

            var alerta = new AndroidX.AppCompat.App.AlertDialog.Builder(this);
            alerta.SetView(view);
            alerta.SetPositiveButton("Cerrar", (EventHandler<DialogClickEventArgs>)((sender, args) =>
            {
                return;
            }));
            alerta.SetNegativeButton("Editar", (EventHandler<DialogClickEventArgs>)((sender, args) =>
            {
                agregarImagen(archivoCliente, null, posicion);
            }));
            alerta.SetNeutralButton("Eliminar", (EventHandler<DialogClickEventArgs>)((sender, args) =>
            {
                eliminarArchivoCliente(archivoCliente, posicion);
            }));
            alerta.Show();
        }
        /// <summary>
        /// Turns a picked or captured photo into the Base64 text stored on an image entity: resized
        /// to 500x500 by the helper, re-encoded as PNG, then encoded together with the file's
        /// content type.
        /// </summary>
        private string obtenerB64(FileResult foto)
        {
            Bitmap bitmap = clsHelpersAndroid.RedimensionarImagen(foto.FullPath, 500, 500);
            string mimeType = foto.ContentType;

            return clsHelpers.encriptarB64(ConvertBitmapToByteArray(bitmap), mimeType);
        }
        /// <summary>
        /// Picks a supplier image from the gallery; with a non-null archivo it replaces that image
        /// at posicion, otherwise it appends a new entity whose empty Id makes
        /// guardarImagenesProveedor add it later.
        /// </summary>
        private async Task galeriaProveedor(efProveedoresArchivos archivo, int posicion)
        {
            try
            {
                // PickPhotoAsync returns null when the user cancels, and then nothing changes.
                var foto = await MediaPicker.PickPhotoAsync();
                if (foto != null)
                {
                    string b64 = obtenerB64(foto);

                    var adaptadorArchivosProveedores = recyclerViewImagenes.GetAdapter() as adaptadorArchivosProveedores;

                    if (archivo != null)
                    {
                        archivo.Archivo = b64;
                        // Estatus -1 is the mark guardarImagenesProveedor looks for to edit a
                        // stored image on save.
                        archivo.Estatus = -1;

                        adaptadorArchivosProveedores.actualizarArchivo(posicion, archivo);

                        return;
                    }


                    var nuevoArchivo = new efProveedoresArchivos();
                    nuevoArchivo.Archivo = b64;
                    adaptadorArchivosProveedores.agregarArchivo(nuevoArchivo);
                }
            }
            catch (FeatureNotSupportedException ex)
            {
                // Only FeatureNotSupportedException is handled here; other errors reach the catch
                // in agregarImagen's handler.
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        /// <summary>
        /// Client mirror of galeriaProveedor: replace at posicion when archivo is given, else
        /// append a new client image.
        /// </summary>
        private async Task galeriaCliente(efClientesArchivos archivo, int posicion)
        {
            try
            {
                var foto = await MediaPicker.PickPhotoAsync();
                if (foto != null)
                {
                    string b64 = obtenerB64(foto);

                    var adaptadorArchivosClientes = recyclerViewImagenes.GetAdapter() as adaptadorArchivosClientes;

                    if (archivo != null)
                    {
                        archivo.Archivo = b64;
                        archivo.Estatus = -1;

                        adaptadorArchivosClientes.actualizarArchivo(posicion, archivo);

                        return;
                    }


                    var nuevoArchivo = new efClientesArchivos();
                    nuevoArchivo.Archivo = b64;
                    adaptadorArchivosClientes.agregarArchivo(nuevoArchivo);
                }
            }
            catch (FeatureNotSupportedException ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }
        /// <summary>
        /// Captures a supplier photo with the camera, then replaces or appends exactly as
        /// galeriaProveedor does.
        /// </summary>
        private async Task tomarFotoProveedor(efProveedoresArchivos archivo, int posicion)
        {
            // A permission request is made only when the status is Denied; if the request is not
            // granted the method returns without a message.
            if (await Permissions.CheckStatusAsync<Permissions.Camera>() == PermissionStatus.Denied)
            {
                if (await Permissions.RequestAsync<Permissions.Camera>() != PermissionStatus.Granted)
                {
                    return;
                }
            }

            // Devices without capture support get a silent return.
            if (!MediaPicker.IsCaptureSupported)
            {
                return;
            }

            // A null result means the user backed out of the camera.
            FileResult foto = await MediaPicker.CapturePhotoAsync();
            if (foto == null)
            {
                return;
            }
            string b64 = obtenerB64(foto);

            var adaptadorArchivosProveedores = recyclerViewImagenes.GetAdapter() as adaptadorArchivosProveedores;

            if (archivo != null)
            {
                archivo.Archivo = b64;
                archivo.Estatus = -1;

                adaptadorArchivosProveedores.actualizarArchivo(posicion, archivo);

                return;
            }


            var nuevoArchivo = new efProveedoresArchivos();
            nuevoArchivo.Archivo = b64;
            adaptadorArchivosProveedores.agregarArchivo(nuevoArchivo);

        }
        /// <summary>
        /// Client mirror of tomarFotoProveedor.
        /// </summary>
        private async Task tomarFotoCliente(efClientesArchivos archivo, int posicion)
        {
            if (await Permissions.CheckStatusAsync<Permissions.Camera>() == PermissionStatus.Denied)
            {
                if (await Permissions.RequestAsync<Permissions.Camera>() != PermissionStatus.Granted)
                {
                    return;
                }
            }

            if (!MediaPicker.IsCaptureSupported)
            {
                return;
            }

            FileResult foto = await MediaPicker.CapturePhotoAsync();
            if (foto == null)
            {
                return;
            }
            string b64 = obtenerB64(foto);

            var adaptadorArchivosClientes = recyclerViewImagenes.GetAdapter() as adaptadorArchivosClientes;

            if(archivo != null)
            {
                archivo.Archivo = b64;
                archivo.Estatus = -1;

                adaptadorArchivosClientes.actualizarArchivo(posicion, archivo);

                return;
            }


            var nuevoArchivo = new efClientesArchivos();
            nuevoArchivo.Archivo = b64;
            adaptadorArchivosClientes.agregarArchivo(nuevoArchivo);
        }
        /// <summary>
        /// Binds the image strip: horizontal scrolling, plus the adapter matching the catalog,
        /// filled with the list that the consultar methods loaded.
        /// </summary>
        void cargarModeloVista()
        {
            LinearLayoutManager linearLayoutManager = new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false);
            recyclerViewImagenes.SetLayoutManager(linearLayoutManager);


            if (nombreCatalogo == enumCatalogo.clientes)
            {

                adaptadorArchivosClientes adaptador = new adaptadorArchivosClientes(imagenesClientes);
                
                // The activity itself is the click listener, so a tap on an image reaches one of
                // the eventoClick overloads.
                adaptador.SetOnItemClickListener(this);
                recyclerViewImagenes.SetAdapter(adaptador);


            }
            if (nombreCatalogo == enumCatalogo.Proveedores)
            {
                adaptadorArchivosProveedores adaptador = new adaptadorArchivosProveedores(imagenesProveedores);
                
                adaptador.SetOnItemClickListener(this);
                recyclerViewImagenes.SetAdapter(adaptador);

            }
        }
        /// <summary>
        /// Offers camera or gallery for an image; the defaults (no file, position -1) mean add a
        /// new image, while an Editar tap passes the file and position to replace.
        /// </summary>
        void agregarImagen(efClientesArchivos archivoCliente = null, efProveedoresArchivos archivoProveedores = null, int posicion = -1)
        {
            string[] opciones = new string[]
            {
                        "Tomar foto",
                        "Seleccionar de la galería"
            };

            var alerta = new AndroidX.AppCompat.App.AlertDialog.Builder(this);
            alerta.SetTitle("Agregar imagen");
            // The handler is async, so it catches its own errors, also those thrown after the
            // first await.
            alerta.SetItems(opciones, async (sender, args) =>
            {
                try
                {
                    switch (args.Which)
                    {
                        // Index 0 is the first option, "Tomar foto"; index 1 is the gallery.
                        case 0:
                            if (nombreCatalogo == enumCatalogo.clientes)
                            {
                                await tomarFotoCliente(archivoCliente, posicion);
                            }
                            if (nombreCatalogo == enumCatalogo.Proveedores)
                            {
                                await tomarFotoProveedor(archivoProveedores, posicion);
                            }

                            break;
                        case 1:
                            if (nombreCatalogo == enumCatalogo.clientes)
                            {
                                await galeriaCliente(archivoCliente, posicion);
                            }
                            if( nombreCatalogo == enumCatalogo.Proveedores)
                            {
                                await galeriaProveedor(archivoProveedores, posicion); 
                            }

                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    clsHelpersAndroid.ManejoError(ex, this);
                }
            });
            alerta.Show();
        }
        /// <summary>
        /// Asks each tab fragment to store its input before saving; indices 0, 1 and 2 match the
        /// AddFragment order, basic data, finance and fiscal data.
        /// </summary>
        void actualizarDatos()
        {
            fragmnetDatosClienteBasicos basicos = adaptadorViewPager.GetItem(0) as fragmnetDatosClienteBasicos;
            basicos.guardarDatos();

            fragmentDatosClienteFinanazas finanzas = adaptadorViewPager.GetItem(1) as fragmentDatosClienteFinanazas;
            finanzas.guardarDatos();

            fragmentDatosClienteFiscales fiscales = adaptadorViewPager.GetItem(2) as fragmentDatosClienteFiscales;
            fiscales.guardarDatos();
        }
        /// <summary>
        /// Saves in a fixed order: fragment data first, then the main record, then the finance row
        /// sharing its Id, then the images that also need that Id, and only then leaves the screen.
        /// </summary>
        void guardarCliente()
        {
            actualizarDatos();

            #region Se guardan los datos en clientes
            if (nombreCatalogo == enumCatalogo.clientes)
            {
                clsCatalogos<efClientes> cator = new clsCatalogos<efClientes>(App.SessionConexiones, App.SessionModeloSesion);
                efClientes empresa = (efClientes)modClienteProveedor.empresa;
                // The finance object held in the model is turned into the client-specific finance
                // type that the catalog saves.
                efClientesFinanzas finanzas = cator.obtenerClienteFinanzas(modClienteProveedor.finanzas);

                // An empty Id means a new record: the record is added first and the finance row is
                // then added under the Id read back from it.
                if (modClienteProveedor.empresa.Id == "")
                {
                    cator.agregar(empresa);

                    finanzas.Id = empresa.Id;

                    cator.agregar(finanzas);
                }
                else
                {
                    // For an existing record the finance row may still be missing
                    // (consultarCliente gives it a blank object), so an empty finance Id is added
                    // and any other is edited.
                    cator.editar(empresa);

                    if (finanzas.Id == "")
                    {
                        finanzas.Id = empresa.Id;

                        cator.agregar(finanzas);
                    }
                    else
                    {
                        cator.editar(finanzas);
                    }
                }

                // Runs after the record is stored so that new images get the record's Id.
                guardarImagenesCliente();
            }
            #endregion

            #region Se guardan los datos en proveedores
            // Supplier branch with the same add-or-edit logic, using the supplier entity and the
            // supplier finance type.
            if (nombreCatalogo == enumCatalogo.Proveedores)
            {

                clsCatalogos<efClientes> cator = new clsCatalogos<efClientes>(App.SessionConexiones, App.SessionModeloSesion);
                efProveedores empresa = (efProveedores)modClienteProveedor.empresa;
                efProveedoresFinanzas finanzas = cator.obtenerProveedorFinanzas(modClienteProveedor.finanzas);

                if (modClienteProveedor.empresa.Id == "")
                {
                    cator.agregar(empresa);

                    finanzas.Id = empresa.Id;

                    cator.agregar(finanzas);
                }
                else
                {
                    cator.editar(empresa);

                    if (finanzas.Id == "")
                    {
                        finanzas.Id = empresa.Id;

                        cator.agregar(finanzas);
                    }
                    else
                    {
                        cator.editar(finanzas);
                    }
                }

                guardarImagenesProveedor();
            }
            #endregion

            // Reached only when every save step completed; an exception skips it through
            // BtnAceptar_Click's catch, so the user stays on the form.
            regresar();
        }
        /// <summary>
        /// Opens the listing activity for the current catalog; any catalog other than clientes maps
        /// to the supplier listing, and Finish removes this screen from the back stack.
        /// </summary>
        void regresar()
        {
            string reporte = "ListadoClientes";

            if (nombreCatalogo != enumCatalogo.clientes)
            {
                reporte = "ListadoProveedores";
            }

            Intent listados = new Intent(this, typeof(actListados));
            listados.PutExtra("idReporte", reporte);
            listados.PutExtra("catalogo", nombreCatalogo.ToString());
            StartActivity(listados);
            Finish();
        }
        /// <summary>
        /// Looks up the views, puts the toolbar up with its back arrow and builds the three tabs;
        /// it runs before cargarVariables, so nothing here may depend on the extras.
        /// </summary>
        void cargarElementosVista()
        {
            recyclerViewImagenes = FindViewById<RecyclerView>(Resource.Id.recyclerView_imagenes);
            toolbarDatosCliente = FindViewById<Toolbar>(Resource.Id.toolbarDatosCliente);
            SetSupportActionBar(toolbarDatosCliente);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            viewPagerDatosCliente = FindViewById<ViewPager>(Resource.Id.viewPagerDatosCliente);

            TabLayout tabLayoutDatosCliente = FindViewById<TabLayout>(Resource.Id.tabLayoutDatosCliente);
            adaptadorViewPager = new adaptadorViewPager(this);
            adaptadorViewPager.AddFragment(new fragmnetDatosClienteBasicos(), "Datos Genereales");
            adaptadorViewPager.AddFragment(new fragmentDatosClienteFinanazas(), "Finanzas");
            adaptadorViewPager.AddFragment(new fragmentDatosClienteFiscales(), "Datos Fiscales");
            viewPagerDatosCliente.Adapter = adaptadorViewPager;
            // With three pages a limit of 5 keeps all fragments created, so actualizarDatos can
            // call guardarDatos even on tabs the user never opened.
            viewPagerDatosCliente.OffscreenPageLimit = 5;
            tabLayoutDatosCliente.SetupWithViewPager(viewPagerDatosCliente);

            btnAceptar = FindViewById<AppCompatButton>(Resource.Id.btnAceptarCliente);
            btnAceptar.Click += BtnAceptar_Click;
        }
        /// <summary>
        /// Startup sequence: views, then extras, then loading or creating the record, and finally
        /// binding the image list, which needs the loaded images.
        /// </summary>
        void inicializarValores()
        {
            cargarElementosVista();
            cargarVariables();
            

            // Gives the model an empty archivos list; the image strip itself works on
            // imagenesClientes or imagenesProveedores.
            modClienteProveedor.archivos = new List<efArchivosCatalogos>();

            // A non-empty id loads the stored record for the chosen catalog; an empty one creates
            // blank entities to fill in.
            if (idClienteProveedor != "")
            {
                if (nombreCatalogo == enumCatalogo.clientes)
                {
                    consultarCliente();
                }
                if (nombreCatalogo == enumCatalogo.Proveedores)
                {
                    consultarProveedor();
                }
            }
            else
            {
                if (nombreCatalogo == enumCatalogo.clientes)
                {
                    modClienteProveedor.empresa = new efClientes();
                }
                modClienteProveedor.finanzas = new efClientesFinanzas();
                if (nombreCatalogo == enumCatalogo.Proveedores)
                {
                    modClienteProveedor.empresa = new efProveedores();
                }
                modClienteProveedor.finanzas = new efProveedoresFinanzas();
            }

            // Must come after the queries, since the adapter receives the image list they filled.
            cargarModeloVista();
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Supplier adapter callback for a tapped image; errors from building the dialog go to
        /// ManejoError instead of crashing.
        /// </summary>
        public void eventoClick(int position, efProveedoresArchivos archivo)
        {
            try
            {
                opcionesArchivoProveedor(archivo, position);
            }
            catch (Exception ex)
            {

                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        /// <summary>
        /// Client adapter callback, the counterpart of the supplier overload.
        /// </summary>
        public void eventoClick(int position, efClientesArchivos archivo)
        {
            try
            {
                opcionesArchivoCliente(archivo, position);
            }
            catch (Exception ex)
            {

                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        /// <summary>
        /// Aceptar handler; any save error is reported with ManejoError and leaves the activity
        /// open.
        /// </summary>
        private void BtnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                guardarCliente();
            }
            catch (Exception ex)
            {

                clsHelpersAndroid.ManejoError(ex, this);
            }
        }



        #endregion
    }
}
