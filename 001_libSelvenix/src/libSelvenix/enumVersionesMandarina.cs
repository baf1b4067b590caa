/*
 * Two versions, each with a display label in its Description.
 */
using System.ComponentModel;

namespace libSelvenix;

public enum enumVersionesMandarina
{
    [Description("Punto de venta")]
    PV,
    [Description("Casa de envios")]
    CE
}
