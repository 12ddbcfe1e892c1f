/*
 * Builds the Loading scene, runs one frame and prints a status line, then reads standard input one
 * line at a time. Each line is split into words and handed to Run, which advances the engine, and
 * each command is followed by a new status line and by the text of any toast not printed before.
 * Time moves only through Host.Frame and Host.Wait, so the t= value in the status shows how many
 * frames have run. Blank lines are skipped, and end of input or quit ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The start: builds the Loading scene and runs the game on commands typed on standard input,
/// printing a status line after each.
/// </summary>
public static class Program
{
	/// <summary>
	/// Length in seconds of the frame run after each command. wait also uses it as its default
	/// length and its step, so a bare "wait" runs exactly one frame.
	/// </summary>
	const float FrameTime = 0.05f;
	/// <summary>
	/// HashSet.Add returns false for an object already present, so each toast is printed once even
	/// though UIController.ListToast keeps it across commands.
	/// </summary>
	static readonly HashSet<GameObject> toastsSeen = new HashSet<GameObject>();

	public static void Main()
	{
		// The file named by GAME_PREFS is used when that variable is set; otherwise
		// playerprefs.txt is used, relative to the working directory.
		PlayerPrefs.UseFile(Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt");
		Scenes.Register();
		// Scenes.Register must come first, because LoadScene looks the name up among the
		// registered builders and throws KeyNotFoundException for an unknown name.
		Host.LoadScene("Loading");
		// This first frame runs Start and the first Update of the new scripts before the first
		// status is printed.
		Host.Frame(FrameTime);
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries lets any run of spaces separate words, so "tap  10   20" gives
			// three words.
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			// Run returns false only for quit, and the program then ends without another status
			// line.
			if (!Run(word)) return;
			Console.WriteLine(Status());
			// A destroyed toast compares equal to null, so destroyed toasts are skipped here.
			foreach (GameObject toast in UIController.ListToast.Where(t => t != null && toastsSeen.Add(t)))
				Console.WriteLine("toast: " + toast.GetComponent<Toast>().strMess);
		}
	}

	/// <summary>
	/// Parses with the invariant culture, so "1.5" works in any locale. A missing or unparsable
	/// word gives the fallback; for example, a bare "wait" gives 0.05.
	/// </summary>
	static float Number(string[] word, int i, float otherwise)
	{
		return word.Length > i && float.TryParse(word[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : otherwise;
	}

	/// <summary>Runs one command and its frame; false after quit.</summary>
	static bool Run(string[] word)
	{
		// Only an object active in the hierarchy can be a target, so a hidden object with the
		// given name is treated as missing.
		GameObject target = word.Length > 1 ? Host.Objects.FirstOrDefault(g => g.name == word[1] && g.activeInHierarchy) : null;
		switch (word[0])
		{
			case "wait":
				// Returns before the single frame at the end, because Host.Wait runs its own
				// frames: "wait 1" runs twenty frames of 0.05 s.
				Host.Wait(Number(word, 1, FrameTime), FrameTime);
				return true;
			case "tap":
				// Mouse button 0 goes down at X,Y (0,300 when the numbers are not given), and only
				// for the frame run at the end of this command.
				Host.Tap(Number(word, 1, 0), Number(word, 2, 300));
				break;
			case "escape":
				Host.Press(KeyCode.Escape);
				break;
			case "click":
				// Only an active object that carries a tk2dUIItem can be clicked.
				if (target == null || target.GetComponent<tk2dUIItem>() == null) Console.WriteLine("no active button " + word[1]);
				else target.GetComponent<tk2dUIItem>().SimulateClick();
				break;
			case "send":
				// A fourth word that parses as an int is sent as an int. Any other fourth word is
				// sent as a float, 0 if it does not parse. With no fourth word, null is sent,
				// which a method without parameters ignores.
				if (target == null || word.Length < 3) Console.WriteLine("no active object " + (word.Length > 1 ? word[1] : ""));
				else if (word.Length > 3 && int.TryParse(word[3], out int whole)) target.SendMessage(word[2], whole);
				else target.SendMessage(word[2], word.Length > 3 ? (object)Number(word, 3, 0) : null);
				break;
			case "show":
				Show(word.Length > 1 ? word[1] : "");
				break;
			case "video":
				// Calls the reward video's completion handler directly.
				RewardVideoGetway.RewardVideo_AdComplete();
				break;
			case "pause":
				// Broadcasts OnApplicationPause(true) to every live script, and the usual frame
				// still follows.
				Host.Pause(true);
				break;
			case "resume":
				Host.Pause(false);
				break;
			case "quit":
				// Broadcasts OnApplicationQuit, and no frame follows.
				Host.Quit();
				Console.WriteLine("quit");
				return false;
			default:
				// An unknown command prints the usage and runs no frame.
				Console.WriteLine("commands: wait S, tap [X Y], escape, click NAME, send NAME METHOD [NUMBER], show NAME, video, pause, resume, quit");
				return true;
		}
		// Every command except wait, quit and unknown ones ends with exactly one frame, so its
		// input or click has taken effect before the status is printed.
		Host.Frame(FrameTime);
		return true;
	}

	static void Show(string name)
	{
		// Unlike a command target, this lookup also finds inactive objects and reports
		// active=False for them.
		GameObject go = Host.Objects.FirstOrDefault(g => g.name == name);
		if (go == null) { Console.WriteLine("no object " + name); return; }
		// The text comes from the first of TextMeshPro, TextMeshProUGUI and tk2dTextMesh present.
		// It stays null, and is left out of the line, when none is present.
		string text = go.GetComponent<TextMeshPro>()?.text ?? go.GetComponent<TextMeshProUGUI>()?.text ?? go.GetComponent<tk2dTextMesh>()?.text;
		string sprite = go.GetComponent<tk2dSprite>()?.spriteName;
		Console.WriteLine(name + ": active=" + go.activeInHierarchy + (text != null ? " text=\"" + text + "\"" : "") + (sprite != null ? " sprite=" + sprite : ""));
	}

	static string Status()
	{
		string status = "[" + Host.SceneName + "] t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture);
		if (Host.SceneName == "Loading")
			return status + " loading=" + Host.Objects.First(g => g.name == "TxtVRam").GetComponent<TextMeshPro>().text;
		string enemy = "none";
		if (Nobita.ScriptEnemies != null)
		{
			// EnemyHealth sits on the parent of the Enemies body, matching the Enemy object that
			// Scenes builds with a Body child.
			EnemyHealth health = Nobita.ScriptEnemies.transform.parent.GetComponent<EnemyHealth>();
			enemy = health.name + (Nobita.ScriptEnemies.isBoss ? " (boss)" : "") + " hp=" + Utility.FormatNumber(health.CurrentHealth) + "/" + Utility.FormatNumber(health.MaxHealth);
		}
		// Only gold goes through Utility.FormatNumber; the other GameStatic values are printed as
		// they are.
		return status + " gold=" + Utility.FormatNumber(GameStatic.Gold) + " level=" + GameStatic.Level + " mini=" + GameStatic.MiniLevel
			+ " player=" + GameStatic.PlayerLevel + " tutorial=" + GameStatic.m_Tutorial + " enemy=" + enemy
			+ " dorayaki=" + GameStatic.Dorayaki + " palladium=" + GameStatic.Palladium;
	}
}
