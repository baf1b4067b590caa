/*
 * Shows and edits an article's general data (purchase and sale units, tax rates, costs, codes,
 * box-sale settings and two sale flags) inside the actDatosArticulo screen. OnCreateView inflates
 * the layout; OnViewCreated finds each control, fills both unit spinners from the enumTipoUnidad
 * values and selects the article's stored units, then copies every other field from the host's
 * modArticulo.articulo into text boxes and check boxes. guardarDatos reverses that path, writing
 * strings straight back and parsing numeric text into decimals. All state lives in the activity's
 * modArticulo; this fragment only holds view references, so guardarDatos needs OnViewCreated to
 * have run first.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Mandarina_POS.Clases;
using Mandarina_POS.csActivitys;
using Mandarina_POS.cs_Componentes;
using Mandarina_POS.dirLibrerias;
using System;
using System.Linq;
using libSelvenix;
using static Android.Views.View;

namespace Mandarina_POS.csFragments
{
    public class fragmentDatosArticuloGenerales : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Host activity, resolved in OnViewCreated, whose modArticulo.articulo is read to fill the
        /// controls and written by guardarDatos.
        /// </summary>
        actDatosArticulo actDatosArticulo;
        //// Componentes Fragment
        
        CheckBox checkBoxVentaReceta;
        CheckBox checkBoxVentaCaja;
        /// <summary>
        /// Component names don't all match the article properties they carry; this "CostoCaja" box
        /// is loaded from and saved to PrecioCaja0, so keep the pairings in OnViewCreated and
        /// guardarDatos in step when editing either.
        /// </summary>
        componenteDatosArticulo componenteDatosArticuloCostoCaja;
        componenteDatosArticulo componenteDatosArticuloCostoPromedioCaja;
        componenteDatosArticulo componenteDatosArticuloUltimoCostoCaja;
        componenteDatosArticulo componenteDatosArticuloCodigoUnidadCaja;
        componenteDatosArticulo componenteDatosArticuloCodigoBarrasCaja;
        componenteDatosArticulo componenteDatosArticuloPiezasPorCaja;
        componenteDatosArticulo componenteDatosArticuloEsquemaCodigoSeries;
        componenteDatosArticulo componenteDatosArticuloCodigosProveedor;
        componenteDatosArticulo componenteDatosArticuloCodigoGrupo;
        componenteDatosArticulo componenteDatosArticuloCosto;
        componenteDatosArticulo componenteDatosArticuloCostoPromedio;
        componenteDatosArticulo componenteDatosArticuloUltimoCosto;
        componenteDatosArticulo componenteDatosArticuloIEPS;
        componenteDatosArticulo componenteDatosArticuloIVA;
        componenteDatosArticulo componenteDatosArticuloClaveProducto;
        componenteDatosArticulo componenteDatosArticuloClaveUnidadMedida;
        componenteDatosArticulo componenteDatosArticuloUbicacion;
        componenteDatosArticulo componenteDatosArticuloClasificacion;
        componenteDatosArticulo componenteDatosArticuloTipo;
        /// <summary>
        /// Spinners for the default purchase and sale units; both list every enumTipoUnidad value.
        /// </summary>
        componenteMandarinaSpinner componenteMandarinaSpinnerCompra;
        componenteMandarinaSpinner componenteMandarinaSpinnerVenta;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view to the
            // container itself.
            View view = inflater.Inflate(Resource.Layout.layoutDatosArticuloGenerales, container, false);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The as cast gives null if the host is any other activity, and the first modArticulo
            // access would then throw, so this fragment must live in actDatosArticulo.
            actDatosArticulo = this.Activity as actDatosArticulo ;


            //// Inicializacion de controles
            checkBoxVentaCaja = view.FindViewById<CheckBox>(Resource.Id.checkBoxDatosArticuloVentaCaja);
            checkBoxVentaReceta = view.FindViewById<CheckBox>(Resource.Id.checkBoxDatosArticuloVentaReceta);
            componenteDatosArticuloCostoCaja = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloCostoCaja);
            componenteDatosArticuloCostoPromedioCaja = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloCostoPromedioCaja);
            // Each id must exist in layoutDatosArticuloGenerales; the ids here mix the prefixes
            // componentDatosArticulo, componentDatosProducto and componenteDatosArticulo, and a
            // wrong one makes FindViewById return null so the fill step below throws.
            componenteDatosArticuloUltimoCostoCaja = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosProductoUltimoCostoCaja);
            componenteDatosArticuloCodigoUnidadCaja = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloCodigoUnidadCaja);
            componenteDatosArticuloCodigoBarrasCaja = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloCodigoBarrasCaja);
            componenteDatosArticuloPiezasPorCaja = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloPiezasPorCaja);
            componenteDatosArticuloEsquemaCodigoSeries = view.FindViewById<componenteDatosArticulo>(Resource.Id.componenteDatosArticuloEsquemaCodigoSerie);
            componenteDatosArticuloCodigosProveedor = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloCodigosProveedor);
            componenteDatosArticuloCodigoGrupo = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloCodigoGrupo);
            componenteDatosArticuloCosto = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloCosto);
            componenteDatosArticuloCostoPromedio = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloCostoPromedio);
            componenteDatosArticuloUltimoCosto = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloUltimoCosto);
            componenteDatosArticuloIEPS = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloIEPS);
            componenteDatosArticuloIVA = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloIVA);
            componenteDatosArticuloClaveProducto = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloClaveProducto);
            componenteDatosArticuloClaveUnidadMedida = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloClaveUnidadMedida);
            componenteDatosArticuloUbicacion = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloUbicacion);
            componenteDatosArticuloClasificacion = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloClasificacion);
            componenteDatosArticuloTipo = view.FindViewById<componenteDatosArticulo>(Resource.Id.componentDatosArticuloTipo);
            componenteMandarinaSpinnerCompra = view.FindViewById<componenteMandarinaSpinner>(Resource.Id.spinnerDatosArticuloCompra);
            componenteMandarinaSpinnerVenta = view.FindViewById<componenteMandarinaSpinner>(Resource.Id.spinnerDatosArticuloVenta);



            //// Implementacion de valores
            var listadoEnumTipoUnidad = Enum.GetValues(typeof(enumTipoUnidad)).Cast<Enum>().ToArray();

            // One adapter instance serves both spinners, so they show the same items at the same
            // positions.
            var adaptador = new adaptadorEnums(actDatosArticulo, listadoEnumTipoUnidad);

            componenteMandarinaSpinnerCompra.SpinnerComponenteMandarinaSpinner.Adapter = adaptador;
            componenteMandarinaSpinnerVenta.SpinnerComponenteMandarinaSpinner.Adapter = adaptador;

            enumTipoUnidad tipoUnidadV;
            // Enum.TryParse reads the stored unit name (it also accepts a numeric string); when
            // the text is null, empty or unknown it returns false and leaves tipoUnidadV at the
            // enum's zero value, which is then the value looked up for the selection.
            enumTipoUnidad.TryParse<enumTipoUnidad>(actDatosArticulo.modArticulo.articulo.UnidadVentaDefault, out tipoUnidadV);
            // The position comes from clsHelpersAndroid.encontrarPosicionEnum searched in
            // clsHelpers.listadoEnum, so that list must be ordered like listadoEnumTipoUnidad for
            // the index to point at the matching adapter item.
            componenteMandarinaSpinnerVenta.SpinnerComponenteMandarinaSpinner.SetSelection(clsHelpersAndroid.encontrarPosicionEnum<enumTipoUnidad>(tipoUnidadV, clsHelpers.listadoEnum<enumTipoUnidad>()));

            enumTipoUnidad tipoUnidadC;
            enumTipoUnidad.TryParse<enumTipoUnidad>(actDatosArticulo.modArticulo.articulo.UnidadCompraDefault, out tipoUnidadC);
            componenteMandarinaSpinnerCompra.SpinnerComponenteMandarinaSpinner.SetSelection(clsHelpersAndroid.encontrarPosicionEnum<enumTipoUnidad>(tipoUnidadC, clsHelpers.listadoEnum<enumTipoUnidad>()));

            // Text values go in as stored; numeric ones use ToString under the current culture,
            // matching the culture decimal.TryParse uses when saving.
            componenteDatosArticuloTipo.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Tipo;
            componenteDatosArticuloClasificacion.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Clasificacion;
            componenteDatosArticuloUbicacion.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Ubicacion;
            componenteDatosArticuloClaveUnidadMedida.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.UnidadMedida;
            componenteDatosArticuloClaveProducto.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.ClaveProductosServicios;
            componenteDatosArticuloIVA.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Iva.ToString();
            componenteDatosArticuloIEPS.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.Ieps.ToString();
            componenteDatosArticuloUltimoCosto.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.UltimoCosto.ToString();
            componenteDatosArticuloCostoPromedio.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.CostoPromedio.ToString();
            componenteDatosArticuloCodigoGrupo.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.CodigoGrupo;
            componenteDatosArticuloCodigosProveedor.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.CodigosProveedor;
            componenteDatosArticuloEsquemaCodigoSeries.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.EsquemaCodigoSeries;
            componenteDatosArticuloPiezasPorCaja.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.PiezasPorCaja.ToString();
            componenteDatosArticuloCodigoBarrasCaja.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.CodigoBarrasCaja;
            componenteDatosArticuloCodigoUnidadCaja.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.UnidadMedidaCaja;
            componenteDatosArticuloUltimoCostoCaja.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.UltimoCostoCaja.ToString();
            componenteDatosArticuloCostoPromedioCaja.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.CostoPromedioCaja.ToString();
            componenteDatosArticuloCostoCaja.editTextTexto.Text = actDatosArticulo.modArticulo.articulo.PrecioCaja0.ToString();
            // The check boxes mirror the two boolean sale flags directly.
            checkBoxVentaCaja.Checked = actDatosArticulo.modArticulo.articulo.VentaPorCaja;
            checkBoxVentaReceta.Checked = actDatosArticulo.modArticulo.articulo.VentaPorReceta;



        }

        /// <summary>
        /// Overwrites every field this fragment shows, whether or not the user changed it.
        /// </summary>
        public void guardarDatos()
        {
            // The selected spinner item is cast to string and stored as the unit name, the same
            // text form OnViewCreated parses back with Enum.TryParse.
            actDatosArticulo.modArticulo.articulo.UnidadVentaDefault = (string)componenteMandarinaSpinnerVenta.SpinnerComponenteMandarinaSpinner.SelectedItem;
            actDatosArticulo.modArticulo.articulo.UnidadCompraDefault = (string)componenteMandarinaSpinnerCompra.SpinnerComponenteMandarinaSpinner.SelectedItem;
            actDatosArticulo.modArticulo.articulo.Tipo = componenteDatosArticuloTipo.editTextTexto.Text;
            actDatosArticulo.modArticulo.articulo.Clasificacion = componenteDatosArticuloClasificacion.editTextTexto.Text ;
            actDatosArticulo.modArticulo.articulo.Ubicacion = componenteDatosArticuloUbicacion.editTextTexto.Text ;
            actDatosArticulo.modArticulo.articulo.UnidadMedida = componenteDatosArticuloClaveUnidadMedida.editTextTexto.Text ;
            actDatosArticulo.modArticulo.articulo.ClaveProductosServicios = componenteDatosArticuloClaveProducto.editTextTexto.Text ;
            // TryParse results are not checked: empty or non-numeric text sets the out variable to
            // 0, so "16" saves 16 but clearing the IVA box saves 0 rather than the earlier rate.
            decimal.TryParse(componenteDatosArticuloIVA.editTextTexto.Text, out decimal IVA);
            actDatosArticulo.modArticulo.articulo.Iva = IVA;
            decimal.TryParse(componenteDatosArticuloIEPS.editTextTexto.Text, out decimal IEPS);
            actDatosArticulo.modArticulo.articulo.Ieps = IEPS;
            decimal.TryParse(componenteDatosArticuloUltimoCosto.editTextTexto.Text, out decimal UltimoCosto);
            actDatosArticulo.modArticulo.articulo.UltimoCosto = UltimoCosto;
            decimal.TryParse(componenteDatosArticuloCostoPromedio.editTextTexto.Text, out decimal CostoPromedio);
            actDatosArticulo.modArticulo.articulo.CostoPromedio = CostoPromedio;
            actDatosArticulo.modArticulo.articulo.CodigoGrupo = componenteDatosArticuloCodigoGrupo.editTextTexto.Text;
            actDatosArticulo.modArticulo.articulo.CodigosProveedor = componenteDatosArticuloCodigosProveedor.editTextTexto.Text ;
            actDatosArticulo.modArticulo.articulo.EsquemaCodigoSeries = componenteDatosArticuloEsquemaCodigoSeries.editTextTexto.Text ;
            // PiezasPorCaja is parsed as a decimal, so a fractional entry such as "2.5" is kept as
            // 2.5 instead of being rejected.
            decimal.TryParse(componenteDatosArticuloPiezasPorCaja.editTextTexto.Text, out decimal PiezasCaja);
            actDatosArticulo.modArticulo.articulo.PiezasPorCaja = PiezasCaja;
            actDatosArticulo.modArticulo.articulo.CodigoBarrasCaja = componenteDatosArticuloCodigoBarrasCaja.editTextTexto.Text ;
            actDatosArticulo.modArticulo.articulo.UnidadMedidaCaja = componenteDatosArticuloCodigoUnidadCaja.editTextTexto.Text ;
            decimal.TryParse(componenteDatosArticuloUltimoCostoCaja.editTextTexto.Text, out decimal UltimoCostoCaja);
            actDatosArticulo.modArticulo.articulo.UltimoCostoCaja = UltimoCostoCaja;
            decimal.TryParse(componenteDatosArticuloCostoPromedioCaja.editTextTexto.Text, out decimal CostoPromedioCaja);
            actDatosArticulo.modArticulo.articulo.CostoPromedioCaja = CostoPromedioCaja;
            // The "CostoCaja" box writes PrecioCaja0, the same property it was filled from.
            decimal.TryParse(componenteDatosArticuloCostoCaja.editTextTexto.Text, out decimal precioCaja0);
            actDatosArticulo.modArticulo.articulo.PrecioCaja0 = precioCaja0;
            // Check box states are written back as they are, with no dependency between the two
            // flags.
            actDatosArticulo.modArticulo.articulo.VentaPorCaja = checkBoxVentaCaja.Checked;
            actDatosArticulo.modArticulo.articulo.VentaPorReceta = checkBoxVentaReceta.Checked;

        }

    }
}
