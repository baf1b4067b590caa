using AndroidX.Fragment.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Mandarina_POS.csFragments
{
    /// <summary>
    /// Shows a single drawable resource in an image button.
    /// </summary>
    public class ImageFragment : Fragment
    {
        private int imagenResourceId;

        /// <summary>
        /// Android recreates fragments through a parameterless constructor; the resource id is kept
        /// in the arguments so it survives a configuration change or process restore.
        /// </summary>
        public ImageFragment()
        {
        }

        public ImageFragment(int imagenResourceId)
        {
            this.imagenResourceId = imagenResourceId;
            Bundle args = new Bundle();
            args.PutInt("imagenResourceId", imagenResourceId);
            Arguments = args;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (Arguments != null)
                imagenResourceId = Arguments.GetInt("imagenResourceId", imagenResourceId);

            // Infla el layout del fragmento
            View view = inflater.Inflate(Resource.Layout.fragment_image, container, false);

            // Obtiene la referencia a la imagen y la asigna
            ImageButton imagenView = view.FindViewById<ImageButton>(Resource.Id.imageView);
            imagenView.SetImageResource(imagenResourceId);

            return view;
        }
    }

}
