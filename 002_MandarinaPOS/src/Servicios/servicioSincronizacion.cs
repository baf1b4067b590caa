/*
 * Android started service that, on each start command, syncs articles and then documents on a
 * background task, using sync objects built from App session data. App.sincronizacionActiva is
 * true while the task runs. A "Sincronizado" broadcast is sent whether the run succeeds or throws.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;
using libSelvenix;
using System;
using System.Threading.Tasks;

namespace Mandarina_POS.Servicios
{
    [Service]
    public class servicioSincronizacion : Service
    {

        /// <summary>
        /// Returning null means the service cannot be bound.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)

        {
            Log.Debug("Servicio Sincronizacion", "Incia el servicio");


            clsCatalogos<efArticulos> ClscatalogoArticulos = new clsCatalogos<efArticulos>(App.SessionConexiones, App.SessionModeloSesion);
            clsDocumentos<efDocumento> ClsDocumentos = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);

            // Progress<T> captures the synchronization context that is current here, so
            // reportarProgreso is posted to that context rather than run on the Task.Run thread.
            Progress<string> errores = new Progress<string>(reportarProgreso);

            Task.Run(() =>
            {
                try
                {

                    App.sincronizacionActiva = true;
                    // Articles sync first; if this call throws, documents are not synced and the
                    // catch block runs instead.
                    ClscatalogoArticulos.sincronizar(App.SessionRutasApi,errores);
                    ClsDocumentos.sincronizar(App.SessionRutasApi,errores);

                    
                    App.sincronizacionActiva = false;

                    Intent intent_hecho = new Intent("Sincronizado");
                    SendBroadcast(intent_hecho);

                    Log.Debug("Servicio Sincronizacion", "Termina Sincronizacion");

                }
                catch (Exception ex)
                {
                    App.sincronizacionActiva = false;

                    StopSelf();
                    Intent intent_hecho = new Intent("Sincronizado");
                    SendBroadcast(intent_hecho);

                    Log.Debug("Servicio Sincronizacion", ex.Message);

                }

            });



            // Returns at once while the sync task keeps running in the background.
            return base.OnStartCommand(intent, flags, startId);

        }

        private void reportarProgreso(string avence)
        {
            
            Log.Debug("ProgresoSincronizacion", avence);
            Toast.MakeText(this, avence, ToastLength.Short).Show();
        }




    }
}
