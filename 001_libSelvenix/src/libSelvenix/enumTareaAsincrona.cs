/*
 * Eight asynchronous task kinds; DescargarDocumento is zero and the default.
 */
namespace libSelvenix;

public enum enumTareaAsincrona
{
    DescargarDocumento,
    ActualizarDocumento,
    FacturarVentas,
    DescargarFolio,
    RegresarFolio,
    CancelarDocumentos,
    SurtirSucursal,
    EnviarTraspaso
}
