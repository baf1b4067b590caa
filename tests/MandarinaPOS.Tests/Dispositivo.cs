using System;
using System.IO;
using System.Linq;
using Android.Runtime;
using Microsoft.AspNetCore.Builder;
using ServidorApi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MandarinaPOS.Tests
{
    /// <summary>
    /// A device running the app on the Android stand-in, in a temp folder, against the backend
    /// stand-in seeded with stubs/ServidorApi/semilla.json (the app's App.config points at
    /// 127.0.0.1:5180). The host and the app keep process-wide state, so tests run one at a time.
    /// </summary>
    public sealed class Dispositivo : IDisposable
    {
        public const string AndroidIdRegistrado = "a1b2c3d4e5f60718";
        private readonly string carpetaAnterior = Directory.GetCurrentDirectory();
        private readonly WebApplication servidor;
        private readonly FileStream turnoPuerto;
        public string Carpeta { get; } = Path.Combine(Path.GetTempPath(), "mandarina-" + Guid.NewGuid().ToString("N"));
        public string CarpetaServidor => Path.Combine(Carpeta, "servidor");
        public Anfitrion Anfitrion { get; private set; }
        public string Pantalla { get; private set; }

        public Dispositivo(string androidId = AndroidIdRegistrado)
        {
            turnoPuerto = tomarTurnoPuerto();
            Directory.CreateDirectory(Path.Combine(Carpeta, "equipo"));
            new clsSemilla(new clsServidorDatos(CarpetaServidor)).cargar(Path.Combine(AppContext.BaseDirectory, "semilla.json"), AndroidIdRegistrado);
            servidor = Program.iniciar(CarpetaServidor, "http://127.0.0.1:5180");
            Environment.SetEnvironmentVariable("ANDROID_ID", androidId);
            Environment.SetEnvironmentVariable("ANDROID_ALMACENAMIENTO", Path.Combine(Carpeta, "equipo", "almacenamiento"));
            Directory.SetCurrentDirectory(Path.Combine(Carpeta, "equipo"));
            Anfitrion = new Anfitrion(typeof(Mandarina_POS.Resource).Assembly);
            Pantalla = Anfitrion.Iniciar();
        }

        /// <summary>
        /// The port is fixed by App.config, so test runs of several processes take turns on it.
        /// </summary>
        private static FileStream tomarTurnoPuerto()
        {
            string archivo = Path.Combine(Path.GetTempPath(), "mandarina-puerto-5180.lock");
            for (int intento = 0; ; intento++)
            {
                try { return new FileStream(archivo, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None); }
                catch (IOException) when (intento < 1200) { System.Threading.Thread.Sleep(500); }
            }
        }

        /// <summary>
        /// Closes the app and starts it again on the same device files.
        /// </summary>
        public string Reiniciar()
        {
            Anfitrion.Comando("quit");
            Anfitrion = new Anfitrion(typeof(Mandarina_POS.Resource).Assembly);
            return Pantalla = Anfitrion.Iniciar();
        }

        public string Comando(params string[] lineas)
        {
            foreach (string linea in lineas) Pantalla = Anfitrion.Comando(linea);
            return Pantalla;
        }

        /// <summary>
        /// Runs `wait` steps until the screen shows the text, or fails after the given time.
        /// </summary>
        public string Esperar(string texto, int milisegundos = 60000)
        {
            for (int esperado = 0; !Pantalla.Contains(texto); esperado += 500)
            {
                if (esperado > milisegundos) Assert.Fail("No aparecio '" + texto + "' en:\n" + Pantalla);
                Comando("wait 500");
            }
            return Pantalla;
        }

        public string IniciarSesion(string usuario = "cajero", string contrasena = "cajero123")
        {
            Esperar("== actIniciarSesion");
            Comando("type editTextUsuario " + usuario, "type editTextContrasena " + contrasena, "click btnEntrar");
            return Esperar("== MainActivity", 60000);
        }

        /// <summary>
        /// Signs in on a device whose Android ID the server doesn't know: the app asks to register it.
        /// </summary>
        public string IniciarSesionSinTerminal(string usuario = "cajero", string contrasena = "cajero123")
        {
            Esperar("== actIniciarSesion");
            Comando("type editTextUsuario " + usuario, "type editTextContrasena " + contrasena, "click btnEntrar");
            return Esperar("== actRegistrarTerminal", 60000);
        }

        public void Dispose()
        {
            Anfitrion.Comando("quit");
            servidor.StopAsync().GetAwaiter().GetResult();
            Directory.SetCurrentDirectory(carpetaAnterior);
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(Carpeta, true); } catch { }
            turnoPuerto.Dispose();
        }
    }
}
