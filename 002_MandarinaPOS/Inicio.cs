// Start of the program: the process entry point hands the app assembly to the Android host stand-in,
// which starts the MainLauncher activity and reads commands from the console.
namespace Mandarina_POS
{
    public static class Inicio
    {
        static int Main(string[] args) => Android.Runtime.Anfitrion.Ejecutar(typeof(Mandarina_POS.Resource).Assembly, args);
    }
}
