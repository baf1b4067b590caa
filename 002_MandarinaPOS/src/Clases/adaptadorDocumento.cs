/*
 * Declares an abstract Android print-document adapter holding a context, print attributes and a
 * content string as private fields.
 */
using Android.Content;
using Android.OS;
using Android.Print;
using Mandarina_POS.dirLibrerias;

namespace Mandarina_POS.Clases
{
    public abstract class adaptadorDocumento : PrintDocumentAdapter
    {
        private readonly Context context;
        private readonly PrintAttributes attributes;
        private string content;
    }
}
