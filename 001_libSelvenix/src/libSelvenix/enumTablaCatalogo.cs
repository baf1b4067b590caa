/*
 * Twenty catalog table names, valued 0 through 19; members are lowercase, so ToString() produces
 * each name exactly as spelled.
 */
namespace libSelvenix;

public enum enumTablaCatalogo
{
	configuraciones,
	validaciones,
	reportes,
	reportescampos,
	proveedores,
	proveedoresfinanzas,
	proveedoresarchivos,
	clientes,
	clientesfinanzas,
	clientesarchivos,
	articulos,
	articulosinventario,
	articulosarchivos,
	promociones,
	bancos,
	bancoscortes,
	medicos,
	cortecaja,
	gruposmodificadoresproductos,
	articuloscompuestos
}
