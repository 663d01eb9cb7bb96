// Plain stand-in for the Unity player: builds the scene, calls Start, then Update every frame; typed button numbers are taps.
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Fills public clip fields with named placeholders and int arrays with {2, 1}, then sends Update
/// about every 16 ms until input ends and no stop icon is enabled.
/// </summary>
public static class Player {
	public static ShitlerNightPlayer BuildScene(float clipLength) {
		GameObject scene = new GameObject();
		scene.AddComponent<AudioSource>();
		ShitlerNightPlayer night = scene.AddComponent<ShitlerNightPlayer>();
		foreach (FieldInfo f in typeof(ShitlerNightPlayer).GetFields()) {
			if (f.FieldType == typeof(AudioClip[]))
				f.SetValue(night, new AudioClip[] { new AudioClip { name = f.Name + "1", length = clipLength }, new AudioClip { name = f.Name + "2", length = clipLength } });
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(night, new AudioClip { name = f.Name, length = clipLength });
			else if (f.FieldType == typeof(int[]))
				f.SetValue(night, new int[] { 2, 1 });
			else if (f.FieldType != typeof(string))
				f.SetValue(night, Activator.CreateInstance(f.FieldType));
		}
		scene.SendMessage("Start");
		return night;
	}

	public static void Main() {
		ShitlerNightPlayer night = BuildScene(1.5f);
		Console.WriteLine("Buttons: 0 = 5-6 players, 1 = 7-8, 2 = 9-10, 3 = video, 4 = buy");
		Task<string> line = Task.Run(Console.ReadLine);
		do {
			if (line != null && line.IsCompleted) {
				int n;
				if (int.TryParse(line.Result, out n))
					night.GoPlayGo(n);
				line = line.Result == null ? null : Task.Run(Console.ReadLine);
			}
			night.gameObject.SendMessage("Update");
			Thread.Sleep(16);
		} while (line != null || night.stopImage56.enabled || night.stopImage78.enabled || night.stopImage910.enabled);
	}
}
