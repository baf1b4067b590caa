/*
 * Holds process-wide state as static members that screens read and write instead of passing
 * objects between them. App holds session connections, API routes, company, device MAC and user
 * data. staticEfTerminales holds registration values and staticEfUsuarios holds user values. The
 * values live in memory for as long as the process does. Properties without an initializer start
 * as null, false or DateTime.MinValue until some code sets them.
 */
using System;
using System.Collections.Generic;
using Android.Bluetooth;
using Android.Print;
using libSelvenix;

namespace Mandarina_POS
{
	public class App
	{
		/// <summary>
		/// This is a public field rather than a property, and it starts as an empty list, so it is
		/// not null unless something reassigns it.
		/// </summary>
		public static List<PrinterInfo> impresorasDisponibles = new List<PrinterInfo>();
		public static BluetoothDevice impresoraSesion { get; set; }
		public static bool sincronizacionActiva { get; set; }
		public static string SessionNumeroVersion { get; set; }
		public static string SessionDetallesVersion { get; set; }
		public static string SessionBotonDialogo { get; set; }
		public static List<modConexiones> SessionConexiones { get; set; }
		public static string SessionContrasena { get; set; }
		public static string SessionContrasenaActual { get; set; }
		public static string SessionDireccionMac { get; set; }
		public static string SessionIdEmpresa { get; set; }
		/// <summary>
		/// SessionModeloSesion and SessionRutasApi are the only App properties created non-null.
		/// DialogUtils passes SessionModeloSesion and SessionConexiones to
		/// clsCuentasUsuarioEmpresas. actRegistrarTerminal passes SessionRutasApi to clsClienteApi
		/// and SessionIdEmpresa to registrarTerminal.
		/// </summary>
		public static modSesion SessionModeloSesion { get; set; } = new modSesion();
		public static string SessionNombreEmpresa { get; set; }
		public static string SessionNombreEquipo { get; set; }
		public static string SessionResultadoDialogo { get; set; }
		public static List<string> SessionRutasApi { get; set; } = new List<string>();
		public static string SessionUsuario { get; set; }
		public static string SessionUsuarioActual { get; set; }
		public static string SessionUsuarioRegistrado { get; set; }
		public static string SessionDirectorioDatos { get; set; }
		public static string SessionNumeroLicencia { get; set; }
		public static efPermisos SessionPermisosUsuarioActual { get; set; }
		public static List<efDocumento> SessionDocumentosActuales { get; set; }
		public static bool SessionSeUsoLector { get; set; }
		/// <summary>
		/// Until it is set, this holds DateTime.MinValue, so comparing the current time against it
		/// yields a very large interval.
		/// </summary>
		public static DateTime SessionTiempoUltimoPresionado { get; set; }
		// Usado para asignar en que equipo esta registrado
		public static string SessionIdCaja { get; set; }
	}

	/// <summary>
	/// Holds registration values separately from App; each one starts as an empty string rather
	/// than null.
	/// </summary>
	public class staticEfTerminales
	{
		// Id asignado al registrar
		public static string IdTerminal { get; set; } = string.Empty;
		// MacAdress asignada al registrar
		public static string MacTerminal { get; set; } = string.Empty;
		// Nombre seleccionado al registrar
		public static string NombreTerminal { get; set; } = string.Empty;
	}
	/// <summary>
	/// Holds user credentials and identifiers; every member starts as an empty string except
	/// idSucursal.
	/// </summary>
	public class staticEfUsuarios
	{
		public static string contrasena { get; set; } = string.Empty;
		public static string idEmpresa { get; set; } = string.Empty;
		// Id de la sucursal a la que pertenece el equipo, siempre es 000001
		public static string idSucursal { get; set; } = "000001";
		// IdTerminal donde se registró en la primera ejecucion
		public static string idTerminal { get; set; } = string.Empty;
		public static string usuario { get; set; } = string.Empty;
	}
}
