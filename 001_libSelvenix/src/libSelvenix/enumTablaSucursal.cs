/*
 * Three branch-level table names, lowercase, readable through ToString().
 */
namespace libSelvenix;

public enum enumTablaSucursal
{
	permisos,
	sucursales,
	terminales
}
