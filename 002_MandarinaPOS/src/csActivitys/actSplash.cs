/*
 * Launcher splash screen: it lays out splash_screen, starts a ContadorSplash given 5000, 5000 and
 * a new actIniciarSesion, loads NLog settings from an embedded NLog.config, then plays two entry
 * animations. NoHistory keeps the splash out of the back stack.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Mandarina_POS.Clases;
using NLog;
using NLog.Config;

namespace Mandarina_POS.csActivitys
{
    [Activity(MainLauncher = true, NoHistory = true, Theme = "@style/AppTheme.NoActionBar") ]
    public class actSplash : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.splash_screen);

            actIniciarSesion siguiente = new actIniciarSesion();
            new ContadorSplash(5000, 5000, this, siguiente).Start();
            inicializarLog();
            StartAnim();
        }

        public void StartAnim()
        {
            // One Animation variable is reused: the first resource animates rllCentral, the second
            // imgCarga; Reset and ClearAnimation restart each from its start.
            Animation transparenciaEntrada = AnimationUtils.LoadAnimation(this, Mandarina_POS.Resource.Animation.Escalacion_Entrada);
            transparenciaEntrada.Reset();
            View rllCentral = (View)FindViewById<RelativeLayout>(Resource.Id.rllCentral);
            rllCentral.ClearAnimation();
            rllCentral.StartAnimation(transparenciaEntrada);

            transparenciaEntrada = AnimationUtils.LoadAnimation(this, Mandarina_POS.Resource.Animation.Rotacion_Entrada);
            transparenciaEntrada.Reset();
            View imgCarga = (View)FindViewById<ImageView>(Resource.Id.imgCarga);
            imgCarga.ClearAnimation();
            imgCarga.StartAnimation(transparenciaEntrada);
        }

        /// <summary>
        /// Matches resource names by suffix, ignoring case, and returns a stream only when exactly
        /// one name matches; none or several give null. Example: "Mandarina_POS.NLog.config" ends
        /// with "NLog.config" and is returned if it is the only match.
        /// </summary>
        public static Stream GetEmbeddedResourceStream(Assembly assembly, string resourceFileName)
        {
            var resourceNames = assembly.GetManifestResourceNames()
                .Where(x => x.EndsWith(resourceFileName, StringComparison.OrdinalIgnoreCase))
                .ToList();

            if (resourceNames.Count == 1)
            {
                return assembly.GetManifestResourceStream(resourceNames.Single());
            }

            return null;
        }

        public void inicializarLog()
        {
            // Any exception is swallowed so logging setup cannot stop the splash; a missing or
            // ambiguous resource leaves the NLog configuration unchanged.
            try
            {
                var stream = GetEmbeddedResourceStream(Assembly.GetExecutingAssembly(), "NLog.config");

                if (stream != null)
                {
                    LogManager.Configuration = new XmlLoggingConfiguration(XmlReader.Create(stream), null);
                }
            }
            catch { }
        }
    }
}
