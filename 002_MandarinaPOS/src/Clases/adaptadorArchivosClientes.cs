/*
 * Shows a list of efClientesArchivos records as image buttons in a RecyclerView, turning each
 * record's Archivo into a bitmap when its row is bound. Every view holder sends its button's click
 * to a listener held in a static field, so the listener set most recently, through any instance of
 * this adapter, gets the clicks of all instances. The constructor's list is kept by reference and
 * edited in place by the add, update and remove methods, and each edit is followed by the
 * notification for just that row.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using libSelvenix;
using System.Collections.Generic;
using System.IO;

namespace Mandarina_POS.Clases
{
    public class adaptadorArchivosClientes : RecyclerView.Adapter
    {
        public interface OnItemClickListener
        {
            void eventoClick(int position, efClientesArchivos archivo);
        }

        public class ImageViewHolder : RecyclerView.ViewHolder
        {
            public ImageButton botonImagen;
            private adaptadorArchivosClientes adaptador;

            public ImageViewHolder(View itemView, adaptadorArchivosClientes adaptador) : base(itemView)
            {
                this.adaptador = adaptador;
                botonImagen = itemView.FindViewById<ImageButton>(Resource.Id.imgBtnIcono);

                botonImagen.Click += (sender, e) =>
                {
                    // Clicks are dropped when AdapterPosition is NoPosition, as it is while a row
                    // awaits layout or after it is removed, and when no listener has been set yet.
                    if (AdapterPosition != RecyclerView.NoPosition && escuchadorClick != null)
                    {
                        int posicion = AdapterPosition;
                        efClientesArchivos archivo = (efClientesArchivos)adaptador.archivos[posicion];
                        escuchadorClick.eventoClick(posicion, archivo);
                    }
                };
            }

            public void asignarImagen(libSelvenix.efClientesArchivos archivo)
            {
                byte[] imageBytes = libSelvenix.clsHelpers.desEncriptarB64(archivo.Archivo, true);
                // BitmapFactory reads the helper's bytes through this stream, which is disposed as
                // soon as the bitmap has been placed on the button.
                using (Stream stream = new MemoryStream(imageBytes))
                {
                    Bitmap bitmap = BitmapFactory.DecodeStream(stream);
                    botonImagen.SetImageBitmap(bitmap);
                }
            }
        }

        private List<efClientesArchivos> archivos;
        private static OnItemClickListener escuchadorClick;

        public adaptadorArchivosClientes(List<efClientesArchivos> archivos)
        {
            this.archivos = archivos;
        }

        public void SetOnItemClickListener(OnItemClickListener escuhador)
        {
            escuchadorClick = escuhador;
        }

        public override int ItemCount
        {
            get { return archivos.Count; }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_imagen, parent, false);
            return new ImageViewHolder(itemView, this);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is ImageViewHolder viewHolder)
            {
                viewHolder.asignarImagen(archivos[position]);
            }
        }

        public void eliminarArchivo(int posicion)
        {
            archivos.RemoveAt(posicion);
            NotifyItemRemoved(posicion);
        }

        public void actualizarArchivo(int posicion, efClientesArchivos nuevoArchivo)
        {
            archivos[posicion] = nuevoArchivo;
            NotifyItemChanged(posicion);
        }

        public void agregarArchivo(efClientesArchivos archivo)
        {
            archivos.Add(archivo);
            // The appended record sits at the last index, so with 3 items already present the
            // insertion is reported at position 3.
            NotifyItemInserted(archivos.Count - 1);
        }
    }
}
