using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace libSelvenix
{
    /// <summary>
    /// Product catalog record; money, percentage and point columns are stored as decimal(18, 4), so
    /// values keep four decimal places.
    /// </summary>
    public class efArticulos
    {
        /// <summary>
        /// Clave única del registro.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        /// <summary>
        /// Código o Clave del producto
        /// </summary>        
        public string Codigo { get; set; } = string.Empty;
        /// <summary>
        /// Código o Clave agrupadora del producto
        /// </summary>        
        public string CodigoGrupo { get; set; } = string.Empty;        
        /// <summary>
        /// Descripción del producto.
        /// </summary>        
        public string Descripcion { get; set; } = string.Empty;
        /// <summary>
        /// Descripción extensa del producto.
        /// </summary>        
        public string DescripcionExtensa { get; set; } = string.Empty;
        /// <summary>
        /// Código de barras del producto.
        /// </summary>        
        public string CodigoBarras { get; set; } = string.Empty;
        /// <summary>
        /// Bandera que indica si el producto se puede vender a granel. 
        /// Es útil para manejar productos que se extraen por medio de una jarra en tratándose de abarrotes.
        /// </summary>
        public bool VentaPorFraccion { get; set; } = false;
        /// <summary>
        /// Bandera que indica si el producto se peuede vender trabajendo con una pesada aparte.
        /// Es útil para manejar productos que se extraen por medio de una jarra en tratándose de abarrotes.
        /// </summary>
        public bool VentaPorPesada { get; set; } = false;
        /// <summary>
        /// Further sale-mode flags; all default to false, so a new product is sold by unit unless
        /// one is switched on.
        /// </summary>
        public bool VentaPorReceta { get; set; } = false;
        public bool VentaPorCaja { get; set; } = false;
        /// <summary>
        /// Último costo que se le asigna al registro tras actualizarse el mismo en la última compra. Existen registros que se almacenan informativamente y no tienen un costo.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal UltimoCosto { get; set; } = 0.0000m;
        /// <summary>
        /// El costo promedio de la operación.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal CostoPromedio { get; set; } = 0.0000m;
        /// <summary>
        /// Box-level costs sit beside the unit costs above and are kept as separate values; nothing
        /// here derives one from the other.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal UltimoCostoCaja { get; set; } = 0.0000m;
        /// <summary>
        /// El costo promedio de la operación.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal CostoPromedioCaja { get; set; } = 0.0000m;
        /// <summary>
        /// Six unit price levels, 0 to 5, with matching box prices below.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Precio0 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Precio1 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Precio2 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Precio3 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Precio4 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Precio5 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PrecioCaja0 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PrecioCaja1 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PrecioCaja2 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PrecioCaja3 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PrecioCaja4 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PrecioCaja5 { get; set; } = 0.0000m;
        /// <summary>
        /// Percentages exist only for levels 1 to 5, with no Porcentaje0 to match Precio0.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Porcentaje1 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Porcentaje2 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Porcentaje3 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Porcentaje4 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Porcentaje5 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PorcentajeCaja1 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PorcentajeCaja2 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PorcentajeCaja3 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PorcentajeCaja4 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PorcentajeCaja5 { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Ieps { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal IvaRetenido { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal IepsRetenido { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Isr { get; set; } = 0.0000m;

        /// <summary>
        /// Promotion references are plain strings with no key or relation declared here.
        /// </summary>
        public string Promocion1 { get; set; } = string.Empty;
        public string Promocion2 { get; set; } = string.Empty;
        public string Promocion3 { get; set; } = string.Empty;        
        public bool Inventariable { get; set; } = false;
        public bool ObligarCaducidad { get; set; } = false;
        /// <summary>
        /// Los puntos a descontar al cliente para poder adquirir el producto.
        /// </summary>        
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PuntosRequiere { get; set; } = 0.0000m;
        /// <summary>
        /// Los puntos a acreditar al cliente al momento de comprar el producto.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PuntosOtorga { get; set; } = 0.0000m;

        /// <summary>
        /// Defaults to 1 so that a product without box data counts one piece per box.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PiezasPorCaja { get; set; } = 1.000m;
        public string CodigoBarrasCaja { get; set; } = string.Empty;
        public string Grupo { get; set; } = string.Empty;
        public string Tipo { get; set; } = string.Empty;
        public string Clasificacion { get; set; } = string.Empty;
        public string Ubicacion { get; set; } = string.Empty;
        public string Adicional1 { get; set; } = string.Empty;
        public string Adicional2 { get; set; } = string.Empty;
        public string Adicional3 { get; set; } = string.Empty;
        public string Adicional4 { get; set; } = string.Empty;
        public string Adicional5 { get; set; } = string.Empty;

        /// <summary>
        /// Código del tipo de objetoi impuesto 02-Si objeto de impuesto/01-No objeto de impuesto
        /// </summary>
        public string ObjetoImpuesto { get; set; } = "02-Si objeto de impuesto";
        /// <summary>
        /// Unit defaults keep both a code and a label in one string, in the form "code-label".
        /// </summary>
        public string UnidadMedida { get; set; } = "H87-Pieza";
        public string UnidadMedidaCaja { get; set; } = "H87-Pieza";
        public string UnidadVentaDefault { get; set; } = "Pieza";
        public string UnidadCompraDefault { get; set; } = "Pieza";
        /// <summary>
        /// Product/service key defaults to the "not in catalog" entry, stored in the same
        /// code-label form.
        /// </summary>
        public string ClaveProductosServicios { get; set; } = "01010101-No existe en el catálogo";
        /// <summary>
        /// El porcentaje de IVA del producto. Variable para la optimización del código al hacer el cálculo del mismo.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Iva { get; set; } = 16m;
        /// <summary>
        /// Código de la moneda del producto
        /// </summary>
        public string CodigoMoneda { get; set; } = "MXN";
        /// <summary>
        /// Tax factor type defaults to "Tasa", matching the percentage rate held in Iva.
        /// </summary>
        public string TipoFactorSat { get; set; } = "Tasa";
        public string AreaImpresion { get; set; } = string.Empty;
        public string CodigosProveedor { get; set; } = string.Empty;
        public string EsquemaCodigoSeries { get; set; } = string.Empty;
        public string ClaveProductosServiciosCartaPorte { get; set; } = "01010101-No existe en el catálogo";
        public string UnidadMedidaPiezaUsa { get; set; } = "H87-Pieza";
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Contenido { get; set; } = 1.00m;
        /// <summary>
        /// El peso en kilógramos del producto.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PesoEnKg { get; set; } = 0.0000m;
        public string MaterialPeligroso { get; set; } = string.Empty;
        public string Embalaje { get; set; } = string.Empty;
        /// <summary>
        /// New records start with Estatus 1.
        /// </summary>
        public int Estatus { get; set; } = 1;
        public string? TerminalCreacion { get; set; } = string.Empty;
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string? UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string? UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// MinValue marks a record that has never been synchronized.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string? UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
