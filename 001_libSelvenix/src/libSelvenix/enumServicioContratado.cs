/*
 * Four contracted services, lowercase; web is zero and the default.
 */
namespace libSelvenix;

public enum enumServicioContratado
{
	web,
	admin,
	facturacion,
	distribuidor
}
