using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the start's scene and drives it with the start's commands; what the stand-ins print is kept.</summary>
public abstract class SceneTest
{
	readonly StringWriter output = new StringWriter();
	protected string Printed => output.ToString();

	/// <summary>Loads the level with the given saved values, then runs the first frames.</summary>
	protected void Load(int level, Constants.GAME_MODE mode = Constants.GAME_MODE.ESCAPE, params string[] saved)
	{
		Console.SetOut(output);
		CommandRunner.Load(level, mode);
		Do(saved);
		Do("wait 0.6");
	}

	/// <summary>Runs the commands; none may fail.</summary>
	protected void Do(params string[] lines)
	{
		foreach (var line in lines)
			CommandRunner.Run(line);
		Assert.DoesNotContain("failed: ", Printed);
	}

	protected static GameObject O(string name) => CommandRunner.Find(name);
	protected static T C<T>(string name) where T : Component => O(name).GetComponent<T>();
	protected static bool Shown(string name) => O(name).activeSelf;
	protected static string Text(string name) => C<TextMesh>(name).text;
	protected static Vector3 At(string name) => O(name).transform.localPosition;
	protected static int Saved(string key) => PlayerPrefs.GetInt(key, -1);
	protected static readonly Vector3 Hidden = new Vector3(0, 10, 0);
}
