/*
 * List adapter over efReportesCampos records that shows each record's NombreCampo in a row built
 * from the cs_reportesRecordCampos layout; obtenerreporteCampos and the indexer both return the
 * record at a position.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using libSelvenix;
using System.Collections.Generic;

namespace Mandarina_POS.Clases
{
    public class adaptadorReportesCampos : BaseAdapter<efReportesCampos>
    {
        private Context context;
        private List<efReportesCampos> reportesList;

        public adaptadorReportesCampos(Context context, List<efReportesCampos> reportesList)
        {
            this.context = context;
            this.reportesList = reportesList;
        }

        public efReportesCampos obtenerreporteCampos(int posicion)
        {
            return reportesList[posicion];
        }

        public override int Count
        {
            get { return reportesList.Count; }
        }

        public override efReportesCampos this[int position]
        {
            get { return reportesList[position]; }
        }

        public override long GetItemId(int position)
        {
            // Ids are plain positions, not record keys, so they shift whenever records are
            // inserted, removed or reordered.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
            {
                // A row is inflated only when no recycled view is passed in, and with a null
                // parent, so layout parameters on the layout's root element are not applied.
                view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.cs_reportesRecordCampos, null);
            }
            efReportesCampos reporte = reportesList[position];
            view.FindViewById<TextView>(Resource.Id.txtTreeReportCampos).Text = reporte.NombreCampo;
            return view;
        }
    }
}
