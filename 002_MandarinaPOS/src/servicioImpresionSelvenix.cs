/*
 * Implements an Android print service that sends jobs to one Bluetooth receipt printer, whose name
 * and address come from App.impresoraSesion. A discovery session publishes that printer with 58 mm
 * monochrome capabilities. For each queued job the service starts the job, opens an RFCOMM socket
 * on a worker thread, copies the document into app storage, then reads the document again, wraps
 * its text in ESC/POS commands, writes it over the socket, closes the socket and completes or
 * fails the job. The device and socket live in instance fields that connect sets and send
 * consumes, so connect must run first and every job opens its own connection. A separate
 * PrintDocumentAdapter lets the app print a WebView's content through the framework.
 */
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.PrintServices;
using Android.Runtime;
using Java.Util;
using NLog;
using Android.Provider;
using Android.OS;
using Android.Print;
using Android.Webkit;
using Java.IO;
using Xamarin.Essentials;
using System.Text;
using System;
using Mandarina_POS.Clases;
using System.Collections.Generic;
using Android.Icu.Text;
using System.Linq;

using Stream = System.IO.Stream;
using MemoryStream = System.IO.MemoryStream;

using FileInputStream = Java.IO.FileInputStream;
using FileNotFoundException = System.IO.FileNotFoundException;
using DataInputStream = Java.IO.DataInputStream;

using FileStream = System.IO.FileStream;
using FileMode = System.IO.FileMode;
using FileAccess = System.IO.FileAccess;
using IOException = System.IO.IOException;

namespace Mandarina_POS
{
    /// <summary>
    /// Registers the class under the service name and intent filter that the print framework uses
    /// to find and bind print services.
    /// </summary>
    [Service(Name = "com.companyname.mandarina_pos.servicioImpresionSelvenix")]
    [IntentFilter(new[] { "android.printservice.PrintService" })]
    public class servicioImpresionSelvenix : PrintService
    {
        // The adapter is set once in OnCreate. The device and socket are replaced on every
        // ConnectToPrinter call, and SendPrintJob closes the socket after each job.
        private BluetoothAdapter _bluetoothAdapter;
        private BluetoothDevice _bluetoothDevice;
        private BluetoothSocket _bluetoothSocket;
        private string macImpresora;
        public override void OnCreate()
        {
            base.OnCreate();
            // If the device has no Bluetooth, Adapter is null. ConnectToPrinter then throws inside
            // its try and reports failure instead of crashing.
            BluetoothManager btManager = (BluetoothManager)GetSystemService(BluetoothService);
            _bluetoothAdapter = btManager.Adapter;
        }

        protected override void OnConnected()
        {
            base.OnConnected();
        }

        protected override PrinterDiscoverySession OnCreatePrinterDiscoverySession()
        {
            // Each discovery request gets a fresh session that holds this service, so the session
            // can call GeneratePrinterId.
            return new descubrimientoImpresoras(this);
        }

