/*
 * Document table names: CFDI document members first, then plain document members, then bare names;
 * ToString() yields each spelling, so renaming a member changes the name produced, and inserting
 * one shifts later numeric values.
 */
namespace libSelvenix;

public enum enumTablaDocumento
{
	documentocfdicobro,
	documentocfdidevolucion,
	documentocfdientrada,
	documentocfdifacturacompra,
	documentocfdifacturaventa,
	documentocfdipago,
	documentocfdirechazo,
	documentocfdisalida,
	documentocobro,
	documentocompra,
	documentocotizacion,
	documentodevolucion,
	documentoentrada,
	documentofacturacompra,
	documentofacturaventa,
	documentoinventario,
	documentopago,
	documentorechazo,
	documentorequisicion,
	documentosalida,
	documentosolicitudentrada,
	documentosolicitudsalida,
	documentoventa,
	// Plain names used as table names and NombreTabla values through ToString().
	documento,
	documentosarchivos,
	pago,
	cobro
}
