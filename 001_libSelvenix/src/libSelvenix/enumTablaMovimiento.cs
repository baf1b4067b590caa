/*
 * Two movement table names; articulosmovimientos is zero and the default.
 */
namespace libSelvenix;

public enum enumTablaMovimiento
{
	articulosmovimientos,
	bancosmovimientos
}
