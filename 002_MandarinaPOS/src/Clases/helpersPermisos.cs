/*
 * Checks and requests the Bluetooth-related runtime permissions for an Activity. Both public
 * methods filter the same permission list through one version check, so BluetoothConnect and
 * BluetoothScan count only on Android 12 (API S) and later. The request method does not wait for
 * the user's answer: it returns false whenever it shows a dialog, so callers must check again
 * later, for example with permisosBluetoothConcedido.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.Core.App;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mandarina_POS.Clases
{
    public static class helpersPermisos
    {
        /// <summary>
        /// All of these that exist on the running Android version must be granted before Bluetooth printing is treated as allowed; location
        /// is included as well.
        /// </summary>
        private static readonly string[] permisosBlutooth =
        {
            Android.Manifest.Permission.Bluetooth,
            Android.Manifest.Permission.BluetoothAdmin,
            Android.Manifest.Permission.BluetoothConnect,
            Android.Manifest.Permission.BluetoothScan,
            Android.Manifest.Permission.AccessFineLocation
        };

        private static bool aplicaEnEsteDispositivo(string permiso)
        {
            // Below API S, Connect and Scan are skipped; every other entry applies on every
            // version.
            return Build.VERSION.SdkInt >= BuildVersionCodes.S
                || (permiso != Android.Manifest.Permission.BluetoothConnect
                    && permiso != Android.Manifest.Permission.BluetoothScan);
        }

        public static bool permisosBluetoothConcedido(Activity activity)
        {
            foreach (string permiso in permisosBlutooth.Where(aplicaEnEsteDispositivo))
            {
                if (activity.CheckSelfPermission(permiso) != Permission.Granted)
                {
                    // Stops at the first permission that is not granted.
                    return false;
                }
            }
            return true;
        }

        public static async Task<bool> solicitarPermisosBluetooth(Activity activity)
        {
            List<string> permisosFaltantes = new List<string>();

            foreach (string permiso in permisosBlutooth.Where(aplicaEnEsteDispositivo))
            {
                if (activity.CheckSelfPermission(permiso) != Permission.Granted)
                {
                    permisosFaltantes.Add(permiso);
                }
            }

            if (permisosFaltantes.Any())
            {
                // Request code 0; the user's choice is delivered later to the activity's
                // permission-result callback.
                ActivityCompat.RequestPermissions(activity, permisosFaltantes.ToArray(), 0);
                return false;
            }

            // True only when nothing was missing, so no dialog was shown.
            return true;
        }
    }
}
