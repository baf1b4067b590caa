using Xunit;
using Xunit.Abstractions;

namespace MandarinaPOS.Tests
{
    public class CatalogosTests
    {
        private readonly ITestOutputHelper salida;
        public CatalogosTests(ITestOutputHelper salida) { this.salida = salida; }

        [Fact]
        public void Explorar()
        {
            using var d = new Dispositivo();
            d.IniciarSesion("admin", "admin123");
            salida.WriteLine(d.Comando("menu menuListadoArticulos", "wait 2000"));
            salida.WriteLine(d.Comando("type buscarConsultaIcon Leche", "wait 2000"));
            salida.WriteLine(d.Comando("row recyclerViewDatos 0", "wait 2000"));
        }
    }
}
