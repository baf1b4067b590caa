/*
 * Android screen where the user edits a report's filter, grouping and sorting conditions and sends
 * them back to the calling activity as XML. OnCreate runs three steps in order: bind the views,
 * read the report id and the incoming XML conditions from the Intent, then load the report's
 * fields into the spinners. Every step reads or writes the single condicionesReporte model, and
 * the date pickers write start and end dates into it as soon as they are picked. Pressing Ejecutar
 * copies the spinner and text values into that model, serializes it and finishes with Result.Ok.
 * The Home button finishes with Result.Canceled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using libSelvenix;
using Mandarina_POS.Clases;
using Mandarina_POS.dirLibrerias;


namespace Mandarina_POS.csActivitys
{
    /// <summary>
    /// Must be started with "idReporte" and "condiciones" extras, and returns a "condiciones" extra
    /// in the same XML format.
    /// </summary>
    [Activity(Label = "actCondicionesReporte")]
    public class actCondicionesReporte : Activity
    {
        EditText editTextValor1;
        EditText editTextValor2;
        EditText editTextValorVariable1;
        Toolbar toolbar;
        Spinner cmbCondicion1;
        Spinner cmbCriterio1;

        Spinner cmbCondicion2;
        Spinner cmbCriterio2;
        Spinner cmbOrdenamiento;
        Spinner cmbFormaOrdenar;
        Spinner cmbAgrupado;
        Spinner cmbVariable;

        Button buttonEjecutar;
        TextView textViewFechaInicio;
        TextView textViewFechaFin;
        /// <summary>
        /// Remembers which date label opened the picker, because the DatePickerDialog callback gets
        /// no reference to it.
        /// </summary>
        TextView textviewFecha;

        /// <summary>
        /// After cargarFiltros, index 0 holds a placeholder, so a field spinner's
        /// SelectedItemPosition indexes this list directly.
        /// </summary>
        List<efReportesCampos> camposDelReporte = new List<efReportesCampos>();
        string idReporte = string.Empty;
        /// <summary>
        /// Replaced in cargarVariables by the model deserialized from the Intent, so values the
        /// caller sent survive unless the user overrides them.
        /// </summary>
        modCondicionesReporte condicionesReporte = new modCondicionesReporte();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.activity_reporte_condiciones);

            inicializarValores();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Returns an empty Intent with Canceled, so the caller gets no new conditions.
                case global::Android.Resource.Id.Home:
                    
                    try
                    {
                        Intent intent = new Intent();
                        SetResult(Result.Canceled, intent);
                        Finish();
                    }
                    catch(Exception ex)
                    {
                        clsHelpersAndroid.ManejoError(ex, this);
                    }
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Every field spinner shares one adapter built from camposDelReporte, so a position maps
        /// straight to a list entry. For example, position 2 in cmbOrdenamiento gives the second
        /// field returned by consultarCampos. Condicion1 and Condicion2 are always overwritten,
        /// even with the placeholder at position 0. AgruparPor, OrdenarPor and Variable1 change
        /// only when a real field is picked, so incoming values are kept otherwise.
        /// </summary>
        private void obtenerValores()
        {
            condicionesReporte.RegistrosPorPagina = 0;
            condicionesReporte.Condicion1 = camposDelReporte[cmbCondicion1.SelectedItemPosition];
            condicionesReporte.Condicion2 = camposDelReporte[cmbCondicion2.SelectedItemPosition];

            if (cmbAgrupado.SelectedItemPosition != 0)
            {
                condicionesReporte.AgruparPor = camposDelReporte[cmbAgrupado.SelectedItemPosition].NombreCampo;
            }

            if (cmbOrdenamiento.SelectedItemPosition != 0)
            {
                condicionesReporte.OrdenarPor = camposDelReporte[cmbOrdenamiento.SelectedItemPosition].NombreCampo;
            }

            if(cmbVariable.SelectedItemPosition != 0)
                condicionesReporte.Variable1 = camposDelReporte[cmbVariable.SelectedItemPosition];

            condicionesReporte.Criterio1 = (String)cmbCriterio1.SelectedItem;
            condicionesReporte.Criterio2 = (String)cmbCriterio2.SelectedItem;
            condicionesReporte.FormaOrdenar = (String)cmbFormaOrdenar.SelectedItem;
            condicionesReporte.Valor1 = editTextValor1.Text;
            condicionesReporte.Valor2 = editTextValor2.Text;
            condicionesReporte.ValorVariable1 = editTextValorVariable1.Text;
        }

        /// <summary>
        /// Needs idReporte, so it has to run after cargarVariables. The date field is the "Fechas"
        /// field with the highest CodigoCampo, or null if there is none. It is chosen before the
        /// placeholder is inserted, so the placeholder can never be picked and every real field
        /// shifts up by one index.
        /// </summary>
        private void cargarFiltros() 
        {
            clsReportes<efReportesCampos> clsReportes = new clsReportes<efReportesCampos>(App.SessionConexiones, App.SessionModeloSesion);
            camposDelReporte=clsReportes.consultarCampos(idReporte);
            condicionesReporte.CondicionFecha = camposDelReporte.Where(x => x.TipoCampo == "Fechas").OrderByDescending(x => x.CodigoCampo).FirstOrDefault();
            efReportesCampos campo = new efReportesCampos();
            campo.NombreCampo = "Selecciona un Campo";
            camposDelReporte.Insert(0, campo);


            adaptadorReportesCampos adaptadorCampos = new adaptadorReportesCampos(this,camposDelReporte);
            // One enum adapter feeds both criterion spinners, and a second one feeds the
            // sort-direction spinner.
            adaptadorEnums adaptadorEnumsCondiciones = new adaptadorEnums(this, Enum.GetValues(typeof(enumCriterioReporte)).Cast<Enum>().ToArray());
            adaptadorEnums adaptadorEnumsOrdenamiento = new adaptadorEnums(this, Enum.GetValues(typeof(enumFormaOrdenarReporte)).Cast<Enum>().ToArray());


            cmbCondicion1.Adapter = adaptadorCampos;
            cmbCondicion1.SetSelection(0);

            cmbCondicion2.Adapter = adaptadorCampos;
            cmbCondicion2.SetSelection(0);

            cmbCriterio1.Adapter = adaptadorEnumsCondiciones;
            cmbCriterio2.Adapter = adaptadorEnumsCondiciones;

            cmbOrdenamiento.Adapter = adaptadorCampos;
            cmbOrdenamiento.SetSelection(0);

            cmbFormaOrdenar.Adapter = adaptadorEnumsOrdenamiento;

            cmbAgrupado.Adapter = adaptadorCampos;
            cmbAgrupado.SetSelection(0);

            cmbVariable.Adapter = adaptadorCampos;
            cmbAgrupado.SetSelection(0);
        }

        /// <summary>
        /// Reads both extras, so Intent.Extras must not be null, then replaces the model with the
        /// deserialized XML.
        /// </summary>
        private void cargarVariables()
        {
            idReporte = Intent.Extras.GetString("idReporte");
            string condiciones = Intent.Extras.GetString("condiciones");
            condicionesReporte = clsHelpers.modeloDeUnXml<modCondicionesReporte>(condiciones);
        }

        /// <summary>
        /// Calls obtenerValores first so the XML matches the current screen. The result goes back
        /// under the same "condiciones" key that cargarVariables reads, so the caller can pass it
        /// in again later.
        /// </summary>
        private void ejecutarReporte()
        {
            obtenerValores();
            string condiciones = clsHelpers.xmlDeUnModelo<modCondicionesReporte>(condicionesReporte);
            Intent intent1 = new Intent();
            intent1.PutExtra("condiciones", condiciones);
            SetResult(Result.Ok, intent1);
            Finish();
        }

        /// <summary>
        /// DatePickerDialog months are zero-based, hence the +1. For example, picking March reports
        /// Month 2, which builds new DateTime(year, 3, day).
        /// </summary>
        private void SeleccionarFecha(object? sender, DatePickerDialog.DateSetEventArgs e)
        {
            DateTime fecha = new DateTime(e.Year, e.Month + 1, e.DayOfMonth);
            // Compares the id of the label that opened the dialog to decide whether the start or
            // the end date is being set.
            if (textviewFecha.Id == textViewFechaInicio.Id)
            {
                condicionesReporte.FechaInicio = fecha;
                textViewFechaInicio.Text = fecha.ToString("dd-MM-yyy");
            }
            else if (textViewFechaFin.Id == textViewFechaFin.Id)
            {
                condicionesReporte.FechaFin = fecha;
                textViewFechaFin.Text = fecha.ToString("dd-MM-yyy");
            }
                
        }

        /// <summary>
        /// The sender is stored before the dialog is shown so that SeleccionarFecha knows which
        /// label to update. The dialog opens on today's date, with Month - 1 turning .NET's 1-based
        /// month into the picker's 0-based one.
        /// </summary>
        private void seleccionarFecha(object sender)
        {
            textviewFecha = sender as TextView;
            DateTime fechaActual = DateTime.Now;
            DatePickerDialog datePickerDialog = new DatePickerDialog(
                this,
                SeleccionarFecha,
                fechaActual.Year,
                fechaActual.Month - 1,
                fechaActual.Day
            );
            datePickerDialog.Show();
        }
        /// <summary>
        /// Must run before the other setup steps, because cargarFiltros and obtenerValores use the
        /// spinners bound here.
        /// </summary>
        private void cargarVistas()
        {
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar1);
            SetActionBar(toolbar);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            OnCreateOptionsMenu(toolbar.Menu);
            ActionBar.Title = "Condiciones Reporte";

            editTextValorVariable1 = FindViewById<EditText>(Resource.Id.editTextValorCondicion4);
            editTextValor2 = FindViewById<EditText>(Resource.Id.editTextValorCondicion2);
            editTextValor1 = FindViewById<EditText>(Resource.Id.editTextValorCondicion1);
            textViewFechaInicio = FindViewById<TextView>(Resource.Id.textViewFecha1);
            textViewFechaFin = FindViewById<TextView>(Resource.Id.textViewFecha2);
            buttonEjecutar = FindViewById<Button>(Resource.Id.btnAceptar);
            cmbCondicion1 = FindViewById<Spinner>(Resource.Id.cmbCondicion1);
            cmbCriterio1 = FindViewById<Spinner>(Resource.Id.cmbCriterio1);
            cmbCondicion2 = FindViewById<Spinner>(Resource.Id.cmbCondicion2);
            cmbCriterio2 = FindViewById<Spinner>(Resource.Id.cmbCriterio2);
            cmbOrdenamiento = FindViewById<Spinner>(Resource.Id.cmbOrdenar);
            cmbFormaOrdenar = FindViewById<Spinner>(Resource.Id.cmbFormaOrdenar);
            cmbAgrupado = FindViewById<Spinner>(Resource.Id.cmbAgrupado);
            cmbVariable = FindViewById<Spinner>(Resource.Id.cmbVariable);

            textViewFechaInicio.Click += TextViewFechaInicio_Click;
            textViewFechaFin.Click += TextViewFechaFin_Click;
            buttonEjecutar.Click += ButtonEjecutar_Click;
        }

        /// <summary>
        /// Both date labels share seleccionarFecha, and the sender tells the two apart.
        /// </summary>
        private void TextViewFechaInicio_Click(object? sender, EventArgs e)
        {
            try
            {
                seleccionarFecha(sender);
            }
            catch(Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        private void TextViewFechaFin_Click(object? sender, EventArgs e)
        {
            try
            {
                seleccionarFecha(sender);
            }
            catch (Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }


        private void ButtonEjecutar_Click(object? sender, EventArgs e)
        {
            try
            {
                ejecutarReporte();
            }
            catch(Exception ex)
            {
                clsHelpersAndroid.ManejoError(ex, this);
            }
        }

        /// <summary>
        /// Order matters: views first, then the Intent data, then the fields, which need idReporte
        /// and the deserialized model.
        /// </summary>
        void inicializarValores()
        {
            cargarVistas();
            cargarVariables();
            cargarFiltros();
        }

    }
}
