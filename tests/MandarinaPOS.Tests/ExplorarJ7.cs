using System;
using System.IO;
using Xunit;

namespace MandarinaPOS.Tests
{
    public class ExplorarJ7
    {
        [Fact]
        public void Explorar()
        {
            string cmds = Environment.GetEnvironmentVariable("J7_CMDS");
            if (cmds == null) return;
            using var d = new Dispositivo();
            d.IniciarSesion(Environment.GetEnvironmentVariable("J7_USR") ?? "admin", Environment.GetEnvironmentVariable("J7_PWD") ?? "admin123");
            using var salida = new StreamWriter(Environment.GetEnvironmentVariable("J7_OUT"));
            salida.WriteLine(d.Pantalla);
            foreach (string l in File.ReadAllLines(cmds))
            {
                if (l.StartsWith("#")) continue;
                if (l.StartsWith("!ls"))
                {
                    foreach (var f in Directory.GetFiles(d.Carpeta, "*", SearchOption.AllDirectories)) salida.WriteLine("FILE " + f);
                    continue;
                }
                if (l.StartsWith("!cat "))
                {
                    foreach (var f in Directory.GetFiles(d.Carpeta, l.Substring(5), SearchOption.AllDirectories)) { salida.WriteLine("CAT " + f); salida.WriteLine(File.ReadAllText(f)); }
                    continue;
                }
                if (l.StartsWith("!sql "))
                {
                    foreach (var f in Directory.GetFiles(Path.Combine(d.Carpeta, "equipo"), "*.db*", SearchOption.AllDirectories)) salida.WriteLine("DB " + f);
                    continue;
                }
                salida.WriteLine(">>> " + l);
                salida.WriteLine(d.Comando(l));
                salida.Flush();
            }
        }
    }
}
