/*
 * Two stamping modes; Prueba is zero and the default.
 */
namespace libSelvenix;

public enum enumTipoTimbrado
{
	Prueba,
	Timbrado
}
