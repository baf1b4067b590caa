using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace libSelvenix
{
    //Genera la llave del modelo en cache con el codigo de sucursal y el nombre del proyecto
    internal class clsLlaveModelo : IModelCacheKeyFactory
    {
        public object Create(DbContext context) => Create(context, false);

        public object Create(DbContext context, bool designTime) => context switch
        {
            clsADConexionSucursalNueva contexto => (context.GetType(), contexto.codigoSucursal, contexto.nombreProyecto, designTime),
            clsADConexionSucursal contexto => (context.GetType(), contexto.codigoSucursal, contexto.nombreProyecto, designTime),
            clsADConexionCuentas contexto => (context.GetType(), "", contexto.nombreProyecto, designTime),
            _ => (context.GetType(), "", "", designTime)
        };
    }
}
