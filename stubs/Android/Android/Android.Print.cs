// Stands in for the Android framework (android.print, android.printservice, android.webkit): the print
// manager, print jobs and document adapters, printer descriptions for print services, and a WebView that
// holds HTML and prints it. The printer is a folder (ANDROID_IMPRESORA): each job's document is written
// there as <job name>-<n>.html, after which the job is Completed. When the app has a print service (a
// [Service] with the android.printservice.PrintService intent filter) whose discovery reports a printer,
// that printer is the chosen one: the document is spooled and the job is handed to the service, which
// moves it to Completed or Failed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Print
{
    /// <summary>
    /// Imitates Android printing without a print dialog. Print marks the job Queued and posts a run
    /// that calls the adapter's OnStart and OnLayout, then OnWrite from the layout callback, and
    /// OnFinish after the write or after a failure. Before each write, the app's print service is
    /// looked up and asked to discover a printer. With a printer, the document goes to a queue file
    /// and the service gets a job sharing the app's PrintJobInfo; otherwise the file lands in the
    /// printer folder and the job is Completed. The WebView only keeps HTML, and its adapter writes
    /// that HTML as the document.
    /// </summary>
    public enum DuplexMode
    {
        None = 1,
    }

    public enum PrintColorMode
    {
        Monochrome = 1,
    }

    public enum PrintContentType
    {
        Unknown = -1,
        Document = 0,
    }

    public enum PrintJobState
    {
        Created = 1,
        Queued = 2,
        Started = 3,
        Completed = 5,
        Failed = 6,
        Canceled = 7,
    }

    public enum PrinterStatus
    {
        Idle = 1,
    }

    public sealed class PageRange : Java.Lang.Object
    {
        public PageRange(int start, int end)
        {
            Start = start;
            End = end;
        }

        public static PageRange AllPages { get; } = new PageRange(0, int.MaxValue);

        public int Start { get; }

        public int End { get; }
    }

    public sealed class PrintAttributes : Java.Lang.Object
    {
        public sealed class Builder : Java.Lang.Object
        {
            public PrintAttributes Build()
            {
                return new PrintAttributes();
            }
        }

        public sealed class Margins : Java.Lang.Object
        {
            /// <summary>
            /// The margin values are dropped here; Android's Margins keeps all four and exposes
            /// them.
            /// </summary>
            private Margins(int leftMils, int topMils, int rightMils, int bottomMils)
            {
            }

            public static Margins NoMargins { get; } = new Margins(0, 0, 0, 0);
        }

        public sealed class MediaSize : Java.Lang.Object
        {
            /// <summary>
            /// Width and height are dropped and no argument is checked, while Android's MediaSize
            /// keeps the sizes and throws on an empty id or label or a size that is not positive.
            /// </summary>
            public MediaSize(string id, string label, int widthMils, int heightMils)
            {
                Id = id;
                Label = label;
            }

            public string Id { get; }

            public string Label { get; }
        }

        public sealed class Resolution : Java.Lang.Object
        {
            public Resolution(string id, string label, int horizontalDpi, int verticalDpi)
            {
                Id = id;
            }

            public string Id { get; }
        }
    }

    public sealed class PrintDocumentInfo : Java.Lang.Object
    {
        private PrintDocumentInfo(string nombre, PrintContentType tipo)
        {
            Name = nombre;
            ContentType = tipo;
        }

        public string Name { get; }

        public PrintContentType ContentType { get; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly string nombre;
            private PrintContentType tipo = PrintContentType.Unknown;

            public Builder(string name)
            {
                nombre = name;
            }

            public Builder SetContentType(PrintContentType type)
            {
                tipo = type;
                return this;
            }

            public PrintDocumentInfo Build()
            {
                return new PrintDocumentInfo(nombre, tipo);
            }
        }
    }

    public abstract class PrintDocumentAdapter : Java.Lang.Object
    {
        public virtual void OnStart()
        {
        }

        public virtual void OnFinish()
        {
        }

        public abstract void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras);

        public abstract void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback);

        public abstract class LayoutResultCallback : Java.Lang.Object
        {
            public virtual void OnLayoutFinished(PrintDocumentInfo info, bool changed)
            {
            }

            public virtual void OnLayoutFailed(string error)
            {
            }
        }

        public abstract class WriteResultCallback : Java.Lang.Object
        {
            public virtual void OnWriteFinished(PageRange[] pages)
            {
            }

            public virtual void OnWriteFailed(string error)
            {
            }
        }
    }

    public sealed class PrintJobInfo : Java.Lang.Object
    {
        private volatile PrintJobState estado;

        internal PrintJobInfo(string label, PrintJobState state)
        {
            Label = label;
            estado = state;
        }

        public string Label { get; }

        public PrintJobState State
        {
            get => estado;
            internal set => estado = value;
        }
    }

    public sealed class PrintJob : Java.Lang.Object
    {
        internal PrintJob(string label)
        {
            Info = new PrintJobInfo(label, PrintJobState.Created);
        }

        public PrintJobInfo Info { get; }

    }

    /// <summary>
    /// Queues a job and, on the UI loop, asks the adapter for its layout and then to write the document
    /// into the printer folder.
    /// </summary>
    public sealed class PrintManager : Java.Lang.Object
    {
        internal PrintManager(Context context)
        {
        }

        /// <summary>
        /// No print dialog is shown, unlike Android, which opens the system print UI so the user
        /// can choose a printer.
        /// </summary>
        public PrintJob Print(string printJobName, PrintDocumentAdapter documentAdapter, PrintAttributes attributes)
        {
            PrintJob trabajo = new PrintJob(printJobName);
            trabajo.Info.State = PrintJobState.Queued;
            Entorno.Publicar(() => new TrabajoEnCurso(trabajo, documentAdapter, attributes).Empezar());
            return trabajo;
        }

        private sealed class TrabajoEnCurso
        {
            private readonly PrintJob trabajo;
            private readonly PrintDocumentAdapter adaptador;
            private readonly PrintAttributes atributos;
            private readonly CancellationSignal senal = new CancellationSignal();
            private PrintServices.PrintService servicio;

            internal TrabajoEnCurso(PrintJob trabajo, PrintDocumentAdapter adaptador, PrintAttributes atributos)
            {
                this.trabajo = trabajo;
                this.adaptador = adaptador;
                this.atributos = atributos;
            }

            internal void Empezar()
            {
                if (trabajo.Info.State == PrintJobState.Canceled)
                {
                    return;
                }
                trabajo.Info.State = PrintJobState.Started;
                try
                {
                    adaptador.OnStart();
                    adaptador.OnLayout(null, atributos, senal, new AlDisenar(this), new Bundle());
                }
                catch (Exception ex)
                {
                    Fallar(ex.Message);
                }
            }

            private void Escribir()
            {
                servicio = ServicioElegido();
                string archivo = servicio == null ? Entorno.ArchivoNuevoImpresora(trabajo.Info.Label, ".html") : ArchivoCola();
                try
                {
                    adaptador.OnWrite(new[] { PageRange.AllPages }, new ParcelFileDescriptor(archivo), senal, new AlEscribir(this, archivo));
                }
                catch (Exception ex)
                {
                    Fallar(ex.Message);
                }
            }

            private void Terminar(string archivo)
            {
                if (servicio != null)
                {
                    servicio.Encolar(new PrintServices.PrintJob(trabajo.Info, archivo));
                    adaptador.OnFinish();
                    return;
                }
                trabajo.Info.State = PrintJobState.Completed;
                Entorno.RegistrarEvento("PRINT: " + archivo);
                adaptador.OnFinish();
            }

            /// <summary>
            /// The app's print service, when its discovery reports a printer; null prints to the folder.
            /// </summary>
            private static PrintServices.PrintService ServicioElegido()
            {
                Type tipo = Entorno.App?.GetTypes().FirstOrDefault(t => typeof(PrintServices.PrintService).IsAssignableFrom(t) && !t.IsAbstract
                    && t.GetCustomAttribute<ServiceAttribute>() != null
                    && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains("android.printservice.PrintService")));
                if (tipo == null)
                {
                    return null;
                }
                PrintServices.PrintService servicio = (PrintServices.PrintService)Entorno.Servicio(tipo);
                return servicio.ImpresoraDescubierta() == null ? null : servicio;
            }

            private static string ArchivoCola()
            {
                string carpeta = Path.Combine(Entorno.Almacenamiento, "cola-impresion");
                Directory.CreateDirectory(carpeta);
                return Path.Combine(carpeta, Guid.NewGuid().ToString("N"));
            }

            private void Fallar(string error)
            {
                trabajo.Info.State = PrintJobState.Failed;
                Entorno.RegistrarEvento("PRINT FAILED: " + error);
                adaptador.OnFinish();
            }

            private sealed class AlDisenar : PrintDocumentAdapter.LayoutResultCallback
            {
                private readonly TrabajoEnCurso curso;

                internal AlDisenar(TrabajoEnCurso curso)
                {
                    this.curso = curso;
                }

                public override void OnLayoutFinished(PrintDocumentInfo info, bool changed)
                {
                    curso.Escribir();
                }

                public override void OnLayoutFailed(string error)
                {
                    curso.Fallar(error);
                }
            }

            private sealed class AlEscribir : PrintDocumentAdapter.WriteResultCallback
            {
                private readonly TrabajoEnCurso curso;
                private readonly string archivo;

                internal AlEscribir(TrabajoEnCurso curso, string archivo)
                {
                    this.curso = curso;
                    this.archivo = archivo;
                }

                public override void OnWriteFinished(PageRange[] pages)
                {
                    curso.Terminar(archivo);
                }

                public override void OnWriteFailed(string error)
                {
                    curso.Fallar(error);
                }
            }
        }
    }

    public sealed class PrinterId : Java.Lang.Object
    {
        internal PrinterId(string localId)
        {
            LocalId = localId;
        }

        public string LocalId { get; }

        /// <summary>
        /// Equality compares only the local id; Android's PrinterId also compares the print service
        /// that made it.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is PrinterId otro && otro.LocalId == LocalId;
        }

        public override int GetHashCode()
        {
            return LocalId?.GetHashCode() ?? 0;
        }
    }

    public sealed class PrinterCapabilitiesInfo : Java.Lang.Object
    {
        private PrinterCapabilitiesInfo()
        {
        }

        public sealed class Builder : Java.Lang.Object
        {
            public Builder(PrinterId printerId)
            {
            }

            public Builder AddMediaSize(PrintAttributes.MediaSize mediaSize, bool isDefault)
            {
                return this;
            }

            public Builder AddResolution(PrintAttributes.Resolution resolution, bool isDefault)
            {
                return this;
            }

            public Builder SetColorModes(int colorModes, int defaultColorMode)
            {
                return this;
            }

            public Builder SetDuplexModes(DuplexMode duplexModes, DuplexMode defaultDuplexMode)
            {
                return this;
            }

            public Builder SetMinMargins(PrintAttributes.Margins margins)
            {
                return this;
            }

            /// <summary>
            /// Every builder call above is ignored and Build always succeeds, where Android's
            /// builder records the capabilities and throws when no default media size, resolution
            /// or color mode was set.
            /// </summary>
            public PrinterCapabilitiesInfo Build()
            {
                return new PrinterCapabilitiesInfo();
            }
        }
    }

    public sealed class PrinterInfo : Java.Lang.Object
    {
        private PrinterInfo(PrinterId id, PrinterCapabilitiesInfo capacidades)
        {
            Id = id;
            Capabilities = capacidades;
        }

        public PrinterId Id { get; }

        public PrinterCapabilitiesInfo Capabilities { get; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly PrinterId id;
            private PrinterCapabilitiesInfo capacidades;

            /// <summary>
            /// Name and status are ignored here, as is SetDescription, unlike Android's
            /// PrinterInfo, which keeps them.
            /// </summary>
            public Builder(PrinterId printerId, string name, PrinterStatus status)
            {
                id = printerId;
            }

            public Builder SetDescription(string description)
            {
                return this;
            }

            public Builder SetCapabilities(PrinterCapabilitiesInfo capabilities)
            {
                capacidades = capabilities;
                return this;
            }

            public PrinterInfo Build()
            {
                return new PrinterInfo(id, capacidades);
            }
        }
    }
}

