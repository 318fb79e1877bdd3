using System;

[Flags]
public enum tk2dTileFlags
{
    /// <summary>No flags set</summary>
    None = 0,
    /// <summary>
    /// Flags use bits 24 to 26, above the low 24 bits, and combine by OR.
    /// </summary>
    FlipX = 1<<24,
    FlipY = 1<<25,
    Rot90 = 1<<26,
}
