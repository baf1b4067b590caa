// Stands in for the Java runtime types (java.lang) that Xamarin.Android binds: the object root that wraps
// plain values, strings as character sequences, and the Java exception types.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>
    /// Root of the bound Java objects. A value handed to Java (an adapter item, a spinner selection) is
    /// wrapped in one, and the explicit conversions unwrap it as Xamarin's do.
    /// </summary>
    public class Object : IJavaObject, IDisposable
    {
        internal object valorEnvuelto;

        public Object()
        {
        }

        internal Object(object valor)
        {
            valorEnvuelto = valor;
        }

        internal static Object Envolver(object valor)
        {
            if (valor == null)
            {
                return null;
            }
            if (valor is Object objeto)
            {
                return objeto;
            }
            if (valor is string texto)
            {
                return new String(texto);
            }
            return new Object(valor);
        }

        public IntPtr Handle => IntPtr.Zero;

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public override string ToString()
        {
            return valorEnvuelto != null ? Convert.ToString(valorEnvuelto, System.Globalization.CultureInfo.CurrentCulture) : GetType().FullName;
        }

        public static explicit operator string(Object valor)
        {
            return valor?.ToString();
        }

        public static explicit operator int(Object valor)
        {
            if (valor == null)
            {
                throw new NullReferenceException();
            }
            if (valor.valorEnvuelto is IConvertible convertible && !(valor.valorEnvuelto is string))
            {
                return convertible.ToInt32(System.Globalization.CultureInfo.InvariantCulture);
            }
            return int.Parse(valor.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A character sequence (java.lang.CharSequence).
    /// </summary>
    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string texto;

        public String(string valor) : base(valor)
        {
            texto = valor ?? "";
        }

        public int Length()
        {
            return texto.Length;
        }

        public ICharSequence SubSequenceFormatted(int start, int end)
        {
            return new String(texto.Substring(start, end - start));
        }

        public override string ToString()
        {
            return texto;
        }

        public IEnumerator<char> GetEnumerator()
        {
            return texto.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return texto.GetEnumerator();
        }
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public Throwable(string message, System.Exception inner) : base(message, inner)
        {
        }

        public IntPtr Handle => IntPtr.Zero;

        public void Dispose()
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }

        public Exception(string message, System.Exception inner) : base(message, inner)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }

        public RuntimeException(string message, System.Exception inner) : base(message, inner)
        {
        }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message)
        {
        }
    }
}

namespace Java.Lang.Reflect
{
    // Named by a using line of the app only.
    internal static class EspacioReflect
    {
    }
}

namespace Java.Interop
{
    // Named by a using line of the app only.
    internal static class EspacioInterop
    {
    }
}

namespace Java.Net
{
    // Named by a using line of the app only.
    internal static class EspacioNet
    {
    }
}

namespace Java.Util.Functions
{
    // Named by a using line of the app only.
    internal static class EspacioFunctions
    {
    }
}
