// Stands in for the Android framework (android.content): contexts, intents with their extras, and the
// system services that the host hands out.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string BluetoothService = "bluetooth";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string PrintService = "print";

        private Resources recursos;

        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();

        public virtual Java.IO.File FilesDir
        {
            get
            {
                string ruta = System.IO.Path.Combine(Entorno.Almacenamiento, "files");
                System.IO.Directory.CreateDirectory(ruta);
                return new Java.IO.File(ruta);
            }
        }

        public virtual Resources Resources => recursos ??= new Resources();

        /// <summary>
        /// Always null here; Android returns the theme attached to the context.
        /// </summary>
        public virtual Resources.Theme Theme => null;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService:
                    return Views.LayoutInflater.From(this);
                case PrintService:
                    return new Print.PrintManager(this);
                case InputMethodService:
                    return new Views.InputMethods.InputMethodManager();
                case BluetoothService:
                    return new Bluetooth.BluetoothManager();
            }
            return null;
        }

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs)
        {
            return new TypedArray(set as ConjuntoAtributos, attrs);
        }

        public virtual void StartActivity(Intent intent)
        {
            Entorno.IniciarActividad(this, intent, -1);
        }

        public virtual void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        public virtual ComponentName StartService(Intent service)
        {
            return Entorno.IniciarServicio(this, service);
        }

        /// <summary>
        /// Always null here; Android returns the current sticky broadcast that matches the filter,
        /// if there is one.
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Entorno.RegistrarReceptor(this, receiver, filter);
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            Entorno.QuitarReceptor(receiver);
        }

        /// <summary>
        /// Delivers the intent, on the UI loop, to every receiver registered for its action.
        /// </summary>
        public virtual void SendBroadcast(Intent intent)
        {
            Entorno.Difundir(intent);
        }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        internal ComponentName(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> acciones = new List<string>();

        public IntentFilter(string action)
        {
            acciones.Add(action);
        }

        public void AddAction(string action)
        {
            acciones.Add(action);
        }

        internal bool Acepta(string accion)
        {
            return acciones.Contains(accion);
        }
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        /// <summary>
        /// The base context is ignored, so this wrapper delegates nothing to it. Android's wrapper
        /// forwards its calls to the base.
        /// </summary>
        public ContextWrapper(Context @base)
        {
        }
    }

    /// <summary>
    /// Empty here; Android's resolver queries and opens content URIs.
    /// </summary>
    public class ContentResolver : Java.Lang.Object
    {
    }

    public interface IDialogInterface : IJavaObject
    {
        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    /// <summary>
    /// An intent: the component or action to start and its extras.
    /// </summary>
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";

        private Bundle extras;

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        internal Type Component { get; }

        public string Action { get; set; }

        public Net.Uri Data { get; set; }

        public string Package { get; private set; }

        public Bundle Extras => extras == null ? null : new Bundle(extras);

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        private Bundle Valores => extras ??= new Bundle();

        public Intent PutExtra(string name, string value)
        {
            Valores.Poner(name, value);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            Valores.Poner(name, value);
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            Valores.Poner(name, value);
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras?.GetString(name);
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    public enum Permission
    {
        Granted = 0,
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
    }
}
