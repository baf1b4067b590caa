// Stand-in for the SpreadsheetLight package (not served on NuGet here): a thin layer over ClosedXML.
// Only the members that libSelvenix calls; the document works on the first worksheet.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace SpreadsheetLight
{
    public class SLDocument : IDisposable
    {
        private readonly XLWorkbook libro;
        private readonly IXLWorksheet hoja;

        public SLDocument()
        {
            libro = new XLWorkbook();
            hoja = libro.AddWorksheet("Sheet1");
        }

        public SLDocument(Stream archivo)
        {
            libro = new XLWorkbook(archivo);
            hoja = libro.Worksheet(1);
        }

        public string GetCellValueAsString(string referenciaCelda)
        {
            // Una referencia que no es de celda (p. ej. sin columna) no tiene valor.
            if (!Regex.IsMatch(referenciaCelda ?? string.Empty, "^[A-Za-z]{1,3}[1-9][0-9]*$"))
                return string.Empty;
            return hoja.Cell(referenciaCelda).Value.ToString(CultureInfo.InvariantCulture);
        }

        public string GetCellValueAsString(int fila, int columna)
        {
            return hoja.Cell(fila, columna).Value.ToString(CultureInfo.InvariantCulture);
        }

        public void ImportDataTable(int fila, int columna, DataTable datos, bool incluirEncabezados)
        {
            if (incluirEncabezados)
            {
                for (int i = 0; i < datos.Columns.Count; i++)
                    hoja.Cell(fila, columna + i).Value = datos.Columns[i].ColumnName;
                fila++;
            }
            if (datos.Rows.Count > 0)
                hoja.Cell(fila, columna).InsertData(datos);
        }

        public void AutoFitColumn(int columnaInicial, int columnaFinal)
        {
            hoja.Columns(columnaInicial, columnaFinal).AdjustToContents();
        }

        public void Filter(int filaInicial, int columnaInicial, int filaFinal, int columnaFinal)
        {
            hoja.Range(filaInicial, columnaInicial, filaFinal, columnaFinal).SetAutoFilter();
        }

        public void Filter(string celdaInicial, string celdaFinal)
        {
            hoja.Range(celdaInicial + ":" + celdaFinal).SetAutoFilter();
        }

        /// <summary>
        /// Only the style's Locked flag reaches the columns in this stub, unlike SpreadsheetLight,
        /// whose SetColumnStyle applies the whole SLStyle (font, fill, borders, alignment and
        /// protection) to the columns.
        /// </summary>
        public void SetColumnStyle(int columnaInicial, int columnaFinal, SLStyle estilo)
        {
            hoja.Columns(columnaInicial, columnaFinal).Style.Protection.Locked = estilo.Protection.Locked;
        }

        public void ProtectWorksheet(SLSheetProtection proteccion)
        {
            XLSheetProtectionElements permitidos = XLSheetProtectionElements.SelectEverything;
            if (proteccion.AllowInsertRows)
                permitidos |= XLSheetProtectionElements.InsertRows;
            if (proteccion.AllowFormatCells)
                permitidos |= XLSheetProtectionElements.FormatCells;
            if (proteccion.AllowAutoFilter)
                permitidos |= XLSheetProtectionElements.AutoFilter;
            hoja.Protect(permitidos);
        }

        public void SaveAs(string nombreArchivo)
        {
            libro.SaveAs(nombreArchivo);
        }

        public void SaveAs(Stream archivo)
        {
            libro.SaveAs(archivo);
        }

        public void Dispose()
        {
            libro.Dispose();
        }
    }
}
