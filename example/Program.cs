using System;
using System.Linq;

using Daughters;

using UnityEngine;

/// <summary>
/// The engine's part: creates the Game object, runs a fixed 30 frames (one second), and prints
/// what the screen shows.
/// </summary>
public static class Program
{
	public static void Main()
	{
		new GameObject("Game").AddComponent<Game>();
		for (int frame = 0; frame < 30; frame++)
		{
			Player.Step(1f / 30f);
		}
		Console.WriteLine("Screens: " + string.Join(" > ", UISceneManager.Instance.Screens.Select(screen => screen.Name)));
		foreach (UILabel label in UISceneManager.Instance.GetComponentsInChildren<UILabel>())
		{
			Console.WriteLine(label.name + ": " + label.text);
		}
	}
}
