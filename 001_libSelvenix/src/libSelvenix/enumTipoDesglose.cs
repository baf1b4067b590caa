using System.ComponentModel;

namespace libSelvenix;

/// <summary>
/// The Description attributes hold the display labels for each breakdown option.
/// </summary>
public enum enumTipoDesglose
{
	[Description("No Desglosar")]
	NoDesglosar,
	[Description("Desglosar")]
	Desglosar,
	// The app's alias (retail prices include taxes); it stands right after Desglosar, so ToString()
	// keeps giving "Desglosar", the text stored in DesglosarPrecio.
	Detal = Desglosar,
	[Description("Aumentar")]
	Aumentar
}
