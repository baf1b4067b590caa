/*
 * Four report sections with implicit values, so Condicion is zero and the default.
 */
namespace libSelvenix;

public enum enumSeccionReporte
{
    Condicion,
    Orden,
    Grupo,
    Valor
}