namespace Android.PrintServices
{
    using Android.Print;

    public sealed class PrintDocument : Java.Lang.Object
    {
        internal PrintDocument(string ruta)
        {
            Data = new ParcelFileDescriptor(ruta);
        }

        /// <summary>
        /// The document's file.
        /// </summary>
        public ParcelFileDescriptor Data { get; }
    }

    /// <summary>
    /// A job as a print service sees it: the written document and the state the service moves it to.
    /// </summary>
    public sealed class PrintJob : Java.Lang.Object
    {
        /// <summary>
        /// Shares the app's job info, so the state the service sets is what the app polls.
        /// </summary>
        internal PrintJob(PrintJobInfo info, string rutaDocumento)
        {
            Info = info;
            Info.State = PrintJobState.Queued;
            Document = new PrintDocument(rutaDocumento);
        }

        public PrintJobInfo Info { get; }

        public PrintDocument Document { get; }

        /// <summary>
        /// State moves from any state and each call returns true, whereas Android's PrintJob
        /// changes state only from allowed states (start only from queued or blocked) and returns
        /// false otherwise.
        /// </summary>
        public bool Start()
        {
            Info.State = PrintJobState.Started;
            return true;
        }

        public bool Complete()
        {
            Info.State = PrintJobState.Completed;
            Entorno.RegistrarEvento("PRINT: " + Info.Label + " (print service)");
            return true;
        }

