/*
 * Builds the connection settings list. Conexion returns one modConexiones holding this class's
 * Admin value, the Usuarios value, a Master value, the prefix "smp" and the caller's company id.
 */
using System.Collections.Generic;
using libSelvenix;


namespace Mandarina_POS.cls_Comun
{
    public class clsCadenas
    {

        public const string Master = "LizCYSWtufHUYP8rW1Kdfcc+mdd4IfHwENjeA7Wc1gxF0oQn5xWrzgAqJlcNZ0F/DwATQcI2zSCPDMwSFhjOe+uVuAf6evg7HzPvvFtYNRI=";
        public const string Admin = "LizCYSWtufHUYP8rW1Kdfcc+mdd4IfHwENjeA7Wc1gxF0oQn5xWrzgAqJlcNZ0F/DwATQcI2zSCPDMwSFhjOe+uVuAf6evg7HzPvvFtYNRI=";
        public const string Usuarios = "LizCYSWtufHUYP8rW1Kdfcc+mdd4IfHwENjeA7Wc1gxF0oQn5xWrzgAqJlcNZ0F/DwATQcI2zSCPDMwSFhjOe38GX2t1clFb583SvHFNa9g=";
 
        /// <summary>
        /// idEmpresa defaults to an empty string and is copied into IdEmpresa unchanged. sRuta2
        /// holds a non-null literal, so the branch always runs and the list has exactly one entry.
        /// </summary>
        public static List<modConexiones> Conexion(string idEmpresa = "")
        {
            List<modConexiones> ListaConexiones = new List<modConexiones>();

            // Inside this method these locals hide the class constants of the same names; Usuario
            // reads the Usuarios constant directly.
            string Master = "LizCYSWtufHUYP8rW1Kdfcc+mdd4IfHwENjeA7Wc1gxF0oQn5xWrzgAqJlcNZ0F/DwATQcI2zSCPDMwSFhjOe+uVuAf6evg7HzPvvFtYNRI=";
            string Admin = "LizCYSWtufHUYP8rW1Kdfcc+mdd4IfHwENjeA7Wc1gxF0oQn5xWrzgAqJlcNZ0F/DwATQcI2zSCPDMwSFhjOe+uVuAf6evg7HzPvvFtYNRI=";
            string Usuario = Usuarios;
            string sRuta2 = "LizCYSWtufHUYP8rW1Kdfcc+mdd4IfHwENjeA7Wc1gxEngYjJyH5Xx282+2Rz0FTtiSn+oF0m4zO8bXJmsbghDtO/H/pOc6SqPptd+SlsLM=";

            if (sRuta2 != null)
            {
                ListaConexiones.Add(new modConexiones
                {
                    Master = Master,
                    Admin = Admin,
                    Usuario = Usuario,
                    Prefijo = "smp",
                    IdEmpresa = idEmpresa,
                });
            }


            return ListaConexiones;
        }
    }
}
