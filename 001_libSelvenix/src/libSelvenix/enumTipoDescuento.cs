/*
 * Three discount kinds; Porcentaje is zero and the default.
 */
namespace libSelvenix;

public enum enumTipoDescuento
{
	Porcentaje,

	ImportePieza,

	ImporteTotal
}
