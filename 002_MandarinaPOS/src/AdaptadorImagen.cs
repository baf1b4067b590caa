/*
 * Shows a list of Android bitmaps in a RecyclerView. The adapter inflates the detalleImagen layout
 * for each row, and an ImageViewHolder puts one bitmap into that layout's imageView1.
 * agregarImagen appends a bitmap and notifies the RecyclerView, so only the new row is drawn.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Mandarina_POS
{
	// Adaptador para agregar y ver imagenes
	public class AdaptadorImagen : RecyclerView.Adapter
	{
		// Interfaz para manejar el click
		public interface eventoClickImagen
		{
			void onClickImagen(int position);
		}

		/// <summary>
		/// This is the same list object the caller passed in. Items the caller adds to it directly
		/// are not announced to the RecyclerView, while agregarImagen both adds and announces.
		/// </summary>
		private List<Android.Graphics.Bitmap> imagenes;

		public AdaptadorImagen(List<Android.Graphics.Bitmap> imagenes)
		{
			this.imagenes = imagenes;
		}

		public override int ItemCount => this.imagenes.Count;

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// Crear una vista para representar una imagen
			var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.detalleImagen, parent, false);
			return new ImageViewHolder(view);
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewHolder = holder as ImageViewHolder;
			if (viewHolder != null)
			{
				// Asignar la imagen al ViewHolder
				viewHolder.asignarImagen(imagenes[position]);
			}
		}

		public void agregarImagen(Android.Graphics.Bitmap drawable)
		{
			imagenes.Add(drawable);
			// The new item is always last, so with three images before the call it is inserted at
			// position 3.
			NotifyItemInserted(imagenes.Count - 1);
		}
	}

	// Clase para representar una imagen en el RecyclerView
	public class ImageViewHolder : RecyclerView.ViewHolder
	{
		private readonly ImageView imageView;

		public ImageViewHolder(View itemView) : base(itemView)
		{
			// The ImageView is looked up once, when the holder is created, and is reused by each
			// later asignarImagen call.
			imageView = itemView.FindViewById<ImageView>(Resource.Id.imageView1);
		}

		public void asignarImagen(Android.Graphics.Bitmap drawable)
		{
			imageView.SetImageBitmap(drawable);
		}
	}
}
