/*
 * Four menu options, each naming a window in its Description; menuInicio is zero, the default.
 */
using System.ComponentModel;

namespace libSelvenix;

public enum enumopcionMenu
{
    [Description("Ventana Principal")]
    menuInicio,
    [Description("Ventana Captura de Venta")]
    menuCapturarVenta,
    [Description("Ventana Articulos")]
    menuArticulos,
    [Description("Ventana Reporteador")]
    menuEjecutarReporte
}
