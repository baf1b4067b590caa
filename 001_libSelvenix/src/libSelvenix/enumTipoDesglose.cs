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
	[Description("Aumentar")]
	Aumentar
}
