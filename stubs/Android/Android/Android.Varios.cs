// Stands in for the Android framework: the framework's own resource ids and layouts, permissions,
// resources and styled attributes, URIs, device settings (android.provider), and the binding helpers of
// Android.Runtime.
using System;
using System.IO;
using Android.Runtime;

namespace Android
{
    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Bluetooth = "android.permission.BLUETOOTH";
            public const string BluetoothAdmin = "android.permission.BLUETOOTH_ADMIN";
            public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
        }
    }

    /// <summary>
    /// The framework's resources (android.R); the host builds these layouts in code.
    /// </summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int DatePicker = 16908850;
            public const int Home = 16908332;
            public const int Text1 = 16908308;
        }

        public sealed class Layout
        {
            public const int SimpleSpinnerDropDownItem = 17367049;
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string texto;

        private Uri(string texto)
        {
            this.texto = texto;
        }

        public static Uri Parse(string uriString)
        {
            // Accepts null, while Android's Uri.parse throws a NullPointerException for a null
            // string.
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return texto;
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// The device's Android ID comes from the ANDROID_ID setting.
            /// </summary>
            public static string GetString(Content.ContentResolver resolver, string name)
            {
                // Ignores the resolver and gives null for every setting name except android_id,
                // whereas Android looks up any secure setting by name.
                return name == AndroidId ? Entorno.IdAndroid : null;
            }
        }
    }

    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
    }
}

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        public sealed class Theme : Java.Lang.Object
        {
        }

        public Graphics.Drawables.Drawable GetDrawable(int id, Theme theme)
        {
            return new Graphics.Drawables.Drawable(Entorno.NombreRecurso("Drawable", id));
        }

        public int[] GetIntArray(int id)
        {
            return Entorno.ArregloEnteros(id);
        }
    }

    /// <summary>
    /// The styled attributes of one element: index i is the attribute whose id is attrs[i].
    /// </summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly ConjuntoAtributos atributos;
        private readonly int[] ids;

        internal TypedArray(ConjuntoAtributos atributos, int[] ids)
        {
            this.atributos = atributos;
            this.ids = ids ?? new int[0];
        }

        private string Valor(int index)
        {
            if (atributos == null || index < 0 || index >= ids.Length)
            {
                return null;
            }
            string nombre = Entorno.NombreRecurso("Attribute", ids[index]);
            return nombre == null ? null : atributos.Propio(nombre);
        }

        public string GetString(int index)
        {
            string valor = Valor(index);
            return valor == null ? null : Entorno.TextoDeReferencia(valor);
        }

        public int GetResourceId(int index, int defValue)
        {
            string valor = Valor(index);
            return valor == null ? defValue : Entorno.IdDeReferencia(valor);
        }

        public int GetInt(int index, int defValue)
        {
            string valor = Valor(index);
            if (valor == null)
            {
                return defValue;
            }
            return Entorno.EnteroDeAtributo(Entorno.NombreRecurso("Attribute", ids[index]), valor);
        }

        /// <summary>
        /// Does nothing in this stub; Android returns the array to a pool and throws if the same
        /// array is recycled twice.
        /// </summary>
        public void Recycle()
        {
        }
    }
}

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
            {
                return null;
            }
            // Only a .NET type test: the object must already be a TResult, while Xamarin's
            // JavaCast checks the Java type and can wrap the same handle in a new TResult.
            return instance as TResult ?? throw new InvalidCastException("Unable to convert instance of type '" + instance.GetType().FullName + "' to type '" + typeof(TResult).FullName + "'.");
        }
    }

    /// <summary>
    /// A .NET stream over a Java input stream.
    /// </summary>
    public class InputStreamInvoker : Stream
    {
        private readonly Java.IO.InputStream origen;

        public InputStreamInvoker(Java.IO.InputStream stream)
        {
            origen = stream;
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int leidos = origen.Read(buffer, offset, count);
            return leidos < 0 ? 0 : leidos;
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                origen.Close();
            }
            base.Dispose(disposing);
        }
    }
}

namespace Android.Icu.Text
{
    // Named by using lines of the app only.
    public sealed class CaseMap
    {
        private CaseMap()
        {
        }
    }
}

namespace Android.InputMethodServices
{
    // Named by a using static line of the app only.
    public class Keyboard : Java.Lang.Object
    {
    }
}
