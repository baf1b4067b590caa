/*
 * Seven account-level table names, lowercase, readable through ToString().
 */
namespace libSelvenix;

public enum enumTablaCuenta
{
	catalogoscartaporte,
	catalogossat,
	configuraciones,
	empresas,
	usuarios,
	licencias,
	distribuidores
}
