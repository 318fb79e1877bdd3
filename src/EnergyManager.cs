using UnityEngine;

/// <summary>
/// Energy to play, kept in PlayerPrefs: each play spends one, and it starts full.
/// </summary>
public static class EnergyManager
{
	public const int MaxEnergy = 5;

	static int Energy
	{
		get { return PlayerPrefs.GetInt("Energy", MaxEnergy); }
		set { PlayerPrefs.SetInt("Energy", value); }
	}

	public static bool HasEnoughEnergyToPlay() { return Energy > 0; }
	public static void UseEnergy() { Energy--; }
	public static void FillEnergy() { Energy = MaxEnergy; }
}
