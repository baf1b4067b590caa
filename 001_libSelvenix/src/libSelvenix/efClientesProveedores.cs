/*
 * Holds the identity, tax, contact and address fields that customers and suppliers share, then a
 * status and the creation, modification, update and synchronization audit pairs. Every text field
 * starts as an empty string instead of null, so a new object can be saved or compared without null
 * checks.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace libSelvenix
{
    /// <summary>
    /// Common base of efClientes and efProveedores. It is not mapped itself: each subclass gets its
    /// own table with these columns.
    /// </summary>
    public class efClientesProveedores
    {
        /// <summary>
        /// Primary key. A new object starts with an empty Id, and nothing in this class generates
        /// one.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        public string Codigo { get; set; } = string.Empty;
        public string NombreEmpresa { get; set; } = string.Empty;
        public string Rfc { get; set; } = string.Empty;
        public string RazonSocial { get; set; } = string.Empty;
        public string RegimenFiscal { get; set; } = string.Empty;
        public string UsoCfdi { get; set; } = string.Empty;
        public string MetodoPago { get; set; } = string.Empty;
        public string Telefono { get; set; } = string.Empty;
        public string Celular { get; set; } = string.Empty;
        public string Correo { get; set; } = string.Empty;
        public string Calle { get; set; } = string.Empty;
        public string NumeroExterior { get; set; } = string.Empty;
        public string NumeroInterior { get; set; } = string.Empty;
        public string Referencia { get; set; } = string.Empty;
        public string Colonia { get; set; } = string.Empty;
        public string CodigoPostal { get; set; } = string.Empty;
        public string Localidad { get; set; } = string.Empty;
        public string Municipio { get; set; } = string.Empty;
        public string EntidadFederativa { get; set; } = string.Empty;
        public string Pais { get; set; } = string.Empty;
        public int PrecioPreferente { get; set; } = 0;
        public int Estatus { get; set; } = 1;
        public string TerminalCreacion { get; set; } = string.Empty;
        /// <summary>
        /// The three audit dates below each read DateTime.Now, in local time, one after another as
        /// the object is built, so they can differ by a few ticks. The synchronization date starts
        /// at DateTime.MinValue instead.
        /// </summary>
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
