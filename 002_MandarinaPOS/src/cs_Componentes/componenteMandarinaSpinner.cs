/*
 * Compound view that inflates an icon-and-spinner layout into itself and exposes the spinner
 * through SpinnerComponenteMandarinaSpinner so callers can reach it; an optional XML attribute
 * replaces the icon.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mandarina_POS;

namespace Mandarina_POS.cs_Componentes
{
    public class componenteMandarinaSpinner : LinearLayout
    {
        public Spinner SpinnerComponenteMandarinaSpinner;

        public componenteMandarinaSpinner(Context context) :
            base(context)
        {
            Initialize(context, null);
        }

        public componenteMandarinaSpinner(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            Initialize(context, attrs);
        }

        public componenteMandarinaSpinner(Context context, IAttributeSet attrs, int defStyleAttr) :
            base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }

        void Initialize(Android.Content.Context context, IAttributeSet attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.componenteMandarinaSpinner, this, true);

            ImageView imageView = FindViewById<ImageView>(Resource.Id.imageViewIcono);
            // The public field is assigned during construction, so it is available as soon as any
            // constructor returns.
            SpinnerComponenteMandarinaSpinner = FindViewById<Spinner>(Resource.Id.spinnerComponenteMandarinaSpinner);

            if (attrs != null)
            {
                var drawableAttributes = Context.ObtainStyledAttributes(attrs, Resource.Styleable.imagenPersonalizada);

                var drawableImage = drawableAttributes.GetResourceId(0, 0);
                // The id is already copied into drawableImage, so the array can be recycled before
                // the value is used; 0 means no icon attribute was set.
                drawableAttributes.Recycle();
                if (drawableImage != 0)
                {
                    imageView.SetImageResource(drawableImage);
                }

            }
        }

    }
}