        public bool Fail(string error)
        {
            Info.State = PrintJobState.Failed;
            Log.Error("PrintJob", error ?? "");
            Entorno.RegistrarEvento("PRINT FAILED: " + error);
            return true;
        }
    }

    public abstract class PrinterDiscoverySession : Java.Lang.Object
    {
        private readonly List<PrinterInfo> impresoras = new List<PrinterInfo>();

        public IList<PrinterInfo> Printers => impresoras.AsReadOnly();

        public void AddPrinters(IList<PrinterInfo> printers)
        {
            foreach (PrinterInfo impresora in printers)
            {
                impresoras.RemoveAll(i => i.Id.Equals(impresora.Id));
                impresoras.Add(impresora);
            }
        }

        public abstract void OnStartPrinterDiscovery(IList<PrinterId> priorityList);

        public abstract void OnStopPrinterDiscovery();

        public abstract void OnValidatePrinters(IList<PrinterId> printerIds);

        public abstract void OnStartPrinterStateTracking(PrinterId printerId);

        public abstract void OnStopPrinterStateTracking(PrinterId printerId);

        public abstract void OnDestroy();
    }

    public abstract class PrintService : Service
    {
        /// <summary>
        /// Returns no binder, whereas Android's final onBind returns the binder the system uses to
        /// reach the service.
        /// </summary>
        public sealed override IBinder OnBind(Intent intent)
        {
            return null;
        }

