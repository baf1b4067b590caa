// Stands in for the Android framework (android.bluetooth): the adapter, paired devices and RFCOMM
// sockets. A socket stands in for the device: every byte written to it goes to a file in the printer
// folder (ANDROID_IMPRESORA), bt-<address>.bin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Android.Bluetooth
{
    public class BluetoothManager : Java.Lang.Object
    {
        public BluetoothAdapter Adapter => BluetoothAdapter.DefaultAdapter;
    }

    /// <summary>
    /// The device's adapter. Paired devices come from the ANDROID_BLUETOOTH setting: "Name=AA:BB:CC:DD:EE:FF"
    /// entries separated by ';' (none by default).
    /// </summary>
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        private static readonly BluetoothAdapter predeterminado = new BluetoothAdapter();

        private BluetoothAdapter()
        {
        }

        public static BluetoothAdapter DefaultAdapter => predeterminado;

        /// <summary>
        /// Always true here; Android reports whether the adapter is switched on.
        /// </summary>
        public bool IsEnabled => true;

        public ICollection<BluetoothDevice> BondedDevices
        {
            get
            {
                List<BluetoothDevice> dispositivos = new List<BluetoothDevice>();
                string lista = System.Environment.GetEnvironmentVariable("ANDROID_BLUETOOTH") ?? "";
                foreach (string entrada in lista.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                {
                    int igual = entrada.LastIndexOf('=');
                    if (igual > 0 && EsDireccion(entrada.Substring(igual + 1)))
                    {
                        dispositivos.Add(new BluetoothDevice(entrada.Substring(igual + 1).ToUpperInvariant(), entrada.Substring(0, igual)));
                    }
                }
                return dispositivos;
            }
        }

        public BluetoothDevice GetRemoteDevice(string address)
        {
            // Lower-case hex digits pass this check and are upper-cased. Android accepts only
            // upper-case addresses and throws IllegalArgumentException for others.
            if (address == null || !EsDireccion(address))
            {
                throw new Java.Lang.IllegalArgumentException(address + " is not a valid Bluetooth address");
            }
            foreach (BluetoothDevice emparejado in BondedDevices)
            {
                if (emparejado.Address == address.ToUpperInvariant())
                {
                    return emparejado;
                }
            }
            return new BluetoothDevice(address.ToUpperInvariant(), null);
        }

        internal static bool EsDireccion(string texto)
        {
            return Regex.IsMatch(texto, "^([0-9A-Fa-f]{2}:){5}[0-9A-Fa-f]{2}$");
        }
    }

    public sealed class BluetoothDevice : Java.Lang.Object, Android.OS.IParcelable
    {
        internal BluetoothDevice(string address, string name)
        {
            Address = address;
            Name = name;
        }

        public string Address { get; }

        public string Name { get; }

        /// <summary>
        /// The UUID is ignored. Connect then succeeds whenever the file opens, with no device to
        /// reach.
        /// </summary>
        public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid)
        {
            return new BluetoothSocket(this);
        }
    }

    public sealed class BluetoothSocket : Java.Lang.Object
    {
        private readonly BluetoothDevice dispositivo;
        private Stream salida;

        internal BluetoothSocket(BluetoothDevice dispositivo)
        {
            this.dispositivo = dispositivo;
        }

        public bool IsConnected => salida != null;

        public Stream OutputStream => salida ?? throw new Java.IO.IOException("socket not connected");

        public void Connect()
        {
            string archivo = Path.Combine(Entorno.Impresora, "bt-" + dispositivo.Address.Replace(':', '-') + ".bin");
            salida = new FileStream(archivo, FileMode.Append, FileAccess.Write, FileShare.ReadWrite, 1);
        }

        public void Close()
        {
            salida?.Dispose();
            salida = null;
        }

        protected override void Dispose(bool disposing)
        {
            Close();
        }
    }
}
