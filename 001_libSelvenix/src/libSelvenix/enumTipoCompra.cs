/*
 * Two purchase kinds; articulo is zero and the default.
 */
namespace libSelvenix;

public enum enumTipoCompra
{
	articulo,
	licencia
}
