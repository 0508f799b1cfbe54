/*
 * Runs the game's scripts from a console. Load builds each level's scene when the engine asks for
 * it. Command turns typed lines into clicks, text entry, key presses, waits and contacts, and each
 * is followed by engine frames, 50 to a second of waiting. Start must come first, because it
 * installs Load as the loader and opens the main menu. Every command answers with the GUI text
 * drawn in the last frame.
 */
using System;
using System.Linq;
using UnityEngine;

public class Game
{
	static string[] names = { "main menu", "sign up", "choose player", "level 1", "player profile", "level 2", "level 3" };

	static GameObject Add(string name, string tag, Vector3 position)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = position;
		Engine.scene.Add(o);
		return o;
	}

	/// <summary>
	/// The template is never added to the scene, so it appears there only through copies; its
	/// material is named after its tag.
	/// </summary>
	static Rigidbody Prefab(string tag)
	{
		GameObject prefab = new GameObject(tag);
		prefab.tag = tag;
		prefab.AddComponent<Renderer>().material = new Material(tag);
		return prefab.AddComponent<Rigidbody>();
	}

	public static void Load(int level)
	{
		Console.WriteLine("== " + names[level] + " ==");
		GameObject camera = Add("Main Camera", "MainCamera", new Vector3(0, 0, -10));
		camera.AddComponent<Camera>();
		if (level == 0)
			camera.AddComponent<MainMenuCameraScript>();
		if (level == 1)
			camera.AddComponent<NewPlayerScript>();
		if (level == 2)
			camera.AddComponent<ChoosePlayerScript>();
		if (level == 4)
			camera.AddComponent<PlayerprofileScript>();
		// Indices 0, 1, 2 and 4 are menu screens with only the camera; 3 and every index from 5 on
		// build a playable level.
		if (level != 3 && level < 5)
			return;
		spheresGenerator generator = camera.AddComponent<spheresGenerator>();
		// Index 3 gives generator level 1, and higher indices subtract 3, so 5 gives 2 and 6 gives
		// 3.
		generator.level = level == 3 ? 1 : level - 3;
		generator.delay = 1;
		generator.maxNumberOfSpheres = 20;
		generator.star = Prefab("Star");
		generator.star.gameObject.AddComponent<sphereController>().materialArray = new Material[] { new Material("StarOnFloor"), new Material("StarEnemy"), new Material("StarSlow") };
		generator.enemy = Prefab("Enemy");
		generator.enemy.gameObject.AddComponent<enemyBulletController>().force = 100;
		generator.slow = Prefab("Slow");
		generator.slow.gameObject.AddComponent<SlowController>().slow = new Material("SlowBelow");
		generator.superstar = Prefab("SuperStar");
		generator.superstar.gameObject.AddComponent<SupersphereController>().starPrefab = generator.star;
		generator.antiBomb = Prefab("AntiEnemy");
		generator.antiBomb.gameObject.AddComponent<AntiBombController>().antiBomb = new Material("AntiEnemyBelow");
		generator.livePower = Prefab("PlusLive");
		camera.AddComponent<timingController>();
		GameObject player = Add("Player", "Player", new Vector3(0, 1, 5));
		player.AddComponent<Rigidbody>();
		player.AddComponent<HeroController>();
		Add("Floor", "Floor", new Vector3(0, 0, 5)).AddComponent<floorController>();
		GameObject timer = Add("Timer", "Untagged", new Vector3(0, 12, 5));
		timer.AddComponent<TextMesh>();
		timer.AddComponent<Timer>();
	}

	static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame();
	}

	static GameObject Find(string name, GameObject other)
	{
		// First throws when nothing matches, which Command reports as unknown; skipping other lets
		// two objects with the same tag meet.
		return Engine.scene.First(o => o != other && (o.name == name || o.tag == name));
	}

	public static string Command(string line)
	{
		string[] words = line.Trim().Split(' ');
		string text = string.Join(" ", words.Skip(1));
		try
		{
			// Only a button drawn in the previous frame can be clicked; two frames let the click
			// be handled and the next screen draw.
			if (words[0] == "click" && GUI.drawn.Contains("[" + text + "]"))
			{
				GUI.clicked = text;
				Run(2);
			}
			else if (words[0] == "type")
			{
				GUI.typed[int.Parse(words[1])] = string.Join(" ", words.Skip(2));
				Run(1);
			}
			else if (words[0] == "key")
			{
				KeyCode key = Enum.Parse<KeyCode>(words[1]);
				Input.down.Add(key);
				Input.held.Add(key);
				// Each second is 50 frames, truncated; with no duration the key is held for 2
				// frames, and it counts as newly down only in the first.
				Run(words.Length > 2 ? (int)(float.Parse(words[2]) * 50) : 2);
				Input.held.Remove(key);
			}
			else if (words[0] == "wait")
				Run((int)(float.Parse(words[1]) * 50));
			else if (words[0] == "hit")
			{
				GameObject a = Find(words[1], null);
				Engine.contacts.Add((a, Find(words[2], a)));
				Run(1);
			}
			else if (words[0] == "objects")
				return string.Join("\n", Engine.scene.Select(o => o.name + " [" + o.tag + "] " + o.transform.position + " " + ((TextMesh)o.GetComponent(typeof(TextMesh)))?.text));
			else
				return "unknown command, button or object: " + line;
		}
		catch (Exception)
		{
			return "unknown command, button or object: " + line;
		}
		return string.Join("\n", GUI.drawn);
	}

	public static string Start()
	{
		Engine.loader = Load;
		Application.LoadLevel(0);
		Run(2);
		return string.Join("\n", GUI.drawn);
	}

	public static void Main()
	{
		Console.WriteLine(Start());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Command(line));
	}
}
