using System.Collections.Generic;

namespace libSelvenix
{
    /// <summary>
    /// SQL statements produced from pasted text, one insert/update pair per row, and the mode
    /// that chooses which of the pair runs.
    /// </summary>
    public class modTextoInstruccionesSql
    {
        public List<modComandoSql> comando { get; set; } = new List<modComandoSql>();
        public string modoImportacion { get; set; } = string.Empty;
    }
}
