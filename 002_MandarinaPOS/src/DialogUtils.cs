/*
 * Asks for a user name and password in a dialog and answers, through a Task<bool>, whether that
 * user is authenticated and holds a named permission. verificarUsuario builds and shows the
 * dialog. Its accept button calls verificarCredenciales, which queries clsCuentasUsuarioEmpresas
 * twice: first to authenticate, then to check the permission for the returned user's Usuario.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Util;
using Java.Util.Functions;
using libSelvenix;
using Mandarina_POS;
using Mandarina_POS.dirLibrerias;
using static Android.App.ActionBar;

public static class DialogUtils
{
	/// <summary>
	/// This is set on each verificarUsuario call so the error handler in verificarCredenciales has
	/// a context; a later call replaces it.
	/// </summary>
	static Context contexto;
	public static Task<bool> verificarUsuario(Context context, string nombrePermiso)
	{
		contexto = context;
		var tarea = new TaskCompletionSource<bool>();
		AlertDialog.Builder dialogBuilder = new AlertDialog.Builder(context);
		AlertDialog alertDialog = dialogBuilder.Create();
		alertDialog.SetTitle("Autorización Requerida");
		var inflater = LayoutInflater.From(context);
		View vistaUsuarioAutenticado = inflater.Inflate(Resource.Layout.dialogUsuarioAutenticacion, null);
		Button btnAceptarAutenticacion = vistaUsuarioAutenticado.FindViewById<Button>(Resource.Id.buttonAceptar);
		btnAceptarAutenticacion.Click += (sender, e) =>
		{
			EditText txtComentarios = vistaUsuarioAutenticado.FindViewById<EditText>(Resource.Id.txtUsuario);
			EditText txtRazon = vistaUsuarioAutenticado.FindViewById<EditText>(Resource.Id.txtContrasena);
			// The task is completed only from this handler, so an awaiting caller resumes when the
			// accept button is pressed.
			tarea.SetResult(verificarCredenciales(txtComentarios.Text, txtRazon.Text, nombrePermiso));
			alertDialog.Dismiss();
		};
		alertDialog.SetView(vistaUsuarioAutenticado);
		alertDialog.Show();
		return tarea.Task;
	}

	static bool verificarCredenciales(string usaurio, string contrasena, string nombrePermiso)
	{
		try
		{
			var usuario = new clsCuentasUsuarioEmpresas<efUsuarios>(App.SessionConexiones, App.SessionModeloSesion, true).usuarioAutenticado(usaurio, contrasena);
			var permiso = new clsCuentasUsuarioEmpresas<efPermisos>(App.SessionConexiones, App.SessionModeloSesion, false).verificarPermiso(nombrePermiso, usuario.Usuario);

			// Only the string "0" denies; any other value from verificarPermiso grants the
			// permission.
			if (permiso == "0") return false;

			return true;
		}
		catch (Exception ex)
		{
			// Any exception from either query is reported with the stored context and counts as a
			// denial.
			clsHelpersAndroid.ManejoError(ex, contexto);
			return false;
		}

	}
}
