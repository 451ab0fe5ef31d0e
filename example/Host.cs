// Plays Unity's part: builds the scenes and runs a frame per line typed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public static class Host
{
	/// <summary>
	/// Loads Intro first, then turns each console line into one frame whose held names are the
	/// space-separated words; the loop ends when ReadLine returns null at the end of input.
	/// </summary>
	public static void Main()
	{
		Load("Intro");
		while (Console.ReadLine() is { } line) Frame(line.Split(' '));
	}

	public static void Load(string scene)
	{
		// The order of this array fixes the build indices that LoadScene(int) looks up: Intro is
		// 0, Main is 1 and EndScene is 2.
		SceneManager.scenesInBuild = ["Intro", "Main", "EndScene"];
		// Every LoadScene call first drops each object not marked kept and then calls Build, so a
		// scene's objects are rebuilt from scratch on each load.
		SceneManager.sceneLoader = Build;
		SceneManager.LoadScene(scene);
	}

	static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static void Build(string scene)
	{
		Console.WriteLine(scene);
		// Intro has only its controller, wired to the video's game object.
		if (scene == "Intro") Make<IntroController>("IntroController").IntroVideo = Make<VideoPlayer>("IntroVideo").gameObject;
		if (scene == "Main")
		{
			var game = Make<GameControl>("GameControl");
			game.Player = Make<Renderer>("Player").gameObject;
			game.Music = new GameObject("Music");
			game.BodyPartPool = new GameObject("BodyPartPool");
			// Each of the three parts gets a Renderer, Rigidbody2D and CollisionHandler and is
			// parented under BodyPartPool, so the pool starts with three children.
			foreach (var name in new[] { "Head", "Arm", "Leg" })
				Make<Renderer>(name).gameObject.AddComponent<Rigidbody2D>().gameObject.AddComponent<CollisionHandler>().transform.parent = game.BodyPartPool.transform;
			game.BodyPartPoolActive = new GameObject("BodyPartPoolActive");
			game.StitchAnimation = new GameObject("Stitch");
		}
		if (scene == "EndScene")
		{
			// Centre (5,0) with scale 4×6 gives Renderer bounds spanning x 3 to 7 and y −3 to 3.
			var box = new GameObject("BoundingBox") { transform = { position = new Vector3(5, 0), localScale = new Vector3(4, 6, 1) } };
			box.AddComponent<Renderer>();
			Make<EndSceneController>("EndSceneController").BoundingBox = box;
			var canvas = new GameObject("CreditsCanvas");
			// While inactive, GameObject.Find returns null for the canvas.
			canvas.SetActive(false);
			Make<CreditsOnHold>("CreditsOnHold").CreditsCanvas = canvas;
		}
		// The list is copied because Start handlers may add or remove objects, and changing a List
		// during foreach would throw.
		foreach (var gameObject in GameObject.all.ToList()) gameObject.SendMessage("Start");
	}

	public static void Frame(params string[] held)
	{
		// Each frame advances the clock by half a second.
		Time.time += 0.5f;
		Input.axes.Clear();
		// "Horizontal=-1" sets that axis to −1, and a bare name such as "Rotate" sets its axis to
		// 1; axes not named this frame read 0.
		foreach (var axis in held.Select(name => name.Split('='))) Input.axes[axis[0]] = axis.Length > 1 ? float.Parse(axis[1]) : 1;
		// Stands in for physics: a falling part within 1 unit of the player's x gets
		// OnCollisionEnter2D, with the contact at the part's x and the player's y; any other
		// falling part gets OnCollisionExit2D.
		foreach (var part in Falling())
		{
			var player = GameObject.Find("Player").transform.position;
			part.gameObject.SendMessage(Math.Abs(part.position.x - player.x) < 1 ? "OnCollisionEnter2D" : "OnCollisionExit2D",
				new Collision2D { contacts = [new ContactPoint2D { point = new Vector2 { x = part.position.x, y = player.y } }] });
		}
		foreach (var gameObject in GameObject.all.ToList())
		{
			// Every held name goes to every object as a message, with a PointerEventData argument
			// for handlers that take one.
			foreach (var name in held) gameObject.SendMessage(name, new PointerEventData());
			// Twenty-five FixedUpdate calls run before each Update, so fixed-step motion adds up
			// 25 times per frame.
			for (int step = 0; step < 25; step++) gameObject.SendMessage("FixedUpdate");
			gameObject.SendMessage("Update");
		}
		var shown = GameObject.Find("Player")?.transform;
		// Prints the player's position, x scale and z turn, then its children and the falling
		// parts.
		if (shown != null) Console.WriteLine($"{Show(shown)} scale {shown.localScale.x:0.##} turn {shown.rotation.eulerAngles.z:0.##}: {string.Join(", ", shown.Cast<Transform>().Select(Show))} | falling: {string.Join(", ", Falling().Select(Show))}");
	}

	/// <summary>
	/// Empty when BodyPartPoolActive is absent or inactive.
	/// </summary>
	static Transform[] Falling() => GameObject.Find("BodyPartPoolActive")?.transform.Cast<Transform>().ToArray() ?? [];
	static string Show(Transform transform) => $"{transform.gameObject.name} ({transform.position.x:0.##}, {transform.position.y:0.##})";
}
