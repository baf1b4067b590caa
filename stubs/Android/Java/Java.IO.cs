// Stands in for the Java runtime types (java.io and java.util) that Xamarin.Android binds: files, file
// descriptors and byte streams over the machine's own files, and UUID.
using System;
using System.IO;

namespace Java.IO
{
    /// <summary>
    /// A path in the device's storage (java.io.File).
    /// </summary>
    public class File : Java.Lang.Object
    {
        private readonly string ruta;

        public static readonly string Separator = Path.DirectorySeparatorChar.ToString();

        public File(string path)
        {
            ruta = path;
        }

        public File(File parent, string child)
        {
            ruta = Path.Combine(parent.ruta, child);
        }

        public string AbsolutePath => Path.GetFullPath(ruta);

        public string CanonicalPath
        {
            get
            {
                string completa = Path.GetFullPath(ruta);
                return completa.Length > 1 ? completa.TrimEnd(Path.DirectorySeparatorChar) : completa;
            }
        }

        public override string ToString()
        {
            return ruta;
        }
    }

    /// <summary>
    /// An open file (java.io.FileDescriptor): here the path of the file it opens.
    /// </summary>
    public sealed class FileDescriptor : Java.Lang.Object
    {
        internal readonly string ruta;

        internal FileDescriptor(string ruta)
        {
            this.ruta = ruta;
        }
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException()
        {
        }

        public IOException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A byte source (java.io.InputStream): Read answers -1 at the end as Java does.
    /// </summary>
    public abstract class InputStream : Java.Lang.Object
    {
        public abstract int Read(byte[] b, int off, int len);

        public virtual void Close()
        {
        }

        protected override void Dispose(bool disposing)
        {
            Close();
        }
    }

    public class FileInputStream : InputStream
    {
        private readonly Stream flujo;

        public FileInputStream(FileDescriptor fdObj)
        {
            flujo = new FileStream(fdObj.ruta, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public override int Read(byte[] b, int off, int len)
        {
            int leidos = flujo.Read(b, off, len);
            return leidos == 0 && len > 0 ? -1 : leidos;
        }

        public override void Close()
        {
            flujo.Dispose();
        }
    }

    public class DataInputStream : InputStream
    {
        private readonly InputStream origen;

        public DataInputStream(InputStream @in)
        {
            origen = @in;
        }

        public override int Read(byte[] b, int off, int len)
        {
            return origen.Read(b, off, len);
        }

        public override void Close()
        {
            origen.Close();
        }
    }

    public class PrintWriter : Java.Lang.Object
    {
    }
}

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        internal readonly Guid valor;

        private UUID(Guid valor)
        {
            this.valor = valor;
        }

        public static UUID FromString(string name)
        {
            return new UUID(Guid.Parse(name));
        }

        public override string ToString()
        {
            return valor.ToString();
        }
    }
}