        // The printer address is taken from the app's session printer when the job is queued, not
        // from the job's printer id.
        protected override async void OnPrintJobQueued(Android.PrintServices.PrintJob printJob)
        {
            printJob.Start();

            // The job is started before connecting so the system shows it as in progress; if the
            // connection fails the job is marked failed instead of left queued. The blocking
            // connect runs off the main thread; the job is handled back on it.
            if (await System.Threading.Tasks.Task.Run(() => ConnectToPrinter(App.impresoraSesion.Address)))
            {
                // The copy into app storage runs before sending, and both steps read
                // printJob.Document.Data.
                obtenerInformacion(printJob);
                SendPrintJob(printJob);
                return;
            }
            printJob.Fail("Failed to connect to the printer.");
        }
        // Copies the job document into a file in FilesDir named after the job label, then loads
        // that file back into a byte array.
        private void obtenerInformacion(Android.PrintServices.PrintJob printJob)
        {
            PrintJobInfo info = printJob.Info;

            Java.IO.File outFile = new Java.IO.File(FilesDir, info.Label);
            string directorioBase = FilesDir.CanonicalPath + Java.IO.File.Separator;
            // Both paths are canonical, so a label such as "../x" resolves outside FilesDir and
            // the job is failed. The separator is appended so that a sibling folder whose name
            // merely starts with the same text does not pass the prefix test.
            if (!outFile.CanonicalPath.StartsWith(directorioBase, StringComparison.Ordinal))
            {
                printJob.Fail("Invalid print job label.");
                return;
            }
            Stream stream = null;
            FileStream file = null;

            try
            {
                // InputStream obtenido del documento de impresión
                stream = new Android.Runtime.InputStreamInvoker(new Android.OS.ParcelFileDescriptor.AutoCloseInputStream(printJob.Document.Data));
                // FileMode.Create truncates any earlier file with the same label, so a repeated
                // label overwrites that file.
                file = new FileStream(outFile.AbsolutePath, FileMode.Create, FileAccess.Write);

                // Leer el archivo y escribir en el FileStream usando bytes en lugar de chars
                byte[] buffer = new byte[1024];
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    file.Write(buffer, 0, n);

                // Cerrar los streams
                stream.Close();
                file.Flush();
                file.Close();
            }
            // Exceptions that can be thrown during file operations; the stream wrapper raises the
            // .NET IOException.
            catch (IOException e)
            {
            }
            // The second phase runs whether or not the copy succeeded. If the file is missing, its
            // exception is caught and archivo stays null.
            FileStream fs = null;
            byte[] archivo = null;

            try
            {
                fs = new FileStream(outFile.AbsolutePath, FileMode.Open, FileAccess.Read);
                // The buffer is sized to the whole file length and filled with a single Read call.
                archivo = new byte[fs.Length];
                fs.Read(archivo, 0, archivo.Length);
            }
            catch (FileNotFoundException ex)
            {
            }
            catch (IOException ex)
            {
            }
            finally
            {
                // The stream is closed only if it was opened, which covers the case where the open
                // threw.
                fs?.Close();
            }
        }
        // Builds an ESC/POS frame from a string: reset, code table 0, the text in code page 437,
        // then line feed and cut. For example, "Hi" becomes 1B 40 1B 74 00 48 69 0A 1D 56 41 10,
        // which is 12 bytes.
        private byte[] FormatSimpleText(string text)
        {
            List<byte> bytes = new List<byte>();

            // Restablecer la impresora al comando inicial
            bytes.AddRange(new byte[] { 0x1B, 0x40 });

            // Configuración del tamaño y alineación del texto
            bytes.AddRange(new byte[] { 0x1B, 0x74, 0x00 }); // ESC t CP437 character set (opcional, dependiendo del soporte de la impresora)

            // Añadir el texto plano
            bytes.AddRange(Encoding.GetEncoding("CP437").GetBytes(text));

            // Alimentar el papel y cortar (si tu impresora soporta corte automático)
            bytes.AddRange(new byte[] { 0x0A, 0x1D, 0x56, 0x41, 0x10 }); // Salto de línea, GS V A (corte parcial), 16 pixeles de avance

            return bytes.ToArray();
        }
        // Drains the descriptor into memory in 4 KB chunks. A 10,000-byte document takes reads of
        // 4096, 4096 and 1808 bytes, and then a read that returns no bytes ends the loop.
        private byte[] ReadFileDescriptor(Java.IO.FileDescriptor fileDescriptor)
        {
            using (var inputStream = new Java.IO.FileInputStream(fileDescriptor))
            using (var memoryStream = new MemoryStream())
            {
                byte[] buffer = new byte[4096];
                int read;

                while ((read = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    memoryStream.Write(buffer, 0, read);
                }

                return memoryStream.ToArray();
            }
        }

        // Treats the document bytes as UTF-8 text and re-encodes it with the app's CP437Encoding
        // between the init and cut commands. Invalid UTF-8 sequences decode to U+FFFD. Unlike
        // FormatSimpleText, no code table command is sent, so the output is 2 + encoded length + 5
        // bytes.
        private byte[] FormatForEscPos(byte[] rawData)
        {
            // Convertimos los datos en texto
            var text = Encoding.UTF8.GetString(rawData);

            // Preparar comandos ESC/POS
            List<byte> escPosCommands = new List<byte>();

            escPosCommands.AddRange(new byte[] { 0x1B, 0x40 }); // Inicializar impresora
            Encoding sistemaCODIFICADO = new CP437Encoding();
            escPosCommands.AddRange(sistemaCODIFICADO.GetBytes(text)); // Añadir el texto a imprimir
            escPosCommands.AddRange(new byte[] { 0x0A, 0x1D, 0x56, 0x41, 0x10 }); // Alimentar papel y cortar (si es compatible)

            return escPosCommands.ToArray();
        }


        protected override void OnRequestCancelPrintJob(Android.PrintServices.PrintJob printJob)
        {
        }
        protected override void Dump(Java.IO.FileDescriptor fd, Java.IO.PrintWriter writer, string[] args)
        {
            base.Dump(fd, writer, args);
        }

        // Connect blocks, which is why the caller runs it through Task.Run. Any failure, such as a
        // null adapter, a malformed address or a refused connection, is logged and returns false.
        // The device and socket fields may still hold the objects from the failed attempt.
        private bool ConnectToPrinter(string address)
        {
            try
            {
                _bluetoothDevice = _bluetoothAdapter.GetRemoteDevice(address);
                // Opens an RFCOMM socket to a fixed service UUID on the remote device. Connect
                // does not return until the link is up or an exception is thrown.
                _bluetoothSocket = _bluetoothDevice.CreateRfcommSocketToServiceRecord(UUID.FromString("00001101-0000-1000-8000-00805F9B34FB"));
                _bluetoothSocket.Connect();
                return true;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("PrinterService", "Failed to connect to the printer: " + ex.Message);
                return false;
            }
        }
        // Reads the descriptor to its end and discards the data. Only Java IOExceptions are caught
        // and logged.
        private void ReadFromParcelFileDescriptor(Android.OS.ParcelFileDescriptor pfd)
        {
            try
            {
                using (var inputStream = new FileInputStream(pfd.FileDescriptor))
                {
                    var buffer = new byte[1024];
                    while (inputStream.Read(buffer, 0, buffer.Length) > 0)
                    {
                    }
                }
            }
            catch (Java.IO.IOException ex)
            {
                Android.Util.Log.Error("Error", "Failed to read from ParcelFileDescriptor: " + ex.Message);
            }
        }


        /// <summary>
        /// Sends the job's document to the printer as ESC/POS and completes the job, or fails it.
        /// </summary>
        private void SendPrintJob(Android.PrintServices.PrintJob printJob)
        {
            // When there is no socket or it is not connected, the method returns without
            // completing or failing the job.
            if (_bluetoothSocket != null && _bluetoothSocket.IsConnected)
            {
                try
                {
                    Stream outStream = _bluetoothSocket.OutputStream;

                    // Reads the document from the job's descriptor at its current position and
                    // collects it in memory before formatting.
                    using (var docInputStream = new FileInputStream(printJob.Document.Data.FileDescriptor))
                    using (var memoryStream = new MemoryStream())
                    {
                        byte[] buffer = new byte[4096];
                        int read;

                        while ((read = docInputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            memoryStream.Write(buffer, 0, read);
                        }

                        byte[] bytesToSend = FormatForEscPos(memoryStream.ToArray());
                        // The whole ESC/POS payload is written in one call and flushed before the
                        // socket is closed.
                        outStream.Write(bytesToSend, 0, bytesToSend.Length);
                        outStream.Flush();
                    }
                    // The socket is closed after every job, so the next job must connect again
                    // through OnPrintJobQueued.
                    _bluetoothSocket.Close();
                    printJob.Complete();
                }
                catch (Exception ex)
                {
                    // The socket is closed on the error path as well, and the exception message
                    // becomes the job's failure reason.
                    _bluetoothSocket.Close();
                    printJob.Fail(ex.Message);
                }
            }
        }
    }
    /// <summary>
    /// Lets the app print a WebView. Layout reports a document named after the job, and writing is
    /// handed to the WebView's own print adapter.
    /// </summary>
    public class adaptadorDocumento : PrintDocumentAdapter
    {
        private Context mContext;
        private WebView mWebView;
        private PrintAttributes mPrintAttributes;
        private string mJobName;

        public adaptadorDocumento(Context context, WebView webView, string jobName)
        {
            mContext = context;
            mWebView = webView;
            mJobName = jobName;
        }

        public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, Android.OS.CancellationSignal cancellationSignal, LayoutResultCallback callback, Android.OS.Bundle extras)
        {
            // The attributes are stored on every layout pass. Passing true as the changed flag
            // makes the framework treat each layout as new content, and the page count is left
            // unset.
            mPrintAttributes = newAttributes;

            // Configura el archivo de salida y el tipo de contenido
            PrintDocumentInfo info = new PrintDocumentInfo.Builder(mJobName)
                .SetContentType(PrintContentType.Document)
                .Build();

            // Notifica al sistema que el layout está listo
            callback.OnLayoutFinished(info, true);
        }

        /// <summary>
        /// A new WebView adapter is created on every write call. Its OnWrite receives the same
        /// pages, destination, cancellation signal and callback, so that adapter reports the
        /// result.
        /// </summary>
        public override void OnWrite(PageRange[] pages, Android.OS.ParcelFileDescriptor destination, Android.OS.CancellationSignal cancellationSignal, WriteResultCallback callback)
        {
            // Delegar el contenido al WebView
            mWebView.CreatePrintDocumentAdapter(mJobName).OnWrite(pages, destination, cancellationSignal, callback);
        }
    }

