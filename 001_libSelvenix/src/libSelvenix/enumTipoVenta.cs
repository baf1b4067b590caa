/*
 * Two sale kinds, each with a capitalized Description label.
 */
using System.ComponentModel;

namespace libSelvenix;

public enum enumTipoVenta
{
	[Description("Pieza")]
	pieza,
	[Description("Importe")]
	importe
}
