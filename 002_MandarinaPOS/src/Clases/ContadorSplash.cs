/*
 * Countdown timer that, when it finishes, starts a new activity of the same type as the second
 * activity passed in and then closes the first one; ticks do nothing.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace Mandarina_POS.Clases
{
    class ContadorSplash : CountDownTimer
    {
        Activity _actSesion;
        Activity _actSplash;

        public ContadorSplash(long millisInFuture, long contador, Activity act, Activity actLaunch) : base(millisInFuture, contador)
        {
            _actSesion = act;
            _actSplash = actLaunch;
        }

        public override void OnFinish()
        {
            _actSesion.StartActivity(_actSplash.GetType());
            _actSesion.Finish();
        }

        public override void OnTick(long millisUntilFinished)
        {
        }
    }
}
