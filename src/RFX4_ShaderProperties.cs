/// <summary>
/// Lists shader property names as enum members, numbered from zero.
/// </summary>
public enum RFX4_ShaderProperties
{
	_TintColor,
	_Cutoff,
	_Color,
	_EmissionColor,
	_MaskPow,
	_Cutout,
	_Speed,
	_BumpAmt
}