    /// <summary>
    /// A discovery session that reports one printer, built from App.impresoraSesion. It keeps the
    /// service so it can build printer ids.
    /// </summary>
    public class descubrimientoImpresoras : PrinterDiscoverySession
    {
        private readonly servicioImpresionSelvenix _servicioImpresion;

        public descubrimientoImpresoras(servicioImpresionSelvenix servicioImpresion)
        {
            _servicioImpresion = servicioImpresion;
        }

        public override void OnDestroy()
        {
            Android.Util.Log.Info("PrinterDiscovery", "Printer discovery stopped");
        }

        public override void OnStartPrinterDiscovery(IList<PrinterId> priorityList)
        {
            // Any exception is swallowed, for example when App.impresoraSesion is null. In that
            // case discovery reports no printer. The capabilities offered are one 58-by-200 media
            // size, no margins, no duplex and monochrome only.
            try
            {
                // Define el tamaño del papel
                PrintAttributes.MediaSize mediaSize = new PrintAttributes.MediaSize("58MM", "58mm x 200mm", 58, 200);


                // Crea un identificador para la impresora
                var printerId = _servicioImpresion.GeneratePrinterId(App.impresoraSesion.Address);

                // Crea la información de la impresora
                var printerInfo = new PrinterInfo.Builder(printerId, App.impresoraSesion.Name, PrinterStatus.Idle)
                    .SetDescription(App.impresoraSesion.Address)
                    .SetCapabilities(new PrinterCapabilitiesInfo.Builder(printerId)
                        .SetDuplexModes(DuplexMode.None, DuplexMode.None)
                        .AddMediaSize(mediaSize, true)
                        .SetMinMargins(PrintAttributes.Margins.NoMargins)
                        .AddResolution(new PrintAttributes.Resolution("Default", "Default", 33, 33), true)
                        .SetColorModes((int)PrintColorMode.Monochrome, (int)PrintColorMode.Monochrome)
                        .Build())
                    .Build();

                // Añade la impresora a la lista
                App.impresorasDisponibles.Add(printerInfo);
                // The whole shared list is passed in, so each discovery start appends one more
                // entry to App.impresorasDisponibles. The framework updates printers that have an
                // id it already holds.
                AddPrinters(App.impresorasDisponibles);
            }
            catch (Exception ex)
            {
            }



        }

        /// <summary>
        /// Looks the id up among the printers this session has added. An unknown id does nothing.
        /// </summary>
        public override void OnStartPrinterStateTracking(PrinterId printerId)
        {
            PrinterInfo printer = encontrarImpresora(printerId);

            if (printer != null)
            {
                var capabilities = printer.Capabilities;
            }
        }

        public override void OnStopPrinterDiscovery()
        {
            Android.Util.Log.Info("PrinterDiscovery", "Printer discovery stopped");
        }

        public override void OnStopPrinterStateTracking(PrinterId printerId)
        {
            Android.Util.Log.Info("OnStopPrinterStateTracking", "Busqueda de Impresoras Dentenido");
        }

        public override void OnValidatePrinters(IList<PrinterId> printerIds)
        {
            Android.Util.Log.Info("OnValidatePrinters", "Busqueda de Impresoras Validadas");
        }

        /// <summary>
        /// A linear search that compares ids with PrinterId.Equals. It returns null when no printer
        /// matches.
        /// </summary>
        private PrinterInfo encontrarImpresora(PrinterId id)
        {
            foreach (var printer in Printers)
            {
                if (printer.Id.Equals(id))
                {
                    return printer;
                }
            }
            return null;
        }
    }
}
