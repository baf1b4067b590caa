// Stands in for the Android framework (android.graphics, android.media): bitmaps held as pixels (PNG is
// read and written), colours, matrices for rotation, and the EXIF orientation of an image file.
using System;
using System.IO;
using BigGustave;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int color)
        {
            argb = color;
        }

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color Transparent => new Color(0);
        public static Color LightBlue => new Color(unchecked((int)0xFFADD8E6));
        public static Color Orange => new Color(unchecked((int)0xFFFFA500));

        public static explicit operator int(Color color)
        {
            return color.argb;
        }

        public override string ToString()
        {
            return "#" + argb.ToString("X8");
        }
    }

    public class Rect : Java.Lang.Object
    {
    }

    /// <summary>
    /// A transform; only rotations are kept (the app rotates photos by their EXIF orientation).
    /// </summary>
    public class Matrix : Java.Lang.Object
    {
        internal float Rotacion { get; private set; }

        public bool PostRotate(float degrees)
        {
            Rotacion = (Rotacion + degrees) % 360;
            return true;
        }
    }

    /// <summary>
    /// An image as ARGB pixels.
    /// </summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        internal readonly int[] pixeles;

        internal Bitmap(int ancho, int alto, int[] pixeles)
        {
            Width = ancho;
            Height = alto;
            this.pixeles = pixeles;
        }

        public int Width { get; }

        public int Height { get; }

        public sealed class CompressFormat : Java.Lang.Object
        {
            private CompressFormat()
            {
            }

            public static CompressFormat Png { get; } = new CompressFormat();
        }

        /// <summary>
        /// Format and quality are ignored, and the stream always receives a PNG with alpha. Android
        /// also offers JPEG and WEBP.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            PngBuilder constructor = PngBuilder.Create(Width, Height, true);
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    int p = pixeles[y * Width + x];
                    constructor.SetPixel(new Pixel((byte)(p >> 16), (byte)(p >> 8), (byte)p, (byte)(p >> 24), false), x, y);
                }
            }
            constructor.Save(stream);
            return true;
        }

        /// <summary>
        /// Scales by nearest neighbour.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            // The filter flag is ignored, where Android smooths the result when it is true. A zero
            // size gives an empty bitmap here, while Android throws IllegalArgumentException.
            int[] destino = new int[dstWidth * dstHeight];
            for (int y = 0; y < dstHeight; y++)
            {
                int sy = Math.Min(src.Height - 1, (int)((long)y * src.Height / dstHeight));
                for (int x = 0; x < dstWidth; x++)
                {
                    int sx = Math.Min(src.Width - 1, (int)((long)x * src.Width / dstWidth));
                    destino[y * dstWidth + x] = src.pixeles[sy * src.Width + sx];
                }
            }
            return new Bitmap(dstWidth, dstHeight, destino);
        }

        /// <summary>
        /// Cuts the region and turns it by the matrix's rotation (a multiple of 90 degrees).
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            // Unlike Android, the region is not bounds-checked. When x plus width goes beyond the
            // source width, each row reads into the next one, and a region past the end of the
            // array makes Array.Copy throw.
            int[] region = new int[width * height];
            for (int fila = 0; fila < height; fila++)
            {
                Array.Copy(source.pixeles, (y + fila) * source.Width + x, region, fila * width, width);
            }
            // Android turns by any angle, but this rounds to quarter turns with ties to even. For
            // example, 45 degrees gives Math.Round(0.5) = 0, so no turn, and 135 degrees gives 2,
            // half a turn.
            int giro = (((int)Math.Round((m?.Rotacion ?? 0) / 90.0)) % 4 + 4) % 4;
            if (giro == 0)
            {
                return new Bitmap(width, height, region);
            }
            int nuevoAncho = giro == 2 ? width : height;
            int nuevoAlto = giro == 2 ? height : width;
            int[] girada = new int[width * height];
            for (int fy = 0; fy < height; fy++)
            {
                for (int fx = 0; fx < width; fx++)
                {
                    int dx, dy;
                    switch (giro)
                    {
                        case 1:
                            dx = height - 1 - fy;
                            dy = fx;
                            break;
                        case 2:
                            dx = width - 1 - fx;
                            dy = height - 1 - fy;
                            break;
                        default:
                            dx = fy;
                            dy = width - 1 - fx;
                            break;
                    }
                    girada[dy * nuevoAncho + dx] = region[fy * width + fx];
                }
            }
            return new Bitmap(nuevoAncho, nuevoAlto, girada);
        }
    }

    /// <summary>
    /// Reads PNG images; anything else decodes to null, as Android answers for data it cannot read.
    /// </summary>
    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; } = 1;
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeStream(Stream @is)
        {
            return DecodeStream(@is, null, null);
        }

        public static Bitmap DecodeStream(Stream @is, Rect outPadding, Options opts)
        {
            Png png;
            try
            {
                png = Png.Open(@is);
            }
            catch (Exception)
            {
                if (opts != null)
                {
                    opts.OutWidth = -1;
                    opts.OutHeight = -1;
                }
                return null;
            }
            // Any sample size is used as given, while Android rounds it down to a power of two.
            // For example, InSampleSize 3 on a 300-pixel width gives 100 here but 150 on Android.
            int muestra = Math.Max(1, opts?.InSampleSize ?? 1);
            int ancho = Math.Max(1, png.Width / muestra);
            int alto = Math.Max(1, png.Height / muestra);
            if (opts != null)
            {
                opts.OutWidth = ancho;
                opts.OutHeight = alto;
                if (opts.InJustDecodeBounds)
                {
                    return null;
                }
            }
            int[] pixeles = new int[ancho * alto];
            for (int y = 0; y < alto; y++)
            {
                for (int x = 0; x < ancho; x++)
                {
                    Pixel p = png.GetPixel(Math.Min(png.Width - 1, x * muestra), Math.Min(png.Height - 1, y * muestra));
                    pixeles[y * ancho + x] = (p.A << 24) | (p.R << 16) | (p.G << 8) | p.B;
                }
            }
            return new Bitmap(ancho, alto, pixeles);
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(string nombre)
        {
            Nombre = nombre;
        }

        internal string Nombre { get; }
    }
}

