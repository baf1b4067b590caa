/*
 * Compound view that inflates its layout into itself and exposes the inner EditText through
 * editTextTexto. When built from XML, custom attributes set the icon, the hint and the keyboard
 * type. When built from code with no attributes, it keeps whatever the layout defines. Each
 * styled-attribute array is recycled once its value is read.
 */
using Android.Content;
using Mandarina_POS.cs_Componentes;
using Android.Text;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using Mandarina_POS;
using Google.Android.Material.Button;
using Android.Graphics;

namespace Mandarina_POS.cs_Componentes
{
    public class componenteDatosArticulo : LinearLayout
    {

        public EditText editTextTexto;

        public componenteDatosArticulo(Context context) :
            base(context)
        {

            Initialize(context, null);
        }

        public componenteDatosArticulo(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {

            Initialize(context, attrs);
        }

        public componenteDatosArticulo(Context context, IAttributeSet attrs, int defStyleAttr) :
            base(context, attrs, defStyleAttr)
        {

            Initialize(context, attrs);
        }

        void Initialize(Android.Content.Context context, IAttributeSet attrs)
        {
            // Attaching to this makes the layout's views children of the component, so the
            // FindViewById calls below search them.
            LayoutInflater.From(context).Inflate(Resource.Layout.componenteDatosArticulos, this, true);

            ImageView imageView = FindViewById<ImageView>(Resource.Id.imageViewIcono);

            TextInputLayout textInputLayoutTexto = FindViewById<TextInputLayout>(Resource.Id.textFieldTexto);
            editTextTexto = FindViewById<EditText>(Resource.Id.editTextTexto);

            if (attrs != null)
            {
                var drawableAttributes = Context.ObtainStyledAttributes(attrs, Resource.Styleable.imagenPersonalizada);

                // A resource id of 0 means the attribute was not set, so the layout's image is
                // kept.
                var drawableImage = drawableAttributes.GetResourceId(0, 0);
                if (drawableImage != 0)
                {
                    imageView.SetImageResource(drawableImage);
                }
                drawableAttributes.Recycle();




                //hint
                var hintAttributes = Context.ObtainStyledAttributes(attrs, Resource.Styleable.hintComponenteDatosArticulo);

                var hint = hintAttributes.GetString(0);
                // A null hint means no attribute was given, so the layout's own hint stays.
                if (hint != null)
                {
                    textInputLayoutTexto.Hint = hint;
                }
                hintAttributes.Recycle();

                

                // Inputype
                var inputTypeAttributes = Context.ObtainStyledAttributes(attrs, Resource.Styleable.inputTypeComponenteArticulo);

                // Defaults to 1 when the attribute is absent, so an unset component gets
                // multi-line text input.
                var inputType = inputTypeAttributes.GetInt(0, 1);

                // Maps the attribute value to keyboard flags: 2 gives digits only, 3 gives phone,
                // and 4 gives signed decimal numbers. Any value outside 1 to 4 gives plain
                // single-line text.
                editTextTexto.InputType = inputType switch
                {
                    1 => InputTypes.ClassText | InputTypes.TextFlagMultiLine,
                    2 => InputTypes.ClassNumber,
                    3 => InputTypes.ClassPhone,
                    4 => InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned,
                    _ => InputTypes.ClassText,
                };

                inputTypeAttributes.Recycle();


             


            }
        }

    }
}
