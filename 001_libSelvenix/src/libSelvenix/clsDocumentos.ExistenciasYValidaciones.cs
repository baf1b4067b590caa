/*
 * Keeps article stock in articulosinventario in step with the lines of document tables (desglose…)
 * and checks documents before their validation state changes. The stock methods pick a sign from
 * the document name. Requisicion, compra and entrada add to stock, and other names subtract. They
 * then run SQL that first moves InventarioGeneral and afterwards rewrites each line's
 * InventarioInicial/InventarioFinal from the new stock, so the two statements must run in that
 * order. Other methods import pasted text or e-mailed quotes into documents, split pending
 * purchase lines into one document per company and mail them, replace PLC tag placeholders, push
 * validation changes to an API and render tickets. SQL text is built by string interpolation on
 * Tabla.-prefixed names and runs through clsAD contexts or the class's own
 * agregar/editar/escribir/consultar helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;

namespace libSelvenix
{
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T> where T : class
    {

        #region FUNCIONES

        /// <summary>
        /// Returns the SQL text without running it. It is the same line-rewrite UPDATE that
        /// actualizarExistencias runs as its second step, built with the same sign choice and time
        /// window.
        /// </summary>
        public string pruebaExistenciasDesglose(string nombreDocumento)
        {
            validarNombreTabla(nombreDocumento);
            clsAD<efArticulos> context = new clsAD<efArticulos>(this.conexionAleatoria.Usuario, this.sesion, true);

            string signo = "-";
            string signColumnas = "+";

            // Inbound document names (requisicion, compra, entrada) add to stock, so signo becomes
            // "+". signColumnas, the sign used to rebuild the stock a line started from, flips to
            // "-". Any other name, for example venta, subtracts.
            if (nombreDocumento.Contains("requisicion") || nombreDocumento.Contains("compra") || nombreDocumento.Contains("entrada"))
            {
                signo = "+";
                signColumnas = "-";
            }

            string hora, horaAtrazada, instruccion;

            // hora is the local clock shifted by sesion.ZonaHoraria hours and formatted as
            // yyyy-MM-dd HH:mm:ss. horaAtrazada is the same moment minus 300 seconds, so only
            // lines synchronized in the last five minutes are touched.
            DateTime now = DateTime.Now; now = now.AddHours(sesion.ZonaHoraria); hora = now.ToString("yyyy-MM-dd HH:mm:ss");
            now = DateTime.Now; now = now.AddHours(sesion.ZonaHoraria); now = now.AddSeconds(-300); horaAtrazada = now.ToString("yyyy-MM-dd HH:mm:ss");

            // Only articles whose FechaActualizacion equals hora exactly take part in the join.
            // Because hora is computed fresh here, only articles stamped by an inventory update in
            // the same second match.
            instruccion =
    $@"UPDATE Tabla.desglose{nombreDocumento} SET InventarioInicial = articulo.InventarioGeneral {signColumnas} (Cantidad-({signo}(InventarioFinal-InventarioInicial))), InventarioFinal = articulo.InventarioGeneral {signColumnas} (Cantidad-({signo}(InventarioFinal-InventarioInicial))) {signo} Cantidad ,FechaActualizacion = '{hora}', UsuarioActualizacion = '{textoSql(sesion.Usuario)}' FROM( SELECT Id, InventarioGeneral FROM Tabla.articulosinventario WHERE FechaActualizacion = '{hora}' ) articulo WHERE Tabla.desglose{nombreDocumento}.IdArticulo = articulo.Id AND FechaSincronizacion > '{horaAtrazada}'";

            return instruccion;
        }

        /// <summary>
        /// Returns the rows of the query built by instruccionConsultaUltimosIds, read with
        /// lecturaDinamica. There is one row per matching table that holds a row created by the
        /// terminal.
        /// </summary>
        private IEnumerable<object> consultarUltimosRegistrosGuardados(string tipoTabla, string idTerminal)
        {
            clsAD<efDocumento> context = new clsAD<efDocumento>(conexionAleatoria.Usuario, this.sesion, false);
            string instruccion = instruccionConsultaUltimosIds(tipoTabla, idTerminal);
            IEnumerable<object> tablaRespuesta = context.lecturaDinamica(instruccion);
            return tablaRespuesta;
        }

        private string instruccionConsultaUltimosIds(string tipoTabla, string idTerminal)
        {
            string instruccion = string.Empty;

            // Without "archivos" in tipoTabla, the query covers every document and desglose enum
            // table whose name contains tipoTabla. Otherwise tipoTabla itself is the only table
            // queried.
            if (!tipoTabla.Contains("archivos"))
            {
                // Consulta la lista de tablas existentes
                List<string> tablasDocumento = clsHelpers.listaEnum<enumTablaDocumento>();
                List<string> tablasDesglose = clsHelpers.listaEnum<enumTablaDesglose>();
                tablasDocumento.AddRange(tablasDesglose);

                // Genera la instruccion para obtener el Id del ultimo registro creado desde una terminal
                foreach (string nombreTabla in tablasDocumento)
                {
                    // Example: with tipoTabla "documento", documentocompra is kept and any
                    // documentocfdi name is skipped. Each kept table adds one subquery, joined to
                    // the previous ones by UNION.
                    if (!nombreTabla.Contains(tipoTabla)) continue;
                    if (nombreTabla.Contains("documentocfdi")) continue;
                    if (instruccion != "") instruccion += " UNION";

                    // The subquery alias is the table name minus tipoTabla, so documentocompra
                    // with tipoTabla "documento" gets the alias compra. TOP 1 with ORDER BY Id
                    // DESC picks the highest Id created by idTerminal.
                    string tipo = nombreTabla.Replace(tipoTabla, "");
                    instruccion += $" SELECT * FROM (SELECT TOP 1 * FROM Tabla.{nombreTabla} WHERE TerminalCreacion LIKE '{textoSql(idTerminal)}' ORDER BY Id DESC) {tipo}";
                }
            }
            else
            {
                validarNombreTabla(tipoTabla);
                instruccion = $" SELECT * FROM (SELECT TOP 1 * FROM Tabla.{tipoTabla} WHERE TerminalCreacion LIKE '{textoSql(idTerminal)}' ORDER BY Id DESC) {tipoTabla}";
            }

            // If no enum table name contains tipoTabla, the returned instruction is an empty
            // string.
            return instruccion;
        }

        /// <summary>
        /// The second statement finds its articles through the FechaActualizacion value that the
        /// first statement wrote. Both must therefore share the same hora string and run in this
        /// order.
        /// </summary>
        private void actualizarExistencias(string nombreDocumento)
        { //obtiene el listado de articulos y calculo sus existencias actualiza la tabla de articulos y desgloses asociados
            validarNombreTabla(nombreDocumento);
            clsAD<efArticulos> context = new clsAD<efArticulos>(this.conexionAleatoria.Usuario, this.sesion, true);

            string signo = "-";
            string signColumnas = "+";

            if (nombreDocumento.Contains("requisicion") || nombreDocumento.Contains("compra") || nombreDocumento.Contains("entrada"))
            {
                signo = "+";
                signColumnas = "-";
            }

            string hora, horaAtrazada, instruccion;

            DateTime now = DateTime.Now; now = now.AddHours(sesion.ZonaHoraria); hora = now.ToString("yyyy-MM-dd HH:mm:ss");
            now = DateTime.Now; now = now.AddHours(sesion.ZonaHoraria); now = now.AddSeconds(-300); horaAtrazada = now.ToString("yyyy-MM-dd HH:mm:ss");

            // For each article, the pending amount is SUM(Cantidad + (InventarioFinal -
            // InventarioInicial)) over lines synced in the last five minutes. Lines whose signed
            // stored delta already equals Cantidad are skipped. Example for venta: a line applied
            // earlier as 100→90 (delta -10) and now edited to Cantidad 15 gives 15 + (-10) = 5, so
            // InventarioGeneral drops by 5 more. An unedited line with delta -10 and Cantidad 10
            // is excluded.
            instruccion =
    $@"UPDATE Tabla.articulosinventario SET InventarioGeneral = InventarioGeneral {signo} documento.Cantidades ,FechaActualizacion = '{hora}', UsuarioActualizacion = '{textoSql(sesion.Usuario)}' FROM( SELECT  d.IdArticulo, r.Cantidad Cantidades FROM Tabla.desglose{nombreDocumento} d  INNER JOIN  " +
    $@"(SELECT IdArticulo, SUM(Cantidad-(-(InventarioFinal-InventarioInicial))) Cantidad FROM Tabla.desglose{nombreDocumento} WHERE FechaSincronizacion > '{horaAtrazada}' AND {signo}(InventarioFinal-InventarioInicial) NOT LIKE Cantidad GROUP BY IdArticulo) r ON r.IdArticulo = d.IdArticulo " +
    $@"WHERE FechaSincronizacion > '{horaAtrazada}'   GROUP BY d.IdArticulo, r.Cantidad ) documento WHERE Tabla.articulosinventario.Id = documento.IdArticulo";

            context.escritura(instruccion);

            // Rebuilds each line from the new stock. Example for venta, with InventarioGeneral now
            // 90, Cantidad 10 and a new line where Final equals Initial: InventarioInicial = 90 +
            // (10 - 0) = 100, and InventarioFinal = 100 - 10 = 90.
            instruccion = $@"UPDATE Tabla.desglose{nombreDocumento} SET InventarioInicial = articulo.InventarioGeneral {signColumnas} (Cantidad-({signo}(InventarioFinal-InventarioInicial))), InventarioFinal = articulo.InventarioGeneral {signColumnas} (Cantidad-({signo}(InventarioFinal-InventarioInicial))) {signo} Cantidad ,FechaActualizacion = '{hora}', UsuarioActualizacion = '{textoSql(sesion.Usuario)}' FROM( SELECT Id, InventarioGeneral FROM Tabla.articulosinventario WHERE FechaActualizacion = '{hora}' ) articulo WHERE Tabla.desglose{nombreDocumento}.IdArticulo = articulo.Id AND FechaSincronizacion > '{horaAtrazada}'";

            context.escritura(instruccion);
        }

        /// <summary>
        /// Applies each listed line one at a time. Every line is treated as belonging to the table
        /// named by the first element, and an empty list fails at desgloses[0].
        /// </summary>
        public void actualizarExistenciasIndividual(List<efDesglose> desgloses)
        {   //obtiene el listado de articulos y calculo sus existencias actualiza la tabla de articulos y desgloses asociados
            clsAD<efArticulos> context = new clsAD<efArticulos>(this.conexionAleatoria.Usuario, this.sesion, true);

            string tabla = desgloses[0].NombreTabla;
            validarNombreTabla(tabla);
            string signo = "-";
            string signColumnas = "+";

            if (tabla.Contains("requisicion") || tabla.Contains("compra") || tabla.Contains("entrada"))
            {
                signo = "+";
                signColumnas = "-";
            }

            foreach (efDesglose dato in desgloses)
            {
                // The line Id is the only row selector in every statement of this iteration.
                string id = textoSql(dato.Id);

                // Returns Cantidad only when the pending amount, Cantidad + (InventarioFinal -
                // InventarioInicial), fits within the article's InventarioGeneral. An empty result
                // means the stock is short or the line was not found.
                string query = $"SELECT Cantidad FROM Tabla.desglose{tabla} d  INNER JOIN Tabla.articulosinventario a ON a.Id = d.IdArticulo  WHERE d.Id = '{id}' AND d.Cantidad-(-(d.InventarioFinal-d.InventarioInicial)) <= a.InventarioGeneral";
                string hora, horaAtrazada, cantidadSuficiente;

                DateTime now = DateTime.Now; now = now.AddHours(sesion.ZonaHoraria); hora = now.ToString("yyyy-MM-dd HH:mm:ss");
                now = DateTime.Now; now = now.AddHours(sesion.ZonaHoraria); horaAtrazada = now.ToString("yyyy-MM-dd HH:mm:ss");


                cantidadSuficiente = context.lectura(query, "Cantidad");

                if (cantidadSuficiente == "")
                {
                    // The stock is read before the inventory update. Its text is checked for a
                    // minus sign below to tell whether the article was already negative.
                    query = $"SELECT a.InventarioGeneral FROM Tabla.desglose{tabla} d  INNER JOIN Tabla.articulosinventario a ON a.Id = d.IdArticulo  WHERE d.Id = '{id}' ";
                    string existenciasArticulo = context.lectura(query, "InventarioGeneral");

                    query = $@"UPDATE Tabla.articulosinventario SET InventarioGeneral = InventarioGeneral {signo} documento.Cantidad ,FechaActualizacion = '{hora}', UsuarioActualizacion = '{textoSql(sesion.Usuario)}' FROM (" +
                        $@" SELECT  IdArticulo, (Cantidad-(-(InventarioFinal-InventarioInicial))) Cantidad FROM Tabla.desglose{tabla} WHERE Id = '{id}' AND {signo}(InventarioFinal-InventarioInicial) NOT LIKE Cantidad) " +
                        $@" documento WHERE Tabla.articulosinventario.Id = documento.IdArticulo";
                    context.escritura(query);

                    // If the prior stock was negative, Actualizados is set to 0. Otherwise it
                    // stores -Cantidad - InventarioGeneral, using the stock already reduced by the
                    // update. Example for venta: pending 8 with stock 5 leaves stock -3, so
                    // Actualizados = -8 - (-3) = -5.
                    if (existenciasArticulo.Contains("-"))
                    {
                        query =
        $@"UPDATE Tabla.desglose{tabla}  SET Actualizados = 0  ,InventarioInicial = art.InventarioGeneral {signColumnas} (Cantidad-({signo}(InventarioFinal-InventarioInicial))), InventarioFinal = art.InventarioGeneral {signColumnas} (Cantidad-({signo}(InventarioFinal-InventarioInicial))) {signo} Cantidad ,FechaActualizacion = '{hora}', UsuarioActualizacion = '{textoSql(sesion.Usuario)}' FROM  (SELECT InventarioGeneral,Id FROM Tabla.articulosinventario)  art WHERE art.Id = Tabla.desglose{tabla}.IdArticulo AND Tabla.desglose{tabla}.Id = '{id}'";
                    }
                    else
                    {
                        query =
        $@"UPDATE Tabla.desglose{tabla}  SET Actualizados = (-Cantidad -art.InventarioGeneral)    ,InventarioInicial = art.InventarioGeneral {signColumnas} (Cantidad-({signo}(InventarioFinal-InventarioInicial))), InventarioFinal = art.InventarioGeneral {signColumnas} (Cantidad-({signo}(InventarioFinal-InventarioInicial))) {signo} Cantidad ,FechaActualizacion = '{hora}', UsuarioActualizacion = '{textoSql(sesion.Usuario)}' FROM  (SELECT InventarioGeneral,Id FROM Tabla.articulosinventario)  art WHERE art.Id = Tabla.desglose{tabla}.IdArticulo AND Tabla.desglose{tabla}.Id = '{id}'";
                    }

                    context.escritura(query);

                    // The break leaves the foreach, so once a line with short stock has been
                    // handled, the remaining lines in desgloses are not processed in this call.
                    break;
                }

                // On the normal path the pending amount is first applied to the stock, and then
                // this line's InventarioInicial/InventarioFinal are rewritten from the updated
                // stock.
                query =
        $@"UPDATE Tabla.articulosinventario SET InventarioGeneral = InventarioGeneral {signo} documento.Cantidad ,FechaActualizacion = '{hora}', UsuarioActualizacion = '{textoSql(sesion.Usuario)}' FROM (" +
        $@" SELECT  IdArticulo, (Cantidad-(-(InventarioFinal-InventarioInicial))) Cantidad FROM Tabla.desglose{tabla} WHERE Id = '{id}' AND {signo}(InventarioFinal-InventarioInicial) NOT LIKE Cantidad) " +
        $@" documento WHERE Tabla.articulosinventario.Id = documento.IdArticulo";

                context.escritura(query);

                query =
$@"UPDATE Tabla.desglose{tabla} SET InventarioInicial = articulo.InventarioGeneral {signColumnas} (Cantidad-({signo}(InventarioFinal-InventarioInicial))), InventarioFinal = articulo.InventarioGeneral {signColumnas} (Cantidad-({signo}(InventarioFinal-InventarioInicial))) {signo} Cantidad ,FechaActualizacion = '{hora}', UsuarioActualizacion = '{textoSql(sesion.Usuario)}' FROM( SELECT Id, InventarioGeneral FROM Tabla.articulosinventario ) articulo WHERE Tabla.desglose{tabla}.IdArticulo = articulo.Id AND Tabla.desglose{tabla}.Id = '{id}'";

                context.escritura(query);
            }
        }


        /// <summary>
        /// Looks up, for each mail, the company whose Correo contains the sender address. It
        /// searches proveedores for tipoDocumento "compra" and clientes for anything else. The
        /// configured default company, Id{Empresa}Predeterminado with fallback "000000", is
        /// excluded from the match.
        /// </summary>
        private void asignarEmpresaAlCorreo(string tipoDocumento, List<modCorreoLeido> correos, IProgress<string> progreso = null)
        {
            string empresa = "Cliente";
            string tablaEmpresa = "clientes";

            if (tipoDocumento == "compra")
            {
                empresa = "Proveedor";
                tablaEmpresa = "proveedores";
            }

            string idDefault = consultarConfiguracion($"Id{empresa}Predeterminado", "000000", false);

            foreach (modCorreoLeido item in correos)
            {
                string condiciones = $"Id NOT LIKE '{textoSql(idDefault)}' AND Correo LIKE '%{textoSql(item.CorreoEmisor)}%'";

                item.IdEmpresa = consultar("Id", tablaEmpresa, condiciones, "");

                // An empty IdEmpresa marks the mail as unmatched, and guardarDocumentoDesdeCorreo
                // skips such mails.
                if (item.IdEmpresa == "") item.Observaciones = "No se encontro ningun proveedor con correo: " + item.CorreoEmisor;
            }

            // Progress is reported once, after all mails are processed, not once per mail.
            if (progreso != null)
            {
                progreso.Report($"Proveedor asignado");
            }
        }

        /// <summary>
        /// For each matched mail that has copied text, creates a document from the shared documento
        /// object, imports the text as its lines and marks the mail as read.
        /// </summary>
        private void guardarDocumentoDesdeCorreo(efDocumentoRequisicion documento, List<modCorreoLeido> correos, string directorio = @"C:\Selvenix\Selvenix\",
            string nombreDocumento = "requisicion", string idConfiguracion = "IdValidacionCotizacion", string valorConfiguracion = "C02-Cotizacion",
            IProgress<string> progreso = null)
        {
            clsCatalogos<efProveedores> catalogo = new clsCatalogos<efProveedores>(conexionesEncriptadas, sesion);

            foreach (modCorreoLeido item in correos)
            {
                if (item.IdEmpresa == "") continue;
                if (item.textoCopiado == "") continue;

                // catalogo is typed to efProveedores, so IdEmpresa is always resolved against
                // suppliers.
                efProveedores proveedor = catalogo.consultar(item.IdEmpresa);

                // The same documento object is reused on every iteration. Clearing Id before
                // agregar keeps the previous iteration's Id from being sent.
                documento.Id = string.Empty;
                documento.IdEmpresa = proveedor.Id;
                documento.NombreEmpresa = proveedor.NombreEmpresa;
                documento.Telefono = proveedor.Telefono;
                documento.Celular = proveedor.Celular;
                documento.Correo = proveedor.Correo;
                documento.Calle = proveedor.Calle;
                documento.Observaciones = "Descargada de correo electronico " + item.IdMensajeGmail;
                documento.IdCotizacionRequisicion = item.NombreArchivo;
                documento.Estatus = 1;

                // The validation name is read from the idConfiguracion setting, with
                // valorConfiguracion as the fallback.
                string validacion = catalogo.consultarConfiguracion(idConfiguracion, valorConfiguracion, false);
                documento.NombreValidacion = validacion;

                clsDocumentos<efDocumentoRequisicion> docc = new clsDocumentos<efDocumentoRequisicion>(conexionesEncriptadas, sesion);
                string idDocumento = agregar(documento);
                // The stored document is read back through docc, so later steps see the saved
                // values.
                documento = docc.consultar(idDocumento);

                string nTablaDesglose = "desglose" + nombreDocumento;
                // The last Id of the desglose table is read before conversion and handed to the
                // converter as ultimoId.
                string ultimoRegistro = catalogo.consultarUltimoId(nTablaDesglose);

                modConvertirTexto modTexto = new modConvertirTexto()
                {
                    modoImportacion = enumModoImportacion.Agregar.ToString(),
                    nombreTabla = nTablaDesglose,
                    textoCopiado = item.textoCopiado,
                    idDocumento = idDocumento,
                    nombreUsuario = this.sesion.Usuario,
                    idTerminal = this.sesion.IdTerminal,
                    ultimoId = ultimoRegistro,
                    zonaHoraria = this.sesion.ZonaHoraria
                };

                modTextoInstruccionesSql instrucciones = clsHelpers.convertirTextoAinstruccionesSql(modTexto, item);

                // Lines are written by docc.editar with an empty date window, tax mode and price.
                // The message is marked read only after editar returns, so an exception before
                // that point leaves it unread.
                docc.editar(instrucciones, modTexto.nombreTabla, modTexto.idDocumento, "", "", "", "", true);
                clsGmailExcel gmail = new clsGmailExcel(sesion.Usuario, directorio);
                gmail.marcarMensajesLeidos(item);

                if (progreso != null)
                {
                    progreso.Report($"Documento " + modTexto.nombreTabla + " " + modTexto.idDocumento + " guardado");
                }
            }

        }

        /// <summary>
        /// Converts pasted text to SQL and applies it to nombreTabla. For catalog imports it then
        /// fills the companion tables, and for desglose tables it flags lines whose article is not
        /// active.
        /// </summary>
        private void importarDesglose(string textoCopiado, string nombreTabla, string idDocumento, string modoImportacion, string modoImpuestos, bool actualizarTodosCampos, string precio = "")
        {
            validarNombreTabla(nombreTabla);
            string ultimoRegistro = consultarUltimoId(nombreTabla);
            string fechaMax, fechaMin;
            modConvertirTexto modTexto;
            modTextoInstruccionesSql instrucciones;
            int estatus;

            // fechaMax is five seconds before the conversion and fechaMin five seconds after it,
            // both taken from the unshifted local clock without ZonaHoraria. The two values go to
            // editar as a time window.
            DateTime now = DateTime.Now; now = now.AddSeconds(-5); fechaMax = now.ToString("yyyy-MM-dd HH:mm:ss");

            modTexto = new modConvertirTexto()
            {
                modoImportacion = modoImportacion,
                nombreTabla = nombreTabla,
                textoCopiado = textoCopiado,
                idDocumento = idDocumento,
                nombreUsuario = this.sesion.Usuario,
                idTerminal = this.sesion.IdTerminal,
                ultimoId = ultimoRegistro,
                actualizarTodosCampos = actualizarTodosCampos,
                zonaHoraria = this.sesion.ZonaHoraria
            };

            instrucciones = clsHelpers.convertirTextoAinstruccionesSql(modTexto, null);

            now = DateTime.Now; now = now.AddSeconds(5); fechaMin = now.ToString("yyyy-MM-dd HH:mm:ss");

            bool borrarRegistros = true;

            // Text that contains a tab followed by Total makes editar run with borrarRegistros
            // false. Any other text passes true.
            if (textoCopiado.Contains("\tTotal")) borrarRegistros = false;

            editar(instrucciones, modTexto.nombreTabla, modTexto.idDocumento, fechaMax, fechaMin, modoImpuestos, precio, borrarRegistros);


            // ultimoId is assigned again the value read before the first import, so the companion
            // conversion starts from it.
            modTexto.ultimoId = ultimoRegistro;

            // Imports into articulos, clientes and proveedores repeat the same text against
            // articulosinventario, clientesfinanzas and proveedoresfinanzas respectively, always
            // with borrarRegistros true.
            if (nombreTabla == enumTablaCatalogo.articulos.ToString())
            {
                modTexto.nombreTabla = enumTablaCatalogo.articulosinventario.ToString();
                modTextoInstruccionesSql instrucciones1 = clsHelpers.convertirTextoAinstruccionesSql(modTexto, null);
                editar(instrucciones1, modTexto.nombreTabla, modTexto.idDocumento, fechaMax, fechaMin, modoImpuestos, precio, true);
            }
            else if (nombreTabla == enumTablaCatalogo.clientes.ToString())
            {
                modTexto.nombreTabla = enumTablaCatalogo.clientesfinanzas.ToString();
                modTextoInstruccionesSql instrucciones1 = clsHelpers.convertirTextoAinstruccionesSql(modTexto, null);
                editar(instrucciones1, modTexto.nombreTabla, modTexto.idDocumento, fechaMax, fechaMin, modoImpuestos, precio, true);
            }
            else if (nombreTabla == enumTablaCatalogo.proveedores.ToString())
            {
                modTexto.nombreTabla = enumTablaCatalogo.proveedoresfinanzas.ToString();
                modTextoInstruccionesSql instrucciones1 = clsHelpers.convertirTextoAinstruccionesSql(modTexto, null);
                editar(instrucciones1, modTexto.nombreTabla, modTexto.idDocumento, fechaMax, fechaMin, modoImpuestos, precio, true);
            }

            // Only desglose tables get the article check below. Every other table returns here.
            if (!nombreTabla.Contains("desglose")) return;

            string instruccion;

            // Lines of this document whose IdArticulo has no article with Estatus 1 get Estatus 0
            // and the comment NO ESTA REGISTRADO EN ARTICULOS. Lines with an active article are
            // left unchanged because of the final IFNULL(...) = 0 filter.
            instruccion =
                $"UPDATE Tabla.{nombreTabla} SET Estatus = IIF(IFNULL(desglose.NuevoEstatus,0) = 0, 0, Estatus) " +
                $",Comentarios = IIF(IFNULL(desglose.NuevoEstatus,0) = 0, 'NO ESTA REGISTRADO EN ARTICULOS', Comentarios) " +
                $"FROM ( SELECT des.Id IdDesglose, art.Estatus NuevoEstatus FROM Tabla.{nombreTabla} des LEFT JOIN Tabla.articulos art ON des.IdArticulo = art.Id AND art.Estatus = 1 WHERE IdDocumento = '{textoSql(idDocumento)}' ) " +
                $"desglose WHERE Tabla.{nombreTabla}.Id = desglose.IdDesglose AND IFNULL(desglose.NuevoEstatus,0) = 0";

            estatus = escribir(instruccion);
        }

        /// <summary>
        /// Turns the pending lines (IdDocumento '000000') of desglose{nombreDocumento} into one new
        /// document per company, matched on CodigosProveedor = NombreEmpresa. It fills and prices
        /// each document, mails it and returns a status list.
        /// </summary>
        private List<string> procesarDesglosesPedidoProveedor(string nombreListado = "Excelcompra", string nombreDocumento = "compra", string tablaEmpresa = "proveedores", string directorio = @"C:\Selvenix\Selvenix\")
        {
            validarNombreTabla(nombreDocumento);
            validarNombreTabla(tablaEmpresa);

            clsAD<efDocumentoCompra> context = new clsAD<efDocumentoCompra>(this.conexionAleatoria.Usuario, this.sesion, true);

            //Consultar distintos proveedores
            string instruccion = $"SELECT DISTINCT e.Id " +
                $" FROM Tabla.desglose{nombreDocumento} ds " +
                $"INNER JOIN Tabla.{tablaEmpresa} e " +
                $"ON ds.CodigosProveedor = e.NombreEmpresa " +
                $"WHERE IdDocumento LIKE '000000'";


            DataTable tablaProveedores = context.lectura(instruccion, true);

            // If no pending line matches any company, the method throws before creating anything.
            if (tablaProveedores.Rows.Count == 0) throw new Exception($"No hay {tablaEmpresa} registrados para estos documentos");

            List<string> idsRequisiciones = new List<string>();

            // The default validation is V03-Pedido for venta and C03-Pedido otherwise. The
            // IdValidacionPedido{nombreDocumento} setting overrides it.
            string validacionPredeterminada = "C03-Pedido";
            if (nombreDocumento == "venta") validacionPredeterminada = "V03-Pedido";

            string idValidacionNuevaOrigen = consultarConfiguracion("IdValidacionPedido" + nombreDocumento, validacionPredeterminada, false);
            efDocumentoCompra requisicion;

            foreach (DataRow row in tablaProveedores.Rows)
            {
                // Each distinct company Id yields one document with Estatus 1. idsRequisiciones
                // keeps the new Ids in the order of the query rows.
                requisicion = new efDocumentoCompra() { IdEmpresa = row[0].ToString(), NombreValidacion = idValidacionNuevaOrigen, Estatus = 1 };
                idsRequisiciones.Add(this.agregar(requisicion));
            }

            //Actualizar la informacion del proveedor en cada nuevo documento y agregar las cantidades a los documentos creados
            foreach (string idNuevo in idsRequisiciones)
            {
                // Copies the name, phones, mail and street from the company into the new document.
                // The NombreEmpresa written here is what the next statement matches against
                // CodigosProveedor.
                instruccion =
                    $"UPDATE Tabla.documento{nombreDocumento} SET IdEmpresa = empresa.Id, NombreEmpresa = empresa.NombreEmpresa, Telefono = empresa.Telefono, Celular = empresa.Celular, Correo = empresa.Correo, Calle = empresa.Calle " +
                    $"FROM ( SELECT e.Id, e.NombreEmpresa, e.Telefono, e.Celular, e.Correo, e.Calle FROM Tabla.documento{nombreDocumento} d " +
                    $" INNER JOIN Tabla.{tablaEmpresa} e " +
                    $" ON d.IdEmpresa = e.Id " +
                    $" WHERE d.Id = '{idNuevo}' AND d.Estatus NOT LIKE 0 ) empresa WHERE Tabla.documento{nombreDocumento}.Id = '{idNuevo}'";
                context.escritura(instruccion);

                // Moves every still-pending line whose CodigosProveedor equals this document's
                // NombreEmpresa to the new document. The IdDocumento = '000000' condition stops
                // lines that were already moved from being reassigned.
                instruccion =
                    $"UPDATE Tabla.desglose{nombreDocumento} SET IdDocumento = documento.Id " +
                    $"FROM ( SELECT d.Id, ds.Id IdDocumento FROM Tabla.documento{nombreDocumento} d INNER JOIN Tabla.desglose{nombreDocumento} ds ON d.NombreEmpresa = ds.CodigosProveedor AND d.Id = '{idNuevo}' ) " +
                    $"documento WHERE Tabla.desglose{nombreDocumento}.Id = documento.IdDocumento AND Tabla.desglose{nombreDocumento}.IdDocumento = '000000'";
                context.escritura(instruccion);

                // Resolves IdArticulo by matching CodigoArticulo to articulos.Codigo. The helper
                // then recalculates the totals, lines first and the document after them.
                instruccion =
                    $"UPDATE Tabla.desglose{nombreDocumento} SET IdArticulo = articulo.Id " +
                    $"FROM ( SELECT Id, Codigo FROM Tabla.articulos ) articulo WHERE Tabla.desglose{nombreDocumento}.CodigoArticulo = articulo.Codigo AND Tabla.desglose{nombreDocumento}.IdDocumento = '{idNuevo}'";
                context.escritura(instruccion);

                this.helper.calcularImportesDesglose(nombreDocumento, idNuevo, enumTipoDesglose.NoDesglosar);
                this.helper.calcularImportes(nombreDocumento, idNuevo);
            }

            //Enviar por correo
            List<string> correosEnviados = new List<string>();
            List<string> correosNoEnviados = new List<string>();

            foreach (string idCotizacion in idsRequisiciones)
            {
                modCorreoElectronico correo = new modCorreoElectronico();

                #region construir_parametros

                // The subject and body templates come from the settings Asunto and Cuerpo followed
                // by nombreListado, with "{0}:{1} {2}" as the default. With compra and Id 000123,
                // the default yields "compra:000123 ".
                string asunto = this.consultarConfiguracion($"Asunto" + nombreListado, $"{{0}}:{{1}} {{2}}", true);
                correo.Asunto = string.Format(asunto, nombreDocumento, idCotizacion, "");
                string cuerpo = this.consultarConfiguracion($"Cuerpo" + nombreListado, $"{{0}}:{{1}} {{2}}", true);
                correo.Cuerpo = string.Format(cuerpo, nombreDocumento, idCotizacion, "");
                correo.Para = consultar("Correo", $"documento{nombreDocumento}", $"Id = '{idCotizacion}'", "");
                bool correoValido = false;
                // The Correo field is split on ';' and only entries passing clsHelpers.esEmail are
                // kept, joined again with ';'. With no valid entry nothing is sent and the
                // document is listed as NO ENVIADO.
                string[] correos = correo.Para.Split(';');
                correo.Para = "";
                List<string> correosValidos = new List<string>();
                foreach (string item in correos)
                {
                    if (clsHelpers.esEmail(item)) correosValidos.Add(item);
                }
                if (correosValidos.Count > 0)
                {
                    if (correosValidos.Count > 1) correo.Para = String.Join(";", correosValidos); else correo.Para = correosValidos[0];
                    correoValido = true;
                }
                #endregion
                bool CorreoEnviado = false;
                if (correoValido) CorreoEnviado = this.enviarExcelPorCorreo(correo, nombreListado, idCotizacion, directorio, null);
                if (CorreoEnviado) correosEnviados.Add($"Documento {nombreDocumento}: {idCotizacion} - ENVIADO {correo.Para}");
                else correosNoEnviados.Add($"Documento {nombreDocumento}: {idCotizacion} - NO ENVIADO {correo.Para}");
            }

            // The result lists the sent documents first, then a dashed separator, then the unsent
            // ones.
            correosEnviados.Add("------------------");
            correosNoEnviados.ForEach(item => correosEnviados.Add(item));

            return correosEnviados;
        }

        /// <summary>
        /// Replaces each [Nombre,Tipo] placeholder in the text with the tag value read from the
        /// PLC, looping until the helper finds no bracketed content.
        /// </summary>
        private string lecturaPLC(string textoCopiado, modConexionPlc PLC)
        {

            bool iniciarLectura = true;
            while (iniciarLectura)
            {
                // Example: "Temp [T1,REAL] C" reads tag T1 as REAL and, if the read returns 21.5,
                // becomes "Temp 21.5 C". Replace swaps every occurrence of the same placeholder at
                // once.
                string buscarEtiqueta = clsHelpers.SubstringContenidoEntre(textoCopiado, "[", "]");

                if (buscarEtiqueta == "")
                {
                    break;
                }

                // A placeholder without a comma makes Split(",")[1] throw an
                // IndexOutOfRangeException.
                modEtiquetaPlc etiqueta = new modEtiquetaPlc()
                {
                    Nombre = buscarEtiqueta.Split(",")[0],
                    Tipo = buscarEtiqueta.Split(",")[1],
                };
                etiqueta = clsPlcLogix.leerEtiqueta(PLC, etiqueta);

                textoCopiado = textoCopiado.Replace("[" + buscarEtiqueta + "]", etiqueta.Valor);
            }

            return textoCopiado;

        }

        /// <summary>
        /// Only the entrada and salida origins are handled, and any other documentoOrigen returns
        /// without sending. Each deserialized document gets the new validation and an update stamp,
        /// and the whole list is sent to the documento{origen} endpoint.
        /// </summary>
        private void modificarValidacionDocumento(string idValidacionNuevaOrigen, string documentoOrigen, string datosDocumentos, string token, List<string> urlsAPI)
        {
            if (documentoOrigen == "entrada")
            {
                List<efDocumentoEntrada> documentos = JsonConvert.DeserializeObject<List<efDocumentoEntrada>>(datosDocumentos);

                foreach (efDocumentoEntrada item in documentos)
                {
                    item.NombreValidacion = idValidacionNuevaOrigen;
                    item.FechaActualizacion = clsHelpers.DateNow();
                    item.UsuarioActualizacion = sesion.Usuario;
                }

                clsClienteApi<efDocumentoEntrada> clienteAPI = new clsClienteApi<efDocumentoEntrada>(urlsAPI);
                clienteAPI.enviarDatos(token, documentos, "documento" + documentoOrigen, false);
            }
            else if (documentoOrigen == "salida")
            {
                List<efDocumentoSalida> documentos = JsonConvert.DeserializeObject<List<efDocumentoSalida>>(datosDocumentos);

                foreach (efDocumentoSalida item in documentos)
                {
                    item.NombreValidacion = idValidacionNuevaOrigen;
                    item.FechaActualizacion = clsHelpers.DateNow();
                    item.UsuarioActualizacion = sesion.Usuario;
                }

                clsClienteApi<efDocumentoSalida> clienteAPI = new clsClienteApi<efDocumentoSalida>(urlsAPI);
                clienteAPI.enviarDatos(token, documentos, "documento" + documentoOrigen, false);
            }
        }

        /// <summary>
        /// Blocks leaving a mandatory validation while any active line has a Cantidad different
        /// from its Validados. facturaventa and inventario documents, and moves to the same
        /// validation, are exempt.
        /// </summary>
        private void validacionDesglosesObligatoria(string idDocumento, string nombreDocumento, string idValidacionDestino)
        {
            if (nombreDocumento == enumDocumento.facturaventa.ToString()) return;

            validarNombreTabla(nombreDocumento);

            clsAD<efValidaciones> context = new clsAD<efValidaciones>(this.conexionAleatoria.Usuario, this.sesion, true);

            string instruccion = $"SELECT NombreValidacion FROM Tabla.documento{nombreDocumento} WHERE Id='{textoSql(idDocumento)}'";
            string idValidacionOrigen = context.lectura(instruccion, "NombreValidacion");
            // Moving to the validation the document already has needs no check.
            if (idValidacionOrigen == idValidacionDestino) return;

            efValidaciones validacion = context.consultar(idValidacionOrigen);

            if (!validacion.ValidacionObligatoria) return;
            if (nombreDocumento == enumDocumento.inventario.ToString()) return;

            instruccion = $"SELECT Descripcion FROM Tabla.desglose{nombreDocumento} WHERE IdDocumento='{textoSql(idDocumento)}' AND Estatus NOT LIKE 0 AND Cantidad NOT LIKE Validados";
            string articulosNoValidados = context.lectura(instruccion, "Descripcion");

            if (articulosNoValidados != "") throw new Exception("Uno o mas articulos no fueron validados: " + articulosNoValidados);
        }

        /// <summary>
        /// Throws when an outbound document's active lines (Estatus -1) need more than the stock.
        /// The check is skipped when PermitirExistenciasNegativas is true (its default), when the
        /// validation does not affect inventory, or for inbound documents.
        /// </summary>
        private void validacionExistenciasDisponibles(string nombreDocumento, string idDocumento, string idValidacion)
        {
            validarNombreTabla(nombreDocumento);
            bool permitirNegativos = consultarConfiguracion("PermitirExistenciasNegativas", true, false);

            if (permitirNegativos) return;

            clsAD<efValidaciones> contextValidaciones = new clsAD<efValidaciones>(this.conexionAleatoria.Usuario, this.sesion, true);

            efValidaciones validacion = contextValidaciones.consultar(idValidacion);
            if (!validacion.AfectaInventario) return;

            string signo = "-";

            if (nombreDocumento.Contains("requisicion") || nombreDocumento.Contains("compra") || nombreDocumento.Contains("entrada")) signo = "+";
            if (signo == "+") return;

            // The amount needed per Descripcion is SUM(Cantidad) + SUM(Actualizados). For example,
            // Cantidad 10 and Actualizados -4 against Existencias 5 gives 6 > 5, so the item is
            // reported.
            string instruccion = $"SELECT des.Descripcion Descripcion, CAST(InventarioGeneral AS DECIMAL) Existencias, CAST((SUM(Cantidad)-({signo}SUM(Actualizados))) AS DECIMAL) Cantidad " +
                $"FROM Tabla.desglose{nombreDocumento} des " +
                $"INNER JOIN Tabla.articulosinventario art ON des.IdArticulo = art.Id AND des.Estatus = -1 " +
                $"WHERE IdDocumento='{textoSql(idDocumento)}' AND des.Estatus = -1 " +
                $"GROUP BY des.Descripcion HAVING Cantidad > Existencias";

            string articulosSinExistencia = contextValidaciones.lectura(instruccion, "Descripcion");

            if (articulosSinExistencia != "") throw new Exception("Uno o mas articulos no tienen existencias suficientes: " + articulosSinExistencia);
        }

        /// <summary>
        /// Single-line form of validacionExistenciasDisponibles. Inventario tables return first,
        /// and here devolucion tables also count as inbound.
        /// </summary>
        private void validacionExistenciasDesglose(efDesglose dato)
        {
            if (dato.NombreTabla.Contains("inventario")) return;

            validarNombreTabla(dato.NombreTabla);

            bool permitirNegativos = consultarConfiguracion("PermitirExistenciasNegativas", true, false);

            if (permitirNegativos) return;

            clsAD<efValidaciones> contextValidaciones = new clsAD<efValidaciones>(this.conexionAleatoria.Usuario, this.sesion, true);

            string instruccion = $"SELECT NombreValidacion FROM Tabla.Documento{dato.NombreTabla} WHERE Id = '{textoSql(dato.IdDocumento)}'";
            string idValidacionOrigen = contextValidaciones.lectura(instruccion, "NombreValidacion");

            efValidaciones validacion = contextValidaciones.consultar(idValidacionOrigen);
            if (!validacion.AfectaInventario) return;

            string signo = "-";

            if (dato.NombreTabla.Contains("requisicion") || dato.NombreTabla.Contains("compra") || dato.NombreTabla.Contains("entrada") || dato.NombreTabla.Contains("devolucion")) signo = "+";
            if (signo == "+") return;

            clsAD<efArticulosInventario> contextArticulos = new clsAD<efArticulosInventario>(this.conexionAleatoria.Usuario, this.sesion, true);

            efArticulosInventario articulo = contextArticulos.consultar(dato.IdArticulo);

            // Cantidad - -Actualizados equals Cantidad + Actualizados. For example, 8 + (-5) = 3
            // passes with a stock of 3, but a result of 4 would throw.
            if (dato.Cantidad - -dato.Actualizados > articulo.InventarioGeneral) throw new Exception("Uno o mas articulos no tienen existencias suficientes: " + dato.Descripcion);
        }

        /// <summary>
        /// Returns the NombreValidacion shared by all found documents, skipping Ids that are not
        /// found. A mismatch throws, naming the validation seen before it, and finding no documents
        /// at all also throws.
        /// </summary>
        private string consultarValidacionDocumentos(List<string> idsDocumentos, enumDocumento nombreDocumento)
        {

            string idValidacionOrigen = string.Empty;

            foreach (string id in idsDocumentos)
            {
                efDocumento documento = consultarDocumento(id, nombreDocumento);

                if (documento == null) continue;

                if (!idValidacionOrigen.Equals(documento.NombreValidacion) && !idValidacionOrigen.Equals(string.Empty))
                    throw new Exception("Los documentos seleccionados deben tener la misma validación: " + idValidacionOrigen);

                idValidacionOrigen = documento.NombreValidacion;
            }

            if (idValidacionOrigen == "") throw new Exception("No se pudo determinar la Validacion actual de los documentos");

            return idValidacionOrigen;
        }

        /// <summary>
        /// Sets Validados to the lesser of Cantidad and the article's stock: stock 3 with Cantidad
        /// 5 gives 3, and stock 7 gives 5. With obligarStockCompleto, any line left with Validados
        /// below Cantidad makes the method throw, after the update has already been written.
        /// </summary>
        private void aplicarExistenciasDocumento(string idDocumento, string nombreDocumento, bool obligarStockCompleto)
        {
            validarNombreTabla(nombreDocumento);
            clsAD<efValidaciones> contextValidaciones = new clsAD<efValidaciones>(this.conexionAleatoria.Usuario, this.sesion, true);

            string instruccion =
                $"UPDATE Tabla.desglose{nombreDocumento} SET Validados = IIF(articulo.InventarioGeneral > Cantidad, Cantidad, articulo.InventarioGeneral) " +
                $"FROM( SELECT Id, InventarioGeneral FROM Tabla.articulosinventario ) " +
                $"articulo WHERE Tabla.desglose{nombreDocumento}.IdArticulo = articulo.Id AND IdDocumento = '{textoSql(idDocumento)}'";
            contextValidaciones.escritura(instruccion);

            if (obligarStockCompleto)
            {
                instruccion = $"SELECT Descripcion FROM Tabla.desglose{nombreDocumento} WHERE Validados < Cantidad AND IdDocumento = '{textoSql(idDocumento)}'";
                string articulosSinStock = contextValidaciones.lectura(instruccion, "Descripcion");

                if (articulosSinStock != "") throw new Exception("No hay suficiente stock del articulo: " + articulosSinStock);
            }
        }

        /// <summary>
        /// Looks up the report format for nombreReporte once, then renders each document Id as
        /// Ticket HTML. The result keeps the order of the input Ids.
        /// </summary>
        private List<string> impresionDocumentos(List<string> idsDocumentoFactura, string nombreReporte)
        {
            clsReportes<efDocumento> reportes = new clsReportes<efDocumento>(conexionesEncriptadas, sesion);
            efReportes formatoReporte = reportes.consultarReportePorUsuario(nombreReporte, null);
            List<string> reportesHtml = new List<string>();

            foreach (var id in idsDocumentoFactura)
            {
                modCondicionesReporte condiciones = reportes.configurarCondiciones(id, formatoReporte.Id, "", "");
                string reporteHtml = reportes.formatoImpresionHtml(formatoReporte, condiciones, enumFormatosImpresionDocumentos.Ticket, null, null, false);
                reportesHtml.Add(reporteHtml);
            }

            return reportesHtml;
        }

        #endregion FUNCIONES
    }
}
