// Stands in for the Android framework (android.os): the version, bundles, the count-down timer, storage folders, file
// descriptors and cancellation signals.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public interface IParcelable : IJavaObject
    {
    }

    public interface IBinder : IJavaObject
    {
    }

    public enum BuildVersionCodes
    {
        S = 31,
        Tiramisu = 33
    }

    /// <summary>
    /// The device's Android version: the host runs as the manifest's target version.
    /// </summary>
    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always reports API 33 in this stub, whatever the host runs on; Android gives the
            /// level of the device the app is running on.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }

    /// <summary>
    /// A key/value map of extras or saved state.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> valores;

        public Bundle()
        {
            valores = new Dictionary<string, object>();
        }

        public Bundle(Bundle b)
        {
            valores = new Dictionary<string, object>(b.valores);
        }

        internal void Poner(string clave, object valor)
        {
            valores[clave] = valor;
        }

        public void PutString(string key, string value)
        {
            valores[key] = value;
        }

        public string GetString(string key)
        {
            return valores.TryGetValue(key, out object valor) ? valor as string : null;
        }

        public string GetString(string key, string defaultValue)
        {
            return valores.TryGetValue(key, out object valor) && valor is string texto ? texto : defaultValue;
        }

        public void PutInt(string key, int value)
        {
            valores[key] = value;
        }

        public int GetInt(string key, int defaultValue)
        {
            return valores.TryGetValue(key, out object valor) && valor is int entero ? entero : defaultValue;
        }

        public bool GetBoolean(string key, bool defaultValue)
        {
            return valores.TryGetValue(key, out object valor) && valor is bool logico ? logico : defaultValue;
        }

    }

    /// <summary>
    /// A timer that calls OnTick every interval and OnFinish at the end, on the UI loop.
    /// </summary>
    public abstract class CountDownTimer : Java.Lang.Object
    {
        private readonly long total;
        private readonly long intervalo;
        private Timer reloj;
        private DateTime fin;
        private int generacion;
        private BucleUi bucle;

        protected CountDownTimer(long millisInFuture, long countDownInterval)
        {
            total = millisInFuture;
            intervalo = countDownInterval;
        }

        public abstract void OnFinish();

        public abstract void OnTick(long millisUntilFinished);

        public CountDownTimer Start()
        {
            lock (this)
            {
                int propia = ++generacion;
                reloj?.Dispose();
                bucle = Entorno.Bucle;
                fin = DateTime.UtcNow.AddMilliseconds(total);
                if (total <= 0)
                {
                    // With a zero or negative length, this stub posts OnFinish to the UI loop, so
                    // it runs after Start returns; Android's start calls onFinish directly, before
                    // it returns.
                    bucle.Publicar(() => Terminar(propia));
                    return this;
                }
                bucle.Publicar(() => Marcar(propia));
                long periodo = intervalo > 0 ? intervalo : total;
                reloj = new Timer(_ => bucle.Publicar(() => Marcar(propia)), null, periodo, periodo);
            }
            return this;
        }

        public void Cancel()
        {
            lock (this)
            {
                generacion++;
                reloj?.Dispose();
                reloj = null;
            }
        }

        private void Marcar(int propia)
        {
            long restante;
            lock (this)
            {
                if (propia != generacion)
                {
                    return;
                }
                restante = (long)(fin - DateTime.UtcNow).TotalMilliseconds;
                if (restante <= 0)
                {
                    generacion++;
                    reloj?.Dispose();
                    reloj = null;
                }
                else if (restante < intervalo)
                {
                    // A tick that came a little early: the end is due before the next tick, as on Android.
                    reloj?.Dispose();
                    reloj = new Timer(_ => bucle.Publicar(() => Marcar(propia)), null, restante + 1, Timeout.Infinite);
                }
            }
            if (restante <= 0)
            {
                OnFinish();
            }
            else
            {
                OnTick(restante);
            }
        }

        private void Terminar(int propia)
        {
            if (propia == generacion)
            {
                generacion++;
                OnFinish();
            }
        }
    }

    public static class Environment
    {
        public const string DirectoryDocuments = "Documents";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            string ruta = System.IO.Path.Combine(Entorno.Almacenamiento, type ?? "");
            // This stub creates the folder; Android's method only returns the path, which may not
            // exist yet.
            System.IO.Directory.CreateDirectory(ruta);
            return new Java.IO.File(ruta);
        }
    }

    /// <summary>
    /// Empty in this stub: there is no Cancel, IsCanceled or cancel listener, all of which
    /// Android's class has.
    /// </summary>
    public sealed class CancellationSignal : Java.Lang.Object
    {
    }

    /// <summary>
    /// A file handed between parts of the system (the document a print job writes or reads).
    /// </summary>
    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(string ruta)
        {
            FileDescriptor = new Java.IO.FileDescriptor(ruta);
        }

        internal string Ruta => FileDescriptor.ruta;

        public Java.IO.FileDescriptor FileDescriptor { get; }

        public class AutoCloseInputStream : Java.IO.FileInputStream
        {
            public AutoCloseInputStream(ParcelFileDescriptor pfd) : base(pfd.FileDescriptor)
            {
            }
        }
    }
}
