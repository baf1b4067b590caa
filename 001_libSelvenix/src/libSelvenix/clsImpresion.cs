/*
 * Fills HTML print templates with values from a branch entity and database readers by plain string
 * replacement of tokens. agregarDatosEnPlantilla runs three passes in a fixed order: branch
 * properties and report-header columns fill double-at tokens such as @@Name, then the detail
 * reader fills single-at tokens and expands repeated row, group-header, group-footer and group-sum
 * blocks. Because "@@Name" contains "@Name", the double-at passes must run first or the detail
 * pass would consume part of those tokens. completarPlantilla turns a generic layout into a
 * template for any reader by generating per-column markup whose @Column and @CAMPOAGRUPAR tokens
 * the detail pass later fills.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;

namespace libSelvenix
{
    /// <summary>
    /// Holds no fields; every method takes the template as a string and returns a new one, so
    /// callers must keep the returned value.
    /// </summary>
    class clsImpresion
    {
        /// <summary>
        /// Each reader is consumed by its pass, so passing the same reader twice leaves the later
        /// pass with no rows.
        /// </summary>
        public string agregarDatosEnPlantilla(efSucursales datosSucursal, System.Data.Common.DbDataReader datosReporte, System.Data.Common.DbDataReader datosDesglose, string plantilla, string campoAgrupar)
        {
            plantilla = agregarDatosSucursal(datosSucursal, plantilla);
            plantilla = agregarDatosReporte(datosReporte, plantilla);
            plantilla = agregarDatosDesglose(datosDesglose, plantilla, campoAgrupar);

            //_--- Retorno ---
            return plantilla;
        }

        /// <summary>
        /// Builds the column markup from the reader's first row only, because the loop breaks after
        /// one row. Numeric detection therefore depends on that row's values, and an empty reader
        /// replaces every placeholder with empty text. The grouping column is skipped everywhere.
        /// Each placeholder is matched together with its leading indentation, so the generated
        /// lines, which carry their own indentation, take its place exactly.
        /// </summary>
        public string completarPlantilla(System.Data.Common.DbDataReader datos, string plantilla, string campoAgrupar)
        {
            string encabezadoPlantilla = string.Empty;
            string datosPlantilla = string.Empty;
            string totalesGrupos = string.Empty;
            string totalesGenerales = string.Empty;
            string encabezadoCampos = string.Empty;
            string sumaGrupos = string.Empty;
            string sumaGenerales = string.Empty;
            // Default portrait size, kept when the reader has no rows or holds only the grouping
            // column.
            string tamanoPagina = "  width: 21.59cm;\n  height: 27.94cm;\n";
 
            while (datos.Read())
            {
                for (int i = 0; i < datos.FieldCount; i++)
                {
                    string NombreCampo = datos.GetName(i);
                    String ValorCampo = datos[i].ToString();
                    if (NombreCampo == campoAgrupar) continue;

                    string nombresCampos = string.Format("            <th class=\"\">{0}</th>\n", NombreCampo);
                    string valoresCampos = string.Format("            <td class=\"\">@{0}</td>\n", NombreCampo);
                    string totalesGrupo = string.Format("            <td class=\"piegrupo\"></td>\n", NombreCampo);
                    string totalesGral = string.Format("            <td class=\"\"></td>\n", NombreCampo);
                    string formulaTotalGrupo = string.Empty;
                    string formulaTotalGral = string.Empty;
                    string tamano = string.Format("  width: 21.59cm;\n  height: 27.94cm;\n", NombreCampo);
                    // A column counts as summable when clsHelpers.IsNumeric accepts its first
                    // value and its name contains none of Id, Codigo, Folio or Fecha. Such columns
                    // get the number format class, group and grand total cells and SUM lines;
                    // others get plain cells and empty footer cells. For example, IdCliente is
                    // never summed even with a numeric value.
                    if (clsHelpers.IsNumeric(ValorCampo) && (!NombreCampo.Contains("Id") && !NombreCampo.Contains("Codigo") && !NombreCampo.Contains("Folio") && !NombreCampo.Contains("Fecha")))
                    {
                        nombresCampos = string.Format("            <th class=\"formatoNumero2\">{0}</th>\n", NombreCampo);
                        // The @CAMPOAGRUPAR part of this class and id is later replaced by the
                        // group key in agregarDatosDesglose. Each group's cells and footer cell
                        // then share one name, and the generated SUM('...') lines use that same
                        // name.
                        valoresCampos = string.Format("            <td class=\"{0}@CAMPOAGRUPAR formatoNumero2\">@{0}</td>\n", NombreCampo);
                        totalesGrupo = string.Format("            <td class=\"piegrupo Grupo{0} formatoNumero2\" id=\"{0}@CAMPOAGRUPAR\">SUM()</td>\n", NombreCampo);
                        totalesGral = string.Format("            <td class=\"formatoNumero2\" id=\"Grupo{0}\">SUM()</td>\n", NombreCampo);
                        formulaTotalGrupo = string.Format("          SUM('{0}@CAMPOAGRUPAR');\n", NombreCampo);
                        formulaTotalGral = string.Format("          SUM('Grupo{0}');\n", NombreCampo);
                    }
                    // tamanoPagina is overwritten for every non-grouping column, so only the last
                    // one decides. If its index is above 5, width and height swap to landscape.
                    // Example: with 8 columns the last index is 7, giving 27.94cm wide; with 5
                    // columns the last index is 4, so the page stays 21.59cm wide.
                    if (i > 5)
                        tamano = string.Format("  width: 27.94cm;\n  height: 21.59cm;\n", NombreCampo);

                    encabezadoPlantilla += nombresCampos;
                    datosPlantilla += valoresCampos;
                    totalesGrupos += totalesGrupo;
                    totalesGenerales += totalesGral;
                    sumaGrupos += formulaTotalGrupo;
                    sumaGenerales += formulaTotalGral;
                    tamanoPagina = tamano;
                }
                break;
            }

            plantilla = plantilla.Replace("            @@@NombresCampos", encabezadoPlantilla);
            plantilla = plantilla.Replace("            @@@ValoresCampos", datosPlantilla);
            plantilla = plantilla.Replace("            @@@TotalesGrupos", totalesGrupos);
            plantilla = plantilla.Replace("            @@@TotalesGenerales", totalesGenerales);
            plantilla = plantilla.Replace("          @@@SumatoriasGrupos", sumaGrupos);
            plantilla = plantilla.Replace("          @@@SumatoriasGenerales", sumaGenerales);
            plantilla = plantilla.Replace("  @@@TamanoPagina", tamanoPagina);

            return plantilla;
        }

        private string agregarDatosSucursal(efSucursales datos, string plantilla)
        {
            foreach (PropertyInfo propertyInfo in datos.GetType().GetProperties())
            {
                string nombreCampo = "@@" + propertyInfo.Name;
                string valorCampo = propertyInfo.GetValue(datos).ToString();
                if (nombreCampo.Contains("Logotipo") && valorCampo == "")
                    valorCampo = nombreCampo;
                else if (!nombreCampo.Contains("Logotipo"))
                    valorCampo = WebUtility.HtmlEncode(valorCampo);

                // A token is replaced only when followed by a space, <, comma, hyphen, period, )
                // or ], so @@Total is not matched inside @@TotalNeto. A token at the very end of
                // the template, or followed by a quote or newline, is left untouched.
                plantilla = plantilla.Replace(nombreCampo + " ", valorCampo + " ");
                plantilla = plantilla.Replace(nombreCampo + "<", valorCampo + "<");
                plantilla = plantilla.Replace(nombreCampo + ",", valorCampo + ",");
                plantilla = plantilla.Replace(nombreCampo + "-", valorCampo + "-");
                plantilla = plantilla.Replace(nombreCampo + ".", valorCampo + ".");
                plantilla = plantilla.Replace(nombreCampo + ")", valorCampo + ")");
                plantilla = plantilla.Replace(nombreCampo + "]", valorCampo + "]");
            }

            return plantilla;
        }

        /// <summary>
        /// Reads every row, but a replaced token is gone afterwards. Later rows therefore find no
        /// tokens left for the same column names, and the first row's HTML-encoded values are the
        /// ones that appear.
        /// </summary>
        private string agregarDatosReporte(System.Data.Common.DbDataReader datos, string plantilla)
        {
            while (datos.Read())
            {
                for (int i = datos.FieldCount - 1; i >= 0; i--)
                {
                    string nombreCampo = "@@" + datos.GetName(i);
                    String valorCampo = WebUtility.HtmlEncode(datos[i].ToString());

                    plantilla = plantilla.Replace(nombreCampo + " ", valorCampo + " ");
                    plantilla = plantilla.Replace(nombreCampo + "<", valorCampo + "<");
                    plantilla = plantilla.Replace(nombreCampo + ",", valorCampo + ",");
                    plantilla = plantilla.Replace(nombreCampo + "-", valorCampo + "-");
                    plantilla = plantilla.Replace(nombreCampo + ".", valorCampo + ".");
                    plantilla = plantilla.Replace(nombreCampo + ")", valorCampo + ")");
                    plantilla = plantilla.Replace(nombreCampo + "]", valorCampo + "]");
                }
            }

            // Inlines content loaded through clsHelpers.cargarHtmEmbebido in place of fixed
            // tokens. These replacements need no delimiter after the token. They also fill any
            // logo tokens that agregarDatosSucursal left in place.
            string imagenEmbebida = string.Empty;
            imagenEmbebida = clsHelpers.cargarHtmEmbebido("htmjquery.min.js", false);
            plantilla = plantilla.Replace("@@@jquery.min.js", imagenEmbebida);
            imagenEmbebida = clsHelpers.cargarHtmEmbebido("htmjsbarcode.all.min.js", false);
            plantilla = plantilla.Replace("@@@jsbarcode.all.min.js", imagenEmbebida);
            imagenEmbebida = clsHelpers.cargarHtmEmbebido("htmqrcode.js", false);
            plantilla = plantilla.Replace("@@@qrcode.js", imagenEmbebida);
            imagenEmbebida = clsHelpers.cargarHtmEmbebido("htmsourcesanspro", false);
            plantilla = plantilla.Replace("@@@sourcesanspro", imagenEmbebida);
            imagenEmbebida = clsHelpers.cargarHtmEmbebido("htmlogotipoimpresion", false);
            plantilla = plantilla.Replace("@@LogotipoImpresion", imagenEmbebida);
            imagenEmbebida = clsHelpers.cargarHtmEmbebido("htmlogotiponegro", false);
            plantilla = plantilla.Replace("@@LogotipoNegro", imagenEmbebida);

            return plantilla;
        }

        /// <summary>
        /// Resolves every xml@Name@xml token against raw XML text. It first looks for an attribute
        /// Name="...", and if that is empty, takes the text after the opening Name&gt; up to the
        /// next &lt;. Example: with datos containing Total="400", xml@Total@xml becomes 400. Values
        /// go in without HTML encoding. Empty XML text, or a template without xml@, returns the
        /// template as is.
        /// </summary>
        private string agregarDatosXml(string datos, string plantilla)
        {
            if (datos == "") return plantilla;
            if (!plantilla.Contains("xml@")) return plantilla;

            // Each pass replaces every occurrence of the found token, so the loop advances; it
            // stops when the helper yields an empty name. A token found nowhere in the XML is
            // replaced with whatever the element lookup returned.
            while (true)
            {
                string nombreCampo = clsHelpers.SubstringContenidoEntre(plantilla, "xml@", "@xml"); //"FacturaA>"
                if (nombreCampo == "")
                {
                    break;
                }

                //_--- Atributo ---
                string valorCampo = clsHelpers.SubstringContenidoEntre(datos, nombreCampo + "=\"", "\""); //"400">
                //_--- Eslemento ---
                if (valorCampo == "") valorCampo = clsHelpers.SubstringContenidoEntre(datos, nombreCampo + ">", "<");

                plantilla = plantilla.Replace("xml@" + nombreCampo + "@xml", valorCampo);
            }

            return plantilla;
        }

        /// <summary>
        /// Expands the detail section. The &lt;encabezadogrupo&gt;, &lt;piegrupo&gt;,
        /// &lt;desglose&gt; and &lt;sumatoriasgrupo&gt; blocks are cut out of the template and
        /// replaced by @@@ markers. Their inner content is kept as templates for the group header,
        /// group footer, row and per-group sums. Each row's filled copy is appended to the output,
        /// and a new group starts whenever the value of the column named CAMPOAGRUPAR changes.
        /// </summary>
        private string agregarDatosDesglose(System.Data.Common.DbDataReader datos, string plantilla, string campoAgrupar)
        {
            string CAMPOAGRUPAR = "@CAMPOAGRUPAR";
            string NUMEROFILAS = "@NumeroFilasAgrupadas";
            string AGRUPADOR = "@@@encabezadogrupo";
            string TOTALESGRUPO = "@@@piegrupo";
            string DESGLOSE = "@@@desglose";
            string SUMATORIASGRUPO = "@@@sumatoriasgrupo";

            // Cutting the blocks out before the first-row pass keeps their tokens from being
            // filled with first-row values. A block that is not found puts no marker into the
            // template.
            string agrupador = clsHelpers.SubstringCompleto(plantilla, "<encabezadogrupo>", "</encabezadogrupo>");
            if (agrupador != "") plantilla = plantilla.Replace(agrupador, AGRUPADOR);
            agrupador = clsHelpers.SubstringContenidoEntre(agrupador, "<encabezadogrupo>", "</encabezadogrupo>");

            string totalesGrupo = clsHelpers.SubstringCompleto(plantilla, "<piegrupo>", "</piegrupo>");
            if (totalesGrupo != "") plantilla = plantilla.Replace(totalesGrupo, TOTALESGRUPO);
            totalesGrupo = clsHelpers.SubstringContenidoEntre(totalesGrupo, "<piegrupo>", "</piegrupo>");

            string desglose = clsHelpers.SubstringCompleto(plantilla, "<desglose>", "</desglose>");
            if (desglose != "") plantilla = plantilla.Replace(desglose, DESGLOSE);
            desglose = clsHelpers.SubstringContenidoEntre(desglose, "<desglose>", "</desglose>");

            string sumatoriasGrupo = clsHelpers.SubstringCompleto(plantilla, "<sumatoriasgrupo>", "</sumatoriasgrupo>");
            if (sumatoriasGrupo != "") plantilla = plantilla.Replace(sumatoriasGrupo, SUMATORIASGRUPO);
            sumatoriasGrupo = clsHelpers.SubstringContenidoEntre(sumatoriasGrupo, "<sumatoriasgrupo>", "</sumatoriasgrupo>");

            string returnValue = string.Empty;
            String returnValueDesglose = String.Empty;
            String returnValueTotales = String.Empty;
            String returnValueDatosTotales = string.Empty;
            String returnValueAgrupador = String.Empty;
            String returnValueTotalesGral = String.Empty;
            string grupoDatos = string.Empty;
            Int32 numeroFilasAgrupadas = 0;
            int numeroFila = 0;
            // claveGrupo starts as the literal token, so the first row counts as a group change
            // whenever its key differs from that token.
            string claveGrupo = CAMPOAGRUPAR;
            string claveGrupoActual = CAMPOAGRUPAR;
            string campoXml = string.Empty;
            while (datos.Read())
            {

                // returnValue only serves as a first-row flag. On the first row, the rest of the
                // template gets single-at tokens and positional @NombreCampoN / @ValorCampoN from
                // that row. The (?!\d) lookahead keeps @ValorCampo1 from matching inside
                // @ValorCampo10. Raw values of columns whose name contains Xml are concatenated
                // and resolved by agregarDatosXml.
                if (returnValue == "")
                {
                    for (int i = 0; i < datos.FieldCount; i++)
                    {
                        string NOMBREVALOR = "@" + datos.GetName(i);
                        string VALOR = WebUtility.HtmlEncode(datos[i].ToString());
       

                        plantilla = plantilla.Replace(NOMBREVALOR + " ", VALOR + " ");
                        plantilla = plantilla.Replace(NOMBREVALOR + "<", VALOR + "<");
                        plantilla = plantilla.Replace(NOMBREVALOR + ",", VALOR + ",");
                        plantilla = plantilla.Replace(NOMBREVALOR + "-", VALOR + "-");
                        plantilla = plantilla.Replace(NOMBREVALOR + ".", VALOR + ".");
                        plantilla = plantilla.Replace(NOMBREVALOR + ")", VALOR + ")");
                        plantilla = plantilla.Replace(NOMBREVALOR + "]", VALOR + "]");

                        plantilla = Regex.Replace(plantilla, "@NombreCampo" + i.ToString() + "(?!\\d)", m => datos.GetName(i));
                        plantilla = Regex.Replace(plantilla, "@ValorCampo" + i.ToString() + "(?!\\d)", m => VALOR);

                        if (NOMBREVALOR.Contains("Xml")) campoXml += datos[i].ToString(); 

                    }
                    returnValue = "Cargados Correctamente";
                    plantilla = agregarDatosXml(campoXml, plantilla);
                }

                returnValueDesglose = desglose;
                // Columns are visited from last to first so that plain Replace handles
                // @ValorCampo10 before @ValorCampo1. In forward order, @ValorCampo10 would become
                // column 1's value followed by 0.
                for (int i = datos.FieldCount - 1; i >= 0; i--)
                {
                    string NOMBREVALOR = "@" + datos.GetName(i);
                    String VALOR = WebUtility.HtmlEncode(datos[i].ToString());

                    if (NOMBREVALOR == CAMPOAGRUPAR)
                    {
                        // The key has spaces turned into underscores so it fits class and id
                        // names; for example, Zona Norte becomes Zona_Norte.
                        VALOR = VALOR.Replace(" ", "_");
                        claveGrupoActual = VALOR;
                    }


                    returnValueDesglose = returnValueDesglose.Replace(NOMBREVALOR + " ", VALOR + " ");
                    returnValueDesglose = returnValueDesglose.Replace(NOMBREVALOR + "<", VALOR + "<");
                    returnValueDesglose = returnValueDesglose.Replace(NOMBREVALOR + ",", VALOR + ",");
                    returnValueDesglose = returnValueDesglose.Replace(NOMBREVALOR + "-", VALOR + "-");
                    returnValueDesglose = returnValueDesglose.Replace(NOMBREVALOR + ".", VALOR + ".");
                    returnValueDesglose = returnValueDesglose.Replace(NOMBREVALOR + ")", VALOR + ")");
                    returnValueDesglose = returnValueDesglose.Replace(NOMBREVALOR + "]", VALOR + "]");

                    returnValueDesglose = returnValueDesglose.Replace("@NombreCampo" + i.ToString(), datos.GetName(i));
                    returnValueDesglose = returnValueDesglose.Replace("@ValorCampo" + i.ToString(), VALOR);
                }

                // With an empty campoAgrupar and no CAMPOAGRUPAR column, the key becomes empty, so
                // the first row opens one group holding all rows. With a non-empty campoAgrupar
                // and no such column, the key stays equal to the starting token, and no header or
                // footer is produced.
                if (campoAgrupar == "" && claveGrupoActual == CAMPOAGRUPAR) claveGrupoActual = "";
                returnValueDesglose = returnValueDesglose.Replace(CAMPOAGRUPAR, claveGrupoActual);
                // At a group change, the pending @@@piegrupo marker from the previous group's last
                // row is first filled with that group's footer. @NumeroFilasAgrupadas gets its row
                // count, and then the counter resets.
                if (claveGrupo != claveGrupoActual)
                {
                    if (numeroFila > 0)
                    {
                        returnValueTotales = returnValueTotales.Replace(TOTALESGRUPO, grupoDatos);
                        returnValueTotales = returnValueTotales.Replace(NUMEROFILAS, numeroFilasAgrupadas.ToString());
                        numeroFilasAgrupadas = 0;
                    }
                    // The header, footer and sums templates are filled from the group's first row,
                    // again visiting columns last to first.
                    returnValueAgrupador = agrupador;
                    grupoDatos = totalesGrupo;
                    returnValueTotalesGral = sumatoriasGrupo;
                    for (int i = datos.FieldCount - 1; i >= 0; i--)
                    {
                        string NOMBREVALOR = "@" + datos.GetName(i);
                        String VALOR = WebUtility.HtmlEncode(datos[i].ToString());

                        if (NOMBREVALOR == CAMPOAGRUPAR)
                        {
                            VALOR = VALOR.Replace(" ", "_");
                            claveGrupoActual = VALOR;
                        }

                        returnValueAgrupador = returnValueAgrupador.Replace(NOMBREVALOR + " ", VALOR + " ");
                        returnValueAgrupador = returnValueAgrupador.Replace(NOMBREVALOR + "<", VALOR + "<");
                        returnValueAgrupador = returnValueAgrupador.Replace(NOMBREVALOR + ",", VALOR + ",");
                        returnValueAgrupador = returnValueAgrupador.Replace(NOMBREVALOR + "-", VALOR + "-");
                        returnValueAgrupador = returnValueAgrupador.Replace(NOMBREVALOR + ".", VALOR + ".");
                        returnValueAgrupador = returnValueAgrupador.Replace(NOMBREVALOR + ")", VALOR + ")");
                        returnValueAgrupador = returnValueAgrupador.Replace(NOMBREVALOR + "]", VALOR + "]");

                        returnValueAgrupador = returnValueAgrupador.Replace("@NombreCampo" + i.ToString(), datos.GetName(i));
                        returnValueAgrupador = returnValueAgrupador.Replace("@ValorCampo" + i.ToString(), VALOR);

                        grupoDatos = grupoDatos.Replace(NOMBREVALOR + " ", VALOR + " ");
                        grupoDatos = grupoDatos.Replace(NOMBREVALOR + "<", VALOR + "<");
                        grupoDatos = grupoDatos.Replace(NOMBREVALOR + ",", VALOR + ",");
                        grupoDatos = grupoDatos.Replace(NOMBREVALOR + "-", VALOR + "-");
                        grupoDatos = grupoDatos.Replace(NOMBREVALOR + ".", VALOR + ".");
                        grupoDatos = grupoDatos.Replace(NOMBREVALOR + ")", VALOR + ")");
                        grupoDatos = grupoDatos.Replace(NOMBREVALOR + "]", VALOR + "]");

                        grupoDatos = grupoDatos.Replace("@NombreCampo" + i.ToString(), datos.GetName(i));
                        grupoDatos = grupoDatos.Replace("@ValorCampo" + i.ToString(), VALOR);

                        returnValueTotalesGral = returnValueTotalesGral.Replace(NOMBREVALOR + " ", VALOR + " ");
                        returnValueTotalesGral = returnValueTotalesGral.Replace(NOMBREVALOR + "<", VALOR + "<");
                        returnValueTotalesGral = returnValueTotalesGral.Replace(NOMBREVALOR + ",", VALOR + ",");
                        returnValueTotalesGral = returnValueTotalesGral.Replace(NOMBREVALOR + "-", VALOR + "-");
                        returnValueTotalesGral = returnValueTotalesGral.Replace(NOMBREVALOR + ".", VALOR + ".");
                        returnValueTotalesGral = returnValueTotalesGral.Replace(NOMBREVALOR + ")", VALOR + ")");
                        returnValueTotalesGral = returnValueTotalesGral.Replace(NOMBREVALOR + "]", VALOR + "]");

                        returnValueTotalesGral = returnValueTotalesGral.Replace("@NombreCampo" + i.ToString(), datos.GetName(i));
                        returnValueTotalesGral = returnValueTotalesGral.Replace("@ValorCampo" + i.ToString(), VALOR);

                    }
                    returnValueAgrupador = returnValueAgrupador.Replace(CAMPOAGRUPAR, claveGrupoActual);
                    grupoDatos = grupoDatos.Replace(CAMPOAGRUPAR, claveGrupoActual);
                    returnValueTotalesGral = returnValueTotalesGral.Replace(CAMPOAGRUPAR, claveGrupoActual);
                    // The header goes only into the group's first row, where the row template
                    // holds the @@@encabezadogrupo marker; the append step below drops that marker
                    // from every other row.
                    returnValueDesglose = returnValueDesglose.Replace(AGRUPADOR, returnValueAgrupador);
                    returnValueTotalesGral = returnValueTotalesGral.Replace(SUMATORIASGRUPO, returnValueTotalesGral);
                    // Each group's filled sums are collected here and placed where the
                    // <sumatoriasgrupo> block was.
                    returnValueDatosTotales += returnValueTotalesGral; 
                    claveGrupo = claveGrupoActual;
                    numeroFila++;
                }
                // Every appended row carries a @@@piegrupo marker. Before the next row is
                // appended, that marker is either removed here because the group continues, or was
                // already filled with the footer at a group change. A footer therefore appears
                // only after a group's last row. Example with keys A, A, B: row 2 removes row 1's
                // marker, and row 3 fills row 2's marker with A's footer and a count of 2.
                returnValueTotales = returnValueTotales.Replace(TOTALESGRUPO, "");
                returnValueTotales += returnValueDesglose;
                returnValueTotales = returnValueTotales.Replace(AGRUPADOR, "");
                numeroFilasAgrupadas++;
            }


            // After the last row, the final group's marker gets its footer and row count. With no
            // rows, the output is empty and @@@desglose is replaced by nothing.
            returnValueTotales = returnValueTotales.Replace(TOTALESGRUPO, grupoDatos);
            returnValueTotales = returnValueTotales.Replace(NUMEROFILAS, numeroFilasAgrupadas.ToString());

            plantilla = plantilla.Replace(DESGLOSE, returnValueTotales);
            plantilla = plantilla.Replace(SUMATORIASGRUPO, returnValueDatosTotales);

            return plantilla;
        }
    }
}
