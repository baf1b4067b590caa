/*
 * Line-item table names in two families, desglose and detalle, each joining a prefix with a
 * document kind; ToString() yields the spelling, so renaming a member changes the name produced,
 * and inserting one shifts later numeric values.
 */
namespace libSelvenix;

public enum enumTablaDesglose
{
	desglosecompra,
	desglosecotizacion,
	desglosedevolucion,
	desgloseentrada,
	desglosefacturacompra,
	desglosefacturaventa,
	desgloseinventario,
	desglosemovimiento,
	desgloserechazo,
	desgloserequisicion,
	desglosesalida,
	desglosesolicitudentrada,
	desglosesolicitudsalida,
	desgloseventa,
	detallecompra,
	detallecotizacion,
	detalledevolucion,
	detalleentrada,
	detallefacturacompra,
	detallefacturaventa,
	detalleinventario,
	detallerechazo,
	detallerequisicion,
	detallesalida,
	detallesolicitudentrada,
	detallesolicitudsalida,
	detalleventa,
	// Prefix that NombreTabla is appended to ("desglose" + "venta").
	desglose
}
