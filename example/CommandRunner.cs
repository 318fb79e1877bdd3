// The start: loads a level's scene, then delivers from typed commands what Unity delivers to the
// game's scripts (taps, physics and animation events, time) and prints what each command changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class CommandRunner
{
	static Dictionary<GameObject, string> seen = new Dictionary<GameObject, string>();
	static Dictionary<string, int> saved = new Dictionary<string, int>();
	static float timeScale;

	/// <summary>dotnet run --project example -- &lt;level&gt; [ESCAPE|SURVIVAL|RIOT], then one command a line.</summary>
	public static void Main(string[] args)
	{
		Load(int.Parse(args[0]), args.Length > 1 ? Enum.Parse<Constants.GAME_MODE>(args[1], true) : Constants.GAME_MODE.ESCAPE);
		for (string line; (line = Console.ReadLine()) != null;)
			Run(line);
	}

	/// <summary>Sets the level and mode as the game's menu does and loads the scene.</summary>
	public static void Load(int level, Constants.GAME_MODE mode)
	{
		GameScene.Load(level, mode);
		seen.Clear();
		Changes(false);
	}

	/// <summary>
	/// "wait &lt;seconds&gt;" runs the frame loop; "pref &lt;key&gt; &lt;value&gt;" stands for a value an earlier
	/// game saved; "&lt;object&gt; &lt;method&gt; [arg ...]" calls that method on the object's script that has it.
	/// </summary>
	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (words.Length == 0)
				return;
			if (words[0] == "wait")
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "pref")
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			else
				Call(Find(words[0]), words[1], words[2..]);
		}
		catch (Exception e)
		{
			Console.WriteLine("failed: " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
		Changes(true);
	}

	public static GameObject Find(string name)
	{
		return Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object named " + name);
	}

	/// <summary>Calls the method whatever its access, as a tap's message or an event reaches it, and starts it as a coroutine when it is one.</summary>
	static void Call(GameObject target, string method, string[] args)
	{
		foreach (var script in target.GetComponents<MonoBehaviour>())
		{
			var m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
			if (m == null)
				continue;
			if (m.Invoke(script, m.GetParameters().Select((p, i) => Arg(args[i], p.ParameterType)).ToArray()) is IEnumerator routine)
				script.StartCoroutine(routine);
			return;
		}
		throw new ArgumentException(target.name + " has no " + method + " taking " + args.Length + " arguments");
	}

	/// <summary>A number, true/false or word, or the named object as the object, its component, or a contact with it.</summary>
	static object Arg(string word, Type type)
	{
		if (type == typeof(GameObject))
			return Find(word);
		if (type == typeof(Collision))
			return new Collision(Find(word).GetComponent<Collider>());
		if (typeof(Component).IsAssignableFrom(type))
			return Find(word).GetComponent(type);
		return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	static void Changes(bool print)
	{
		foreach (var g in Resources.FindObjectsOfTypeAll<GameObject>())
		{
			var state = (g.activeSelf ? "shown" : "hidden") + " at " + g.transform.localPosition + " " + g.GetComponent<TextMesh>()?.text;
			if (print && (!seen.TryGetValue(g, out var old) || old != state))
				Console.WriteLine(g.name + ": " + state);
			seen[g] = state;
		}
		foreach (var p in PlayerPrefs.Stored.Where(p => print && (!saved.TryGetValue(p.Key, out var v) || v != p.Value)))
			Console.WriteLine("saved " + p.Key + " = " + p.Value);
		saved = new Dictionary<string, int>(PlayerPrefs.Stored);
		if (print && Time.timeScale != timeScale)
			Console.WriteLine("time scale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		timeScale = Time.timeScale;
	}
}
