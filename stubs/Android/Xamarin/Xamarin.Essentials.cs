// Stands in for Xamarin.Essentials: permissions (always granted on this device), the camera and gallery
// (they hand back the image file named by ANDROID_IMAGEN), the app's version from its manifest, and
// sharing a file (recorded as `SHARE: path`).
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Xamarin.Essentials also defines Unknown, Disabled and Restricted; this stub has only Denied
    /// and Granted, with the same numbers.
    /// </summary>
    public enum PermissionStatus
    {
        Denied = 1,
        Granted = 3,
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
            public virtual Task<PermissionStatus> CheckStatusAsync()
            {
                return Task.FromResult(PermissionStatus.Granted);
            }

            public virtual Task<PermissionStatus> RequestAsync()
            {
                return Task.FromResult(PermissionStatus.Granted);
            }
        }

        public class Camera : BasePermission
        {
        }

        public class StorageRead : BasePermission
        {
        }

        public class StorageWrite : BasePermission
        {
        }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return new TPermission().CheckStatusAsync();
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return new TPermission().RequestAsync();
        }
    }

    public static class Platform
    {
        /// <summary>
        /// Does nothing, while Xamarin.Essentials initializes itself with the given activity here.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException()
        {
        }

        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }

    public class FileBase
    {
        public FileBase(string fullPath)
        {
            FullPath = fullPath;
            string extension = Path.GetExtension(fullPath).ToLowerInvariant();
            ContentType = extension == ".png" ? "image/png" : extension == ".jpg" || extension == ".jpeg" ? "image/jpeg" : "application/octet-stream";
        }

        public string FullPath { get; }

        public string ContentType { get; }
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public class ShareFile : FileBase
    {
        public ShareFile(string fullPath) : base(fullPath)
        {
        }
    }

    /// <summary>
    /// The camera and the gallery both hand back the image file named by ANDROID_IMAGEN.
    /// </summary>
    public static class MediaPicker
    {
        public static bool IsCaptureSupported => true;

        /// <summary>
        /// Always returns the ANDROID_IMAGEN file and never null, whereas Xamarin.Essentials gives
        /// null when the user cancels.
        /// </summary>
        public static Task<FileResult> CapturePhotoAsync()
        {
            return Task.FromResult(new FileResult(Entorno.Imagen));
        }

        public static Task<FileResult> PickPhotoAsync()
        {
            return Task.FromResult(new FileResult(Entorno.Imagen));
        }
    }

    public static class AppInfo
    {
        /// <summary>
        /// android:versionName of Resources/AndroidManifest.xml; "1.0" without one.
        /// </summary>
        public static string VersionString
        {
            get
            {
                string manifiesto = Path.Combine(AppContext.BaseDirectory, "Resources", "AndroidManifest.xml");
                if (!File.Exists(manifiesto))
                {
                    return "1.0";
                }
                XNamespace android = "http://schemas.android.com/apk/res/android";
                return (string)XDocument.Load(manifiesto).Root.Attribute(android + "versionName") ?? "1.0";
            }
        }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            Entorno.RegistrarEvento("SHARE: " + request.File.FullPath);
            return Task.CompletedTask;
        }
    }
}
