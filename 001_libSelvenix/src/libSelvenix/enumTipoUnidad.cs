/*
 * Two unit kinds; Pieza is zero and the default.
 */
namespace libSelvenix;

public enum enumTipoUnidad
{
	Pieza,
	Caja
}
