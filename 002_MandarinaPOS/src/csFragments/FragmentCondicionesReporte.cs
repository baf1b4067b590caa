/*
 * Declares a fragment with a static factory and a callback interface that passes a report-filter
 * selection on as a report id string.
 */
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;

namespace Mandarina_POS.csFragments
{
    public class FragmentCondicionesReporte : Fragment
    {
        public OnFiltrosSeleccionadosListener mListener;

        public static FragmentCondicionesReporte NewInstance()
        {
            return new FragmentCondicionesReporte();
        }

        public interface OnFiltrosSeleccionadosListener
        {
            void OnFiltrosSeleccionados(string idReporte);
        }
    }
}
