/*
 * Entity for one branch row. Id is the key, the other strings hold the trade data, address and
 * licence, and the last nine members stamp who created, modified, updated and synchronized the row
 * and when.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace libSelvenix
{
    /// <summary>
    /// Branch (table sucursales, shared by all branches). The address is the origin of a Carta Porte,
    /// so Pais must be the name of a c_Pais value.
    /// </summary>
    public class efSucursales
    {
        /// <summary>
        /// The key is a string that starts empty, so a new instance has no identity until the
        /// caller assigns one.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        public string NombreComercial { get; set; } = string.Empty;
        public string NombreSucursal { get; set; } = string.Empty;
        public string RazonSocial { get; set; } = string.Empty;
        public string Rfc { get; set; } = string.Empty;
        public string Telefono { get; set; } = string.Empty;
        public string Celular { get; set; } = string.Empty;
        public string Correo { get; set; } = string.Empty;
        public string Calle { get; set; } = string.Empty;
        public string NumeroExterior { get; set; } = string.Empty;
        public string NumeroInterior { get; set; } = string.Empty;
        public string Referencia { get; set; } = string.Empty;
        public string CodigoPostal { get; set; } = string.Empty;
        public string Localidad { get; set; } = string.Empty;
        public string Municipio { get; set; } = string.Empty;
        public string EntidadFederativa { get; set; } = string.Empty;
        public string Pais { get; set; } = string.Empty;
        public string NumeroLicencia { get; set; } = string.Empty;
        public string VersionContratada { get; set; } = string.Empty;
        /// <summary>
        /// A new instance starts at status 1.
        /// </summary>
        public int Estatus { get; set; } = 1;
        public string TerminalCreacion { get; set; } = string.Empty;
        /// <summary>
        /// DateTime.Now is read in local time when the object is built, so an instance saved later
        /// keeps the time it was constructed.
        /// </summary>
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// Starts at DateTime.MinValue, which is earlier than any stamp taken from DateTime.Now, so
        /// on a new row it compares older than every other date.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
