/*
 * Shows the rows of a configured report in a table and refills the table from a search box.
 * OnCreate loads the report definition named by the "idReporte" intent extra into reporte. The
 * options menu then wires the search view. Each submitted query runs that report through
 * clsReportes with the typed text and rebuilds the table from the returned reader. Both the menu
 * and the search handler read reporte, so they rely on OnCreate having loaded it first.
 */
using System;
using System.Data.Common;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.DrawerLayout.Widget;
using AndroidX.RecyclerView.Widget;

using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Snackbar;

using libSelvenix;

using Xamarin.Essentials;

namespace Mandarina_POS.csActivitys
{
    [Activity(Label = "actArticulos")]
    public class actArticulos : Activity
    {
        /// <summary>
        /// Table the report rows are drawn into; it is cleared and refilled on each search that
        /// returns a reader.
        /// </summary>
        TableLayout tabla;
        Toolbar toolbar;
        /// <summary>
        /// Column index of the field named exactly "id" in the last result drawn; it keeps its
        /// earlier value (0 at start) when no column has that name.
        /// </summary>
        int posicionid;
        efReportes reporte;
        SearchView Busqueda;
        string idDocumento;
        string desglose;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.actCargaReporte);
            tabla = FindViewById<TableLayout>(Resource.Id.tabla);
            // The report definition is looked up once here and reused by the menu and by every
            // search.
            reporte = ConsultarReporte(Intent.Extras.GetString("idReporte"));
        }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Navigation.menu, menu);
            IMenuItem item = menu.FindItem(Resource.Id.search);
            // reporte is set in OnCreate, from the "idReporte" extra; the code search is hidden
            // only for the item listing report.
            if (reporte.Id == "ListadoArticulos")
            {
                menu.FindItem(Resource.Id.BuscarCodigo).SetVisible(false);
            }
            // The search item's action view is cast to SearchView so its submit event can be
            // handled; a search starts only on submit, not on each keystroke.
            Busqueda = item.ActionView.JavaCast<SearchView>();

            Busqueda.QueryTextSubmit += Busqueda_QueryTextSubmit;
            return base.OnCreateOptionsMenu(menu);
        }
        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Intent intent = new Intent(this, typeof(MainActivity));
                StartActivity(intent);
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Adds one table row per record of datos, with a header row of column names built when the
        /// first record is read. The header is added inside the read loop, so an empty result adds
        /// nothing, not even the header. Each data row gets the Fila_Click handler.
        /// </summary>
        void Llenarlistado(DbDataReader datos, TableLayout tabla)
        {
            bool ban = false;

            while (datos.Read())
            {
                var row = new TableRow(this);
                TableLayout.LayoutParams rowLayout = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                rowLayout.Weight = 1;
                row.LayoutParameters = rowLayout;

                if (ban == false)
                {
                    TableRow fila = new TableRow(this);
                    TableLayout.LayoutParams rowLayout2 = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    rowLayout2.Weight = 1;
                    fila.LayoutParameters = rowLayout2;

                    // Header cells take the reader's column names, and the same pass finds the
                    // "id" column with a case-sensitive match.
                    for (int i = 0; i < datos.FieldCount; i++)
                    {
                        if (datos.GetName(i).Equals("id"))
                        {
                            posicionid = i;
                        }

                        String nombre = datos.GetName(i);
                        TextView columna = new TextView(this);
                        TableRow.LayoutParams row2 = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
                        row2.Weight = 1;
                        columna.LayoutParameters = row2;
                        columna.Text = nombre + "  ";
                        columna.TextSize = 15;
                        columna.SetTextColor(Color.Black);
                        columna.SetPadding(0, 0, 10, 0);
                        fila.AddView(columna);
                    }
                    tabla.AddView(fila);
                    ban = true;
                }

                for (int i = 0; i < datos.FieldCount; i++)
                {
                    // Concatenating with "" turns null into an empty string instead of throwing;
                    // any other value, DBNull included, becomes its ToString text.
                    String cadena = datos[i] + "";
                    TextView columna = new TextView(this);
                    Android.Widget.TableRow.LayoutParams row2 = new Android.Widget.TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
                    row2.Weight = 1;
                    // Data cells are fixed at 150 pixels high, while header cells keep the
                    // match-parent height.
                    row2.Height = 150;
                    columna.LayoutParameters = row2;
                    columna.Text = cadena + "  ";
                    row.AddView(columna);

                }

                tabla.AddView(row);
                row.Click += Fila_Click;
            }

        }
        /// <summary>
        /// Runs the report for textoBuscado with 100 records per page and returns the open reader.
        /// On any exception it shows a "Descargando Datos...." toast and returns null, which makes
        /// the caller keep the rows already shown.
        /// </summary>
        DbDataReader ConsultarListado(string textoBuscado, string reporte)
        {
            DbDataReader datos = null;
            try
            {

                clsReportes<efReportes> repConfiguracion = new clsReportes<efReportes>(Mandarina_POS.cls_Comun.clsSesion.conexion, Mandarina_POS.cls_Comun.clsSesion.Sessionactual);
                efReportes reporteActual = repConfiguracion.consultarReportePorUsuario(reporte);
                modCondicionesReporte condiciones = repConfiguracion.configurarCondiciones(textoBuscado, reporteActual.Id, "", "");
                condiciones.RegistrosPorPagina = 100;
                datos = repConfiguracion.ejecutarReporte(reporteActual, condiciones, false);

            }
            catch (Exception ex)
            {
                Android.Widget.Toast.MakeText(this, "Descargando Datos....", ToastLength.Long).Show();
            }
            return datos;
        }
        /// <summary>
        /// Builds a clsReportes from the session connection and current session and returns what
        /// consultarReportePorUsuario yields for idReporte. Unlike ConsultarListado it catches
        /// nothing, so a failure here propagates out of OnCreate.
        /// </summary>
        efReportes ConsultarReporte(string idReporte)
        {
            clsReportes<efReportes> repConfiguracion = new clsReportes<efReportes>(Mandarina_POS.cls_Comun.clsSesion.conexion, Mandarina_POS.cls_Comun.clsSesion.Sessionactual);
            efReportes reporteActual = repConfiguracion.consultarReportePorUsuario(idReporte);

            return reporteActual;
        }

        /// <summary>
        /// Each search replaces the rows of the one before.
        /// </summary>
        void Busqueda_QueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {

            var palabra = Busqueda.Query;
            DbDataReader listado = ConsultarListado(palabra, reporte.Id);

            // The table is cleared only once a reader is in hand, so a failed query leaves the
            // last result on screen.
            if (listado != null)
            {
                tabla.RemoveAllViews();
                Llenarlistado(listado, tabla);
            }


        }
        private void Fila_Click(object sender, EventArgs e)
        {
        }

    }
}