namespace Android.Media
{
    public enum Orientation
    {
        Normal = 1,
        Rotate180 = 3,
        Rotate90 = 6,
        Rotate270 = 8,
    }

    /// <summary>
    /// Reads the orientation tag of a JPEG's EXIF block; other files have none.
    /// </summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        private readonly int orientacion;

        public ExifInterface(string filename)
        {
            orientacion = LeerOrientacion(File.ReadAllBytes(filename));
        }

        public int GetAttributeInt(string tag, int defaultValue)
        {
            // Only the orientation tag is read, and any other tag gives defaultValue; Android
            // reads many more tags.
            return tag == TagOrientation && orientacion > 0 ? orientacion : defaultValue;
        }

        private static int LeerOrientacion(byte[] datos)
        {
            if (datos.Length < 4 || datos[0] != 0xFF || datos[1] != 0xD8)
            {
                return 0;
            }
            int i = 2;
            while (i + 4 < datos.Length && datos[i] == 0xFF)
            {
                int marca = datos[i + 1];
                int largo = (datos[i + 2] << 8) | datos[i + 3];
                if (marca == 0xE1 && i + 10 < datos.Length && datos[i + 4] == 'E' && datos[i + 5] == 'x' && datos[i + 6] == 'i' && datos[i + 7] == 'f')
                {
                    int tiff = i + 10;
                    bool intel = datos[tiff] == 'I';
                    int Leer16(int p) => intel ? datos[p] | (datos[p + 1] << 8) : (datos[p] << 8) | datos[p + 1];
                    int Leer32(int p) => intel ? Leer16(p) | (Leer16(p + 2) << 16) : (Leer16(p) << 16) | Leer16(p + 2);
                    int ifd = tiff + Leer32(tiff + 4);
                    int entradas = Leer16(ifd);
                    for (int e = 0; e < entradas; e++)
                    {
                        int entrada = ifd + 2 + e * 12;
                        if (entrada + 10 > datos.Length)
                        {
                            break;
                        }
                        if (Leer16(entrada) == 0x0112)
                        {
                            return Leer16(entrada + 8);
                        }
                    }
                    return 0;
                }
                i += 2 + largo;
            }
            return 0;
        }
    }
}
