// Does the engine's part for the game: opens the splash scene, then runs the commands of
// ../shared/JOBS.md, one a line, from standard input until it ends. The tests drive the game through run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each touch or enter adds one (part, other, trigger) entry so that leave can later send the
	/// matching exit message; only leave removes entries, and touching the same pair twice keeps
	/// two.
	/// </summary>
	static List<(GameObject part, GameObject other, bool trigger)> contacts = new List<(GameObject, GameObject, bool)>();

	static void Main()
	{
		Scenes.register();
		Host.LoadScene("splash");
		string line;
		while ((line = Console.ReadLine()) != null) run(line);
		PlayerPrefs.Save();
	}

	public static void run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (word.FirstOrDefault())
			{
				case null: break;
				case "wait":
					// Seconds become whole 60 Hz frames: "wait 0.5" gives Round(30) = 30 steps of
					// 1/60 s, and a zero or negative time runs none.
					for (int i = (int)Math.Round(float.Parse(word[1]) * 60); i > 0; i--) Host.Step(1 / 60f);
					break;
				case "tap":
					// The optional third word is the message's int argument; Send is false when no
					// script on the camera has a method of that name.
					if (!Host.Send(Camera.main.gameObject, word[1], word.Length > 2 ? int.Parse(word[2]) : null)) Console.Error.WriteLine("no button " + word[1]);
					break;
				case "swipe":
					Camera.main.GetComponent<UI>().scroll.content.anchoredPosition = new Vector2(float.Parse(word[1]), 0);
					// Input.GetMouseButtonUp(0) reports the release only during the next Step, so
					// scripts see it once a following wait runs a frame.
					Host.ReleasePointer();
					break;
				case "touch":
				case "enter":
					// The second word is tried as a tag first, then as a name; an unknown name
					// throws in find, which the catch reports as can't do.
					GameObject part = find(word[1]), other = GameObject.FindGameObjectWithTag(word[2]) ?? find(word[2]);
					bool trigger = word[0] == "enter";
					contacts.Add((part, other, trigger));
					// A trigger enter hands over other's Collider2D, adding one if it has none, so
					// the exit can send that same component later.
					if (trigger) Host.Send(part, "OnTriggerEnter2D", other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>());
					else Host.Send(part, "OnCollisionEnter2D", new Collision2D { gameObject = other });
					break;
				case "leave":
					// Copied to an array because entries are removed while looping; every recorded
					// contact of that part gets its exit.
					foreach (var c in contacts.Where(c => c.part == find(word[1])).ToArray())
					{
						contacts.Remove(c);
						if (c.trigger) Host.Send(c.part, "OnTriggerExit2D", c.other.GetComponent<Collider2D>());
						else Host.Send(c.part, "OnCollisionExit2D", new Collision2D { gameObject = c.other });
					}
					break;
				case "background":
					// Copied first because Send ends a frame, and the destroys or scene load it
					// runs change Host.objects.
					foreach (GameObject go in Host.objects.ToArray()) Host.Send(go, "OnApplicationPause", true);
					break;
				case "show":
					foreach (GameObject go in Host.objects.Where(o => o.activeInHierarchy)) show(go);
					break;
				case "prefs":
					PlayerPrefs.Save();
					Console.Write(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt")));
					break;
				default:
					Console.Error.WriteLine("unknown command: " + line);
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is NullReferenceException)
		{
			// Only missing words, unparsable numbers and unknown objects are reported here; any
			// other exception leaves run.
			Console.Error.WriteLine("can't do: " + line);
		}
	}

	static GameObject find(string name) => GameObject.Find(name) ?? throw new NullReferenceException();

	// What the object shows: its text, its sprite, an image's fill below 1, a colour that isn't white, a world sprite's place.
	static void show(GameObject go)
	{
		Text text = go.GetComponent<Text>();
		TextMesh mesh = go.GetComponent<TextMesh>();
		Image image = go.GetComponent<Image>();
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		string shown = "";
		if (text && text.text != null) shown += $" \"{text.text}\"";
		if (mesh && mesh.text != null) shown += $" \"{mesh.text}\"" + colour(mesh.color);
		if (image && image.sprite) shown += " " + image.sprite.name + (image.fillAmount < 1 ? $" fill {image.fillAmount:0.00}" : "") + colour(image.color);
		if (sprite && sprite.sprite) shown += $" {sprite.sprite.name}{colour(sprite.color)} at {go.transform.position.x:0.##} {go.transform.position.y:0.##}";
		if (shown != "") Console.WriteLine(go.name + ":" + shown);
	}

	/// <summary>
	/// White gives nothing; (1, 0.5, 0, 1) gives " colour 1 0.5 0 1".
	/// </summary>
	static string colour(Color c) => c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : $" colour {c.r:0.##} {c.g:0.##} {c.b:0.##} {c.a:0.##}";
}
