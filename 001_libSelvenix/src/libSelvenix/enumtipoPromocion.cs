/*
 * Five promotion kinds, each with a display label in its Description; porcentaje is zero, the
 * default.
 */
using System.ComponentModel;

namespace libSelvenix;

public enum enumtipoPromocion
{
    [Description("Porcentaje de Descuento")]
    porcentaje,
    [Description("Descuento Especial")]
    descuento,
    [Description("2 x 1")]
    dosporuno,
    [Description("Artículo de Regalo")]
    articuloRegalo,
    [Description("3 x 2")]
    trespordos,
}
