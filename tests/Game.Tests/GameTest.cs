using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new game: an empty engine, the game's statics at their first values, a
/// new save file and a fixed random seed. The scenes are those of the start.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".txt");

	// The game's static fields as they first stand, events unsubscribed and singletons not made.
	static readonly (FieldInfo field, object value)[] firstStatics = typeof(GameStatic).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsInitOnly && !f.IsLiteral)
		.Select(f => (f, Copy(f.GetValue(null)))).ToArray();

	static object Copy(object value)
	{
		if (value is Array array) return array.Clone();
		return value is System.Collections.IList list ? Activator.CreateInstance(list.GetType(), list) : value;
	}

	protected GameTest()
	{
		Host.Reset();
		foreach ((FieldInfo field, object value) in firstStatics) field.SetValue(null, Copy(value));
		LocalNotification.Scheduled.Clear();
		PlayerPrefs.UseFile(prefsFile);
		UnityEngine.Random.InitState(1);
		Scenes.Register();
	}

	public void Dispose() { File.Delete(prefsFile); }

	/// <summary>Starts the game from the Loading scene and waits for GamePlay.</summary>
	protected void StartGame()
	{
		Host.LoadScene("Loading");
		Host.Wait(5.2f);
		Assert.Equal("GamePlay", Host.SceneName);
	}

	/// <summary>The start on a save where the tutorial is done.</summary>
	protected void StartPlayed()
	{
		GameStatic.m_Tutorial = 100;
		StartGame();
	}

	protected static GameObject Find(string name) { return Host.Objects.First(g => g.name == name); }
	protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
	protected static int Count(string name) { return Host.Objects.Count(g => g.name == name); }
	protected static string Text(string name) { return Get<TMPro.TextMeshPro>(name).text; }
	protected static Nobita Player { get { return Get<Nobita>("Nobita"); } }
	protected static UIController UI { get { return Get<UIController>("GameController"); } }
	protected static EnemyHealth Enemy { get { return Nobita.ScriptEnemies.transform.parent.GetComponent<EnemyHealth>(); } }

	protected static void Click(string name)
	{
		Host.Objects.First(g => g.name == name && g.activeInHierarchy).GetComponent<tk2dUIItem>().SimulateClick();
		Host.Frame(0.05f);
	}

	protected static void Tap(float x = 0, float y = 300)
	{
		Host.Tap(x, y);
		Host.Frame(0.05f);
	}

	/// <summary>What the game prints while the action runs.</summary>
	protected static string Printed(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	protected static void Send(string name, string method, object value = null)
	{
		Find(name).SendMessage(method, value);
		Host.Frame(0.05f);
	}
}