        protected virtual void OnConnected()
        {
        }

        protected abstract PrinterDiscoverySession OnCreatePrinterDiscoverySession();

        protected abstract void OnPrintJobQueued(PrintJob printJob);

        protected abstract void OnRequestCancelPrintJob(PrintJob printJob);

        public PrinterId GeneratePrinterId(string localId)
        {
            return new PrinterId(localId);
        }

        /// <summary>
        /// Runs a discovery session as the system print dialog does, and gives the first printer it reports.
        /// </summary>
        internal PrinterInfo ImpresoraDescubierta()
        {
            if (!conectado)
            {
                conectado = true;
                OnConnected();
            }
            PrinterDiscoverySession sesion = OnCreatePrinterDiscoverySession();
            sesion.OnStartPrinterDiscovery(new List<PrinterId>());
            sesion.OnStopPrinterDiscovery();
            sesion.OnDestroy();
            return sesion.Printers.FirstOrDefault();
        }

        internal void Encolar(PrintJob printJob)
        {
            OnPrintJobQueued(printJob);
        }

        private bool conectado;
    }
}

namespace Android.Webkit
{
    using Android.Print;

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public int TextZoom { get; set; } = 100;
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    /// <summary>
    /// Holds the HTML it is given; loading finishes (OnPageFinished) when the UI loop runs next.
    /// </summary>
    public class WebView : ViewGroup
    {
        private WebViewClient cliente;

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        internal string Html { get; private set; } = "";

        public void SetWebViewClient(WebViewClient client)
        {
            cliente = client;
        }

        /// <summary>
        /// Mime type, encoding and history URL are ignored and nothing is rendered; OnPageFinished
        /// is posted to the loop instead of following a real page load.
        /// </summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Html = data ?? "";
            string url = baseUrl ?? "about:blank";
            Entorno.Publicar(() => cliente?.OnPageFinished(this, url));
        }

        public PrintDocumentAdapter CreatePrintDocumentAdapter(string documentName)
        {
            return new AdaptadorImpresionWeb(Html, documentName);
        }

        internal override string TextoPantalla()
        {
            return "(html " + Html.Length + " chars)";
        }

        /// <summary>
        /// Writes the page's HTML as the printed document.
        /// </summary>
        private sealed class AdaptadorImpresionWeb : PrintDocumentAdapter
        {
            private readonly string html;
            private readonly string nombre;

            internal AdaptadorImpresionWeb(string html, string nombre)
            {
                this.html = html;
                this.nombre = nombre;
            }

            public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras)
            {
                callback.OnLayoutFinished(new PrintDocumentInfo.Builder(nombre).SetContentType(PrintContentType.Document).Build(), true);
            }

            public override void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback)
            {
                // Writes the raw HTML as UTF-8 without a byte order mark and ignores the page
                // ranges, whereas Android's WebView adapter writes a PDF of the rendered pages.
                File.WriteAllText(destination.Ruta, html, new UTF8Encoding(false));
                callback.OnWriteFinished(pages);
            }
        }
    }
}
