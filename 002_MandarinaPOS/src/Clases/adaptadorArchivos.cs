/*
 * Shows a list of efArticulosArchivos records as image buttons in a RecyclerView, decoding each
 * record's Archivo into a bitmap when its row is bound. Each view holder routes its button's click
 * to a listener kept in a static field, so whichever listener was set last, on any instance of
 * this adapter, receives clicks from all of them. The list given to the constructor is kept by
 * reference and changed in place by the add, update and remove methods, each followed by the
 * matching notification so only that row is redrawn.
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
    public class adaptadorArchivos : RecyclerView.Adapter
    {
        public interface OnItemClickListener
        {
            void eventoClick(int position, efArticulosArchivos archivo);
        }

        public class ImageViewHolder : RecyclerView.ViewHolder
        {
            public ImageButton botonImagen;
            private adaptadorArchivos adaptador;

            public ImageViewHolder(View itemView, adaptadorArchivos adaptador) : base(itemView)
            {
                this.adaptador = adaptador;
                botonImagen = itemView.FindViewById<ImageButton>(Resource.Id.imgBtnIcono);

                botonImagen.Click += (sender, e) =>
                {
                    // AdapterPosition is NoPosition while a row is pending layout or has been
                    // removed, so such clicks, and clicks before any listener is set, are ignored.
                    if (AdapterPosition != RecyclerView.NoPosition && escuchadorClick != null)
                    {
                        int posicion = AdapterPosition;
                        efArticulosArchivos archivo = (efArticulosArchivos)adaptador.archivos[posicion];
                        escuchadorClick.eventoClick(posicion, archivo);
                    }
                };
            }

            public void asignarImagen(libSelvenix.efArticulosArchivos archivo)
            {
                byte[] imageBytes = libSelvenix.clsHelpers.desEncriptarB64(archivo.Archivo, true);
                // The bytes from the library helper are wrapped in a stream for BitmapFactory, and
                // the stream is disposed once the bitmap is on the button.
                using (Stream stream = new MemoryStream(imageBytes))
                {
                    Bitmap bitmap = BitmapFactory.DecodeStream(stream);
                    botonImagen.SetImageBitmap(bitmap);
                }
            }
        }

        private List<efArticulosArchivos> archivos;
        private static OnItemClickListener escuchadorClick;

        public adaptadorArchivos(List<efArticulosArchivos> archivos)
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

        public void actualizarArchivo(int posicion, efArticulosArchivos nuevoArchivo)
        {
            archivos[posicion] = nuevoArchivo;
            NotifyItemChanged(posicion);
        }

        public void agregarArchivo(efArticulosArchivos archivo)
        {
            archivos.Add(archivo);
            // The new record lands at the last index, so adding to a list of 3 items notifies
            // position 3.
            NotifyItemInserted(archivos.Count - 1);
        }
    }
}
