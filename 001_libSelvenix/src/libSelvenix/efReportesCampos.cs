using System;
using System.ComponentModel.DataAnnotations;

namespace libSelvenix
{
    /// <summary>
    /// Field or filter of a report (IdReporte). CodigoCampo is the placeholder in the report SQL and
    /// NombreCampo the column it stands for; Prefijo and Sufijo wrap the value.
    /// </summary>
    public class efReportesCampos
    {
        [Key]
        public string Id { get; set; } = string.Empty;
        public string IdReporte { get; set; } = string.Empty;
        public string CodigoCampo { get; set; } = string.Empty;
        public string TipoCampo { get; set; } = string.Empty;
        public string NombreCampo { get; set; } = string.Empty;
        public string Etiqueta { get; set; } = string.Empty;
        public string Prefijo { get; set; } = string.Empty;
        public string Sufijo { get; set; } = string.Empty;
        public string SeccionReporte { get; set; } = string.Empty;
        public int Estatus { get; set; } = 1;
        public string TerminalCreacion { get; set; } = string.Empty;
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
