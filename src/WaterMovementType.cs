/// <summary>
/// Enumerates four movement modes, from directional to still.
/// </summary>
public enum WaterMovementType
{
	directional,
	island,
	flowmap,
	still,
}
