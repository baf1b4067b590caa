namespace libSelvenix
{
	partial class clsADActualizaciones
	{
		private void crearReporteExcelsolicitudSalida()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "Excelsolicitudsalida",
				Nombre = "Excel con articulos en solicitudSalida",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,art.CodigoBarras CodigoArticulo," +
					"des.Descripcion Descripcion,CantidadCapturada,'' PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo " +
					"FROM Tabla.desglosesolicitudSalida des " +
					"LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id " +
					"WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO]"
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "EXSSA01",
				IdReporte = "ExcelsolicitudSalida",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "des.IdDocumento",
				Etiqueta = "01 IdDocumento",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "EXSSA02";
			// The same oTablaC instance is reused for each further field. Every column that
			// differs must be set again before the next insert, and the date columns keep the
			// values from the first creation.
			oTablaC.IdReporte = "ExcelsolicitudSalida";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Grupo";
			oTablaC.Etiqueta = "02 Grupo";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}

		/// <summary>
		/// Seeds the Excel export of return lines. It uses the same columns and filters as the
		/// outgoing-request export, reading from desglosedevolucion instead.
		/// </summary>
		private void crearReporteExceldevolucion()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "Exceldevolucion",
				Nombre = "Excel con articulos en devolucion",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,art.CodigoBarras CodigoArticulo," +
					"des.Descripcion Descripcion,CantidadCapturada,'' PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo " +
					"FROM Tabla.desglosedevolucion des " +
					"LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id " +
					"WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO]"
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "EXDEV01",
				IdReporte = "Exceldevolucion",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "des.IdDocumento",
				Etiqueta = "01 IdDocumento",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "EXDEV02";
			// The instance from the first field is reused, so only the values that differ are set
			// again here.
			oTablaC.IdReporte = "Exceldevolucion";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Grupo";
			oTablaC.Etiqueta = "02 Grupo";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}

		/// <summary>
		/// Seeds the Excel export of sales invoice lines. Its columns match the other line exports,
		/// and only the source table desglosefacturaVenta changes.
		/// </summary>
		private void crearReporteExcelfacturaVenta()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "Excelfacturaventa",
				Nombre = "Excel con articulos en facturaVenta",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,art.CodigoBarras CodigoArticulo," +
					"des.Descripcion Descripcion,CantidadCapturada,'' PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo " +
					"FROM Tabla.desglosefacturaVenta des " +
					"LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id " +
					"WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO] "
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "EXFAV01",
				IdReporte = "ExcelfacturaVenta",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "des.IdDocumento",
				Etiqueta = "01 IdDocumento",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "EXFAV02";
			// The instance from the first field is reused, and its date columns keep their earlier
			// values.
			oTablaC.IdReporte = "ExcelfacturaVenta";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Grupo";
			oTablaC.Etiqueta = "02 Grupo";
			oTablaC.SeccionReporte = "Condicion";
			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}

		/// <summary>
		/// Seeds the Excel export of purchase lines. Unlike the other line exports, it returns the
		/// captured price and names the quantity column Pedido, and it reads CodigoArticulo without
		/// the art alias.
		/// </summary>
		private void crearReporteExcelcompra()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "Excelcompra",
				Nombre = "Excel con articulos en compra",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,CodigoArticulo," +
					"des.Descripcion Descripcion,CantidadCapturada Pedido,PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo " +
					"FROM Tabla.desglosecompra des " +
					"LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id " +
					"WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO]"
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "EXC01",
				IdReporte = "Excelcompra",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "des.IdDocumento",
				Etiqueta = "01 IdDocumento",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "EXC02";
			// The instance from the first field is reused, so only the Id, code, name and label
			// change here.
			oTablaC.IdReporte = "Excelcompra";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Grupo";
			oTablaC.Etiqueta = "02 Grupo";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}

		/// <summary>
		/// Seeds the item list, which joins articulos to articulosinventario by Id, so items with
		/// no inventory row are left out. Stock is rounded to whole units and Precio1 to two
		/// decimals, so 12.6 shows as 13 and 9.456 shows as 9.46. Each field below carries its own
		/// Id, CodigoCampo, TipoCampo and NombreCampo. TipoCampo takes the values "Texto", "Numero"
		/// and "Fechas" in this file.
		/// </summary>
		private void crearReporteListadoArticulos()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "ListadoArticulos",
				Nombre = "Listado de Articulos",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR] a.Id Id,Codigo,Descripcion,ROUND(InventarioGeneral,0) Existencias,ROUND(Precio1,2) Precio1 " +
					"FROM Tabla.articulos a INNER JOIN Tabla.articulosinventario i ON a.Id = i.Id WHERE a.Estatus=1 " +
					"[AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "LIA01",
				IdReporte = "ListadoArticulos",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "Descripcion",
				Etiqueta = "Descripcion",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LIA02";
			// From here on, each field reuses the same instance, so every property that differs
			// from the previous field must be set again.
			oTablaC.IdReporte = "ListadoArticulos";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Codigo";
			oTablaC.Etiqueta = "CodigoDescripcion";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LIA03";
			oTablaC.IdReporte = "ListadoArticulos";
			oTablaC.CodigoCampo = "[Campo3]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Grupo";
			oTablaC.Etiqueta = "Grupo";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LIA04";
			oTablaC.IdReporte = "ListadoArticulos";
			oTablaC.CodigoCampo = "[Campo4]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Tipo";
			oTablaC.Etiqueta = "Tipo";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LIA05";
			oTablaC.IdReporte = "ListadoArticulos";
			oTablaC.CodigoCampo = "[Campo5]";
			oTablaC.TipoCampo = "Numero";
			oTablaC.NombreCampo = "InventarioGeneral";
			oTablaC.Etiqueta = "Existencias";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LIA06";
			// This field filters by date range on the item's own FechaModificacion. It needs the
			// alias a, because articulosinventario is also joined in this query.
			oTablaC.IdReporte = "ListadoArticulos";
			oTablaC.CodigoCampo = "[Campo6]";
			oTablaC.TipoCampo = "Fechas";
			oTablaC.NombreCampo = "a.FechaModificacion";
			oTablaC.Etiqueta = "Fecha Modificacion";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}

		/// <summary>
		/// Seeds the client list with two text filters. Only clients with Estatus=1 are listed.
		/// </summary>
		private void crearReporteListadoClientes()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "ListadoClientes",
				Nombre = "Listado de Clientes",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR]Id,Codigo,NombreEmpresa,TRIM(Telefono || ' ' || Celular) Tels,Correo " +
					"FROM Tabla.clientes WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "LCL01",
				IdReporte = "ListadoClientes",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "NombreEmpresa",
				Etiqueta = "NombreEmpresa",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LCL02";
			// The instance from the first field is reused for the code filter.
			oTablaC.IdReporte = "ListadoClientes";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Codigo";
			oTablaC.Etiqueta = "Codigo";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}

		/// <summary>
		/// Seeds the quotation comparison. For each item, rows from requisitions whose
		/// NombreValidacion contains "Cotizacion" are numbered per codigoArticulo by ascending
		/// price. The subquery r keeps the cheapest quote (RN = 1) and s keeps the second (RN = 2).
		/// Because r is joined with INNER JOIN, items that have no quote at all drop out. Because s
		/// is a LEFT JOIN, an item with a single quote still appears, and IFNULL fills its second
		/// supplier with '' and its price and difference with 0. The ordering casts the price to
		/// UNSIGNED, so only the integer part decides: 10.4 and 10.9 both order as 10. Diferencia
		/// is the quoted price minus UltimoCostoCaja, so a quote of 95 against a cost of 100 gives
		/// -5. User conditions go before GROUP BY ds.Descripcion, so they filter rows before
		/// grouping.
		/// </summary>
		private void crearReporteListadoComparaCotizaciones()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "ListadoComparaCotizaciones",
				Nombre = "Listado Comparador de Cotizaciones",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR]ds.IdArticulo,ds.CodigoArticulo CodigoArticulo, ds.Descripcion,Grupo,Tipo,a.UltimoCostoCaja," +
				"a.UnidadCompraDefault UnidadCapturada,ds.CantidadCapturada CantidadCapturada1, r.NombreEmpresa CodigosProveedor1," +
				"r.PrecioUnitario PrecioCapturado1,(r.PrecioUnitario - a.UltimoCostoCaja) Diferencia1,r.Comentarios Comentarios1," +
				"0 CantidadCapturada2,IFNULL(s.NombreEmpresa,'') CodigosProveedor2,IFNULL(s.PrecioUnitario,0.0) PrecioCapturado2," +
				"IFNULL((s.PrecioUnitario - a.UltimoCostoCaja),0) Diferencia2, IFNULL(s.Comentarios,'') Comentarios2 " +
				"FROM Tabla.DesgloseRequisicion ds " +
				"INNER JOIN Tabla.DocumentoRequisicion dr ON ds.IdDocumento = dr.Id " +
				"INNER JOIN Tabla.Articulos a ON a.Id = ds.IdArticulo " +
				"INNER JOIN Tabla.articulosinventario i ON a.Id = i.Id " +
				"INNER JOIN (SELECT p.NombreEmpresa, ds.PrecioUnitario, Comentarios, codigoArticulo, " +
				"ROW_NUMBER() OVER(PARTITION BY codigoArticulo ORDER BY CAST(PrecioUnitario AS UNSIGNED) ASC) RN " +
				"FROM Tabla.DesgloseRequisicion ds INNER JOIN Tabla.DocumentoRequisicion dr ON dr.Id = ds.IdDocumento " +
				"INNER JOIN Tabla.Proveedores p ON p.Id = dr.IdEmpresa " +
				"WHERE dr.Estatus = 1 AND ds.Estatus = 1 AND dr.NombreValidacion LIKE '%Cotizacion%') r ON r.codigoArticulo = ds.CodigoArticulo AND r.RN = 1 " +
				"LEFT JOIN (SELECT p.NombreEmpresa, ds.PrecioUnitario, Comentarios, codigoArticulo, " +
				"ROW_NUMBER() OVER(PARTITION BY codigoArticulo ORDER BY CAST(PrecioUnitario AS UNSIGNED) ASC) RN " +
				"FROM Tabla.DesgloseRequisicion ds INNER JOIN Tabla.DocumentoRequisicion dr ON dr.Id = ds.IdDocumento " +
				"INNER JOIN Tabla.Proveedores p ON p.Id = dr.IdEmpresa " +
				"WHERE dr.Estatus = 1 AND ds.Estatus = 1 AND dr.NombreValidacion LIKE '%Cotizacion%') s ON s.codigoArticulo = ds.CodigoArticulo AND s.RN = 2 " +
				"WHERE dr.Estatus = 1 AND ds.Estatus = 1 AND dr.NombreValidacion LIKE '%Cotizacion%'[AND][CONDICIONESUSUARIO]  GROUP BY ds.Descripcion [PAGINACION]"
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "LCC01",
				IdReporte = "ListadoComparaCotizaciones",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "ds.Descripcion",
				Etiqueta = "Descripcion",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LCC02";
			// The a prefix names the Articulos alias from the outer query, not a column of the r
			// or s subqueries.
			oTablaC.IdReporte = "ListadoComparaCotizaciones";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "a.Grupo";
			oTablaC.Etiqueta = "Grupo";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}

		/// <summary>
		/// Seeds the purchases list as a UNION of requisition and purchase documents. The literal
		/// Documento column tells which table a row came from, and it keeps rows from the two
		/// tables distinct, since UNION removes duplicate rows. The user conditions filter both
		/// SELECTs; the order and paging tokens sit after the second one.
		/// </summary>
		private void crearReporteListadoCompras()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "ListadoCompras",
				Nombre = "Listado de Compras",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR] 'DocumentoRequisicion' Documento, Id,NombreValidacion,FechaDocumento,FechaModificacion,NombreEmpresa,ROUND(Total,2) Total " +
					"FROM Tabla.DocumentoRequisicion WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO] " +
					"UNION " +
					"SELECT [CAMPOAGRUPAR] 'DocumentoCompra' Documento,Id,NombreValidacion,FechaDocumento,FechaModificacion,NombreEmpresa,ROUND(Total,2) Total " +
					"FROM Tabla.DocumentoCompra WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "LCO01",
				IdReporte = "ListadoCompras",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "NombreEmpresa",
				Etiqueta = "NombreEmpresa",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LCO02";
			oTablaC.IdReporte = "ListadoCompras";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Id";
			oTablaC.Etiqueta = "Id";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}

		/// <summary>
		/// Seeds the settings list, with text filters on Id and on Valor. Only rows with Estatus=1
		/// are listed.
		/// </summary>
		private void crearReporteListadoConfiguraciones()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "ListadoConfiguraciones",
				Nombre = "Listado de Configuraciones",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR]Id,Dato,Valor,Tipo,Referencia,Descripcion FROM Tabla.configuraciones WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "LCN01",
				IdReporte = "ListadoConfiguraciones",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "Id",
				Etiqueta = "Id",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LCN02";
			// The instance from the first field is reused for the Valor filter.
			oTablaC.IdReporte = "ListadoConfiguraciones";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Valor";
			oTablaC.Etiqueta = "Valor";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}
		/// <summary>
		/// Seeds the warehouse shortage list and its two filter fields. An item is listed only when
		/// InventarioGeneral is at or below InventarioMinimo and the rounded quantity still to
		/// order is above zero. When UnidadCompraDefault does not contain "pieza", stock and
		/// quantities are turned into boxes by dividing by PiezasPorCaja. For example, with
		/// InventarioOptimo 120, InventarioGeneral 30 and PiezasPorCaja 12, the order is 120/12 -
		/// 30/12 = 10 - 2.5 = 7.5, which ROUND(...,0) gives as 8. Counted in pieces, the same item
		/// gives 120 - 30 = 90. The shortage expression is repeated in the SELECT and in the WHERE,
		/// so a change to one must be copied to the other, or rows will show a quantity the filter
		/// did not use.
		/// </summary>
		private void crearReporteListadoFaltantes()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "ListadoFaltantesBodega",
				Nombre = "Listado de Faltantes en Bodega",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR] '' Id,a.Id IdArticulo,Codigo CodigoArticulo,Descripcion, " +
				"ROUND(IIF(UnidadCompraDefault LIKE '%pieza%',InventarioGeneral,(InventarioGeneral)/PiezasPorCaja),0) InventarioGeneral, " +
				"ROUND(IIF(UnidadCompraDefault LIKE '%pieza%',InventarioOptimo,(InventarioOptimo)/PiezasPorCaja),0) InventarioOptimo, " +
				"ROUND(IIF(UnidadCompraDefault LIKE '%pieza%',(InventarioOptimo-InventarioGeneral),((InventarioOptimo/PiezasPorCaja)-(InventarioGeneral/PiezasPorCaja))),0) CantidadCapturada, " +
				"ROUND(IIF(UnidadCompraDefault LIKE '%pieza%',InventarioMaximo,(InventarioMaximo)/PiezasPorCaja),0) InventarioMaximo, " +
				"UnidadCompraDefault UnidadCapturada,PiezasPorCaja,0 CompraPromedioMensual, " +
				"IIF(UnidadCompraDefault LIKE '%pieza%',UltimoCosto,UltimoCostoCaja) PrecioCapturado " +
				"FROM Tabla.articulos a INNER JOIN Tabla.articulosinventario i ON a.Id = i.Id " +
				"WHERE a.Estatus=1 AND InventarioGeneral <= InventarioMinimo AND (ROUND(IIF(UnidadCompraDefault LIKE '%pieza%',(InventarioOptimo-InventarioGeneral),((InventarioOptimo/PiezasPorCaja)-(InventarioGeneral/PiezasPorCaja))),0)) > 0.0 " +
				"[AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "LIF01",
				IdReporte = "ListadoFaltantesBodega",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "Descripcion",
				Etiqueta = "Descripcion",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LIF02";
			// The instance from the first field is reused for the Grupo filter.
			oTablaC.IdReporte = "ListadoFaltantesBodega";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Grupo";
			oTablaC.Etiqueta = "Grupo";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}

		/// <summary>
		/// Seeds the branch shortage list. It uses the same minimum-stock rule and the same
		/// piece-or-box conversion as the warehouse list, but returns only existencias, department
		/// and quantity to order. For example, 60 pieces in boxes of 12 shows as 5. The shortage
		/// expression again appears in both the SELECT and the WHERE, and both copies must stay
		/// identical.
		/// </summary>
		private void crearReporteListadoFaltantesSucursal()
		{
			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportes> oAD = new clsAD<efReportes>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportes oTabla = new efReportes()
			{
				Id = "ListadoFaltantesSucursal",
				Nombre = "Listado de Faltantes en Sucursal",
				Categoria = "Listados",
				FormatoImpresion = "",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				InstruccionSql = "SELECT [CAMPOAGRUPAR] '' Id,a.Id IdArticulo,Codigo CodigoArticulo,Descripcion, " +
				"ROUND(IIF(UnidadCompraDefault LIKE '%pieza%',InventarioGeneral,(InventarioGeneral)/PiezasPorCaja),0) Existencias, " +
				"Clasificacion Departamento, " +
				"ROUND(IIF(UnidadCompraDefault LIKE '%pieza%',(InventarioOptimo-InventarioGeneral),((InventarioOptimo/PiezasPorCaja)-(InventarioGeneral/PiezasPorCaja))),0) CantidadCapturada " +
				"FROM Tabla.articulos a INNER JOIN Tabla.articulosinventario i ON a.Id = i.Id " +
				"WHERE a.Estatus=1 AND InventarioGeneral <= InventarioMinimo AND (ROUND(IIF(UnidadCompraDefault LIKE '%pieza%',(InventarioOptimo-InventarioGeneral),((InventarioOptimo/PiezasPorCaja)-(InventarioGeneral/PiezasPorCaja))),0)) > 0.0 " +
				"[AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
			};

			// Creamos el registro en caso de que no exista
			_ = oAD.agregarSiNoExiste(oTabla);

			// Creamos la Variable referente a la TablaSql del ORM
			clsAD<efReportesCampos> oADC = new clsAD<efReportesCampos>(this.cadenaConexion, this.sesion, false);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			efReportesCampos oTablaC = new efReportesCampos()
			{
				Id = "LIFS01",
				IdReporte = "ListadoFaltantesSucursal",
				CodigoCampo = "[Campo1]",
				TipoCampo = "Texto",
				NombreCampo = "Descripcion",
				Etiqueta = "Descripcion",
				FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
				SeccionReporte = "Condicion"
			};

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);

			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LIFS02";
			// Each further field reuses the same instance and sets again every property that
			// changes.
			oTablaC.IdReporte = "ListadoFaltantesSucursal";
			oTablaC.CodigoCampo = "[Campo2]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Grupo";
			oTablaC.Etiqueta = "Grupo";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LIFS03";
			oTablaC.IdReporte = "ListadoFaltantesSucursal";
			oTablaC.CodigoCampo = "[Campo3]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Clasificacion";
			oTablaC.Etiqueta = "Clasificacion";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
			// Creamos e Iniciamos un objeto del tipo Tabla para todos le registros con el cual estaremos trabajando
			oTablaC.Id = "LIFS04";
			oTablaC.IdReporte = "ListadoFaltantesSucursal";
			oTablaC.CodigoCampo = "[Campo44]";
			oTablaC.TipoCampo = "Texto";
			oTablaC.NombreCampo = "Ubicacion";
			oTablaC.Etiqueta = "Ubicacion";
			oTablaC.SeccionReporte = "Condicion";

			// Creamos el registro en caso de que no exista
			_ = oADC.agregarSiNoExiste(oTablaC);
		}
	}
}
