/*
 * Four report field types; Texto is zero and the default.
 */
namespace libSelvenix;

public enum enumTipoCampoReporte
{
	Texto,
	Fechas,
	Numero,
	Objeto
}
