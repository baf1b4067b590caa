// Stands in for the Android framework (android.text, android.util): input types, input filters, the
// text-changed event data, attribute sets and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        TextVariationPassword = 0x80,
        NumberFlagSigned = 0x1000,
        NumberFlagDecimal = 0x2000,
        TextFlagMultiLine = 0x20000,
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public interface IInputFilter : IJavaObject
    {
        Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    /// <summary>
    /// Keeps at most the given number of characters.
    /// </summary>
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        private readonly int maximo;

        public InputFilterLengthFilter(int max)
        {
            maximo = max;
        }

        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            int libres = maximo - (dest.Length() - (dend - dstart));
            if (libres <= 0)
            {
                return new Java.Lang.String("");
            }
            if (libres >= end - start)
            {
                return null;
            }
            // Unlike Android's LengthFilter, which backs off one character when the cut would
            // split a surrogate pair, this stub always cuts at exactly start + libres.
            return source.SubSequenceFormatted(start, start + libres);
        }
    }

    internal sealed class TextoConMarcas : Java.Lang.Object, ISpanned
    {
        private readonly string texto;

        internal TextoConMarcas(string texto)
        {
            this.texto = texto;
        }

        public int Length()
        {
            return texto.Length;
        }

        public Java.Lang.ICharSequence SubSequenceFormatted(int start, int end)
        {
            return new Java.Lang.String(texto.Substring(start, end - start));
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

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(Java.Lang.ICharSequence text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        /// <summary>
        /// The new text; its ToString() is the text.
        /// </summary>
        public IEnumerable<char> Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
    }

    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            return Escribir("D", tag, msg);
        }

        public static int Info(string tag, string msg)
        {
            return Escribir("I", tag, msg);
        }

        public static int Error(string tag, string msg)
        {
            return Escribir("E", tag, msg);
        }

        private static int Escribir(string nivel, string tag, string msg)
        {
            string linea = nivel + "/" + tag + ": " + msg;
            // Writes to the console's error stream instead of logcat, and returns the length of
            // the formatted line, which need not equal the byte count that Android's Log returns.
            Console.Error.WriteLine(linea);
            return linea.Length;
        }
    }
}
