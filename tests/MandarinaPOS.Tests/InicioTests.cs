/*
 * Checks the first screens of a new device. The splash gives way to the sign-in screen after a
 * wait. The password field masks typed text until the show-password box is checked. Signing in
 * with an empty user name is refused with a toast.
 */
using Xunit;

namespace MandarinaPOS.Tests
{
    public class InicioTests
    {
        [Fact]
        public void ElSplashLlevaAlInicioDeSesionConSusCampos()
        {
            using var dispositivo = new Dispositivo();
            Assert.Contains("== actSplash", dispositivo.Pantalla);

            string pantalla = dispositivo.Comando("wait 6000");

            Assert.Contains("== actIniciarSesion", pantalla);
            Assert.Contains("editTextUsuario EditText", pantalla);
            Assert.Contains("textViewNumVersion TextView \"Version: 1.0\"", pantalla);
            Assert.Contains("editTextContrasena EditText \"\"", pantalla);
            dispositivo.Comando("type editTextContrasena abc");
            // The three typed characters show as three asterisks while the box is unchecked.
            Assert.Contains("editTextContrasena EditText \"***\"", dispositivo.Pantalla);
            Assert.Contains("editTextContrasena EditText \"abc\"", dispositivo.Comando("check checkBoxMostrarContrasena"));
            dispositivo.Comando("click btnEntrar");
            Assert.Contains("TOAST: Debes indicar el campo 'nombreUsuario'", dispositivo.Esperar("TOAST:"));
        }
    }
}
