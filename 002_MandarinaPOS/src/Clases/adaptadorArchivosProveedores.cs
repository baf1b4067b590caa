/*
 * Shows a list of efProveedoresArchivos records as image buttons in a RecyclerView, decoding each
 * record's Archivo field into a bitmap when its row is bound. Each view holder passes its button's
 * click to a listener stored in a static field, so the listener assigned last, on any instance of
 * this adapter, handles the clicks of every instance. The list from the constructor is held by
 * reference and modified in place by the add, update and remove methods, each of which then
 * notifies the RecyclerView of that single changed row.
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
    public class adaptadorArchivosProveedores : RecyclerView.Adapter
    {
        public interface OnItemClickListener
        {
            void eventoClick(int position, efProveedoresArchivos archivo);
        }

        public class ImageViewHolder : RecyclerView.ViewHolder
        {
            public ImageButton botonImagen;
            private adaptadorArchivosProveedores adaptador;

            public ImageViewHolder(View itemView, adaptadorArchivosProveedores adaptador) : base(itemView)
            {
                this.adaptador = adaptador;
                botonImagen = itemView.FindViewById<ImageButton>(Resource.Id.imgBtnIcono);

                botonImagen.Click += (sender, e) =>
                {
                    // When AdapterPosition is NoPosition, as while a row waits for layout or after
                    // its removal, or when no listener is set, the click is ignored.
                    if (AdapterPosition != RecyclerView.NoPosition && escuchadorClick != null)
                    {
                        int posicion = AdapterPosition;
                        efProveedoresArchivos archivo = (efProveedoresArchivos)adaptador.archivos[posicion];
                        escuchadorClick.eventoClick(posicion, archivo);
                    }
                };
            }

            public void asignarImagen(libSelvenix.efProveedoresArchivos archivo)
            {
                byte[] imageBytes = libSelvenix.clsHelpers.desEncriptarB64(archivo.Archivo, true);
                // The decoded bytes reach BitmapFactory through this stream, which is disposed
                // once the resulting bitmap has been set on the button.
                using (Stream stream = new MemoryStream(imageBytes))
                {
                    Bitmap bitmap = BitmapFactory.DecodeStream(stream);
                    botonImagen.SetImageBitmap(bitmap);
                }
            }
        }

        private List<efProveedoresArchivos> archivos;
        private static OnItemClickListener escuchadorClick;

        public adaptadorArchivosProveedores(List<efProveedoresArchivos> archivos)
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

        public void actualizarArchivo(int posicion, efProveedoresArchivos nuevoArchivo)
        {
            archivos[posicion] = nuevoArchivo;
            NotifyItemChanged(posicion);
        }

        public void agregarArchivo(efProveedoresArchivos archivo)
        {
            archivos.Add(archivo);
            // The added record becomes the last element, so if the list held 3 items the insertion
            // is reported at position 3.
            NotifyItemInserted(archivos.Count - 1);
        }
    }
}
