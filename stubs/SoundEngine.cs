// Stands in for the sound engine: plays nothing and records every event posted and every unload of
// all sound banks.
using System.Collections.Generic;

public static class SoundEngine
{
	/// <summary>Stand-in only: the events posted, oldest first.</summary>
	public static readonly List<string> Posted = new List<string>();

	/// <summary>Stand-in only: how many times all banks were unloaded.</summary>
	public static int BankUnloads { get; private set; }

	public static void PostEvent(string eventName)
	{
		Posted.Add(eventName);
	}

	public static void UnloadAllBanks()
	{
		BankUnloads++;
	}

	internal static void Clear()
	{
		Posted.Clear();
		BankUnloads = 0;
	}
}
