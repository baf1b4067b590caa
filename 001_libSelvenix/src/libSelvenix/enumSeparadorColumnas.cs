/*
 * Column separators for delimited text; each Description holds the separator character, or the
 * word TAB.
 */
using System.ComponentModel;

namespace libSelvenix;

public enum enumSeparadorColumnas
{
    [Description("TAB")]
    _9,

    [Description(",")]
    _44,

    [Description(":")]
    _58,

    [Description(";")]
    _59,

    [Description("|")]
    _124
}
