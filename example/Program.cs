// The start of the game on the stand-in engine: registers the levels, starts in Menu and plays
// a player's input read from standard input, one command a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: start | menu | move H V | mouse X Y | fire | key R | wait N   (H, V from -1 to 1; X, Y a world point)";

	public static void Main ()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Levels.Register ();
		Application.LoadLevel ("Menu");
		Engine.RunFrame ();
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			Console.WriteLine (Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) ? Status () : Usage);
		}
	}

	/// <summary>Does what one command says; false, with nothing changed, when it can't be read.</summary>
	static bool Run (string[] words)
	{
		float a = 0, b = 0;
		int frames;
		KeyCode key;
		bool two = words.Length == 3 && float.TryParse (words[1], out a) && float.TryParse (words[2], out b);
		switch (words.Length == 0 ? "" : words[0] + words.Length)
		{
		case "start1":
			GameObject menu = GameObject.Find ("Menu");
			if (menu)
				menu.GetComponent<Menu> ().StartGame ();
			return menu;
		case "menu1":
			GameObject end = GameObject.Find ("End");
			if (end)
				end.GetComponent<End> ().GoToMainMenu ();
			return end;
		case "move3":
			if (!two || Mathf.Abs (a) > 1 || Mathf.Abs (b) > 1)
				return false;
			Input.SetAxis ("Horizontal", a);
			Input.SetAxis ("Vertical", b);
			return true;
		case "mouse3":
			return two && PointMouse (a, b);
		case "fire1":
			Input.PressMouseButton (0);
			return true;
		case "key2":
			if (!Enum.TryParse (words[1], out key))
				return false;
			Input.PressKey (key);
			return true;
		case "wait2":
			if (!int.TryParse (words[1], out frames) || frames < 0)
				return false;
			for (int i = 0; i < frames; i++)
				Engine.RunFrame ();
			return true;
		}
		return false;
	}

	/// <summary>Points the mouse at the world point x y, in screen pixels through the main camera.</summary>
	public static bool PointMouse (float x, float y)
	{
		Camera cam = Camera.main;
		if (!cam)
			return false;
		float pixels = Screen.height / (2 * cam.orthographicSize);
		Input.mousePosition = new Vector3 ((x - cam.transform.position.x) * pixels + Screen.width / 2f, (y - cam.transform.position.y) * pixels + Screen.height / 2f, 0);
		return true;
	}

	static string Status ()
	{
		string status = string.Format ("{0} t={1:F2}", Application.loadedLevelName, Time.time);
		if (Levels.player && Levels.gm)
		{
			Vector3 p = Levels.player.transform.position;
			status += string.Format (" diver=({0:F2},{1:F2}) health={2} breath={3} whale={4} state={5} bars={6:F2}/{7:F2}/{8:F2}",
				p.x, p.y, Levels.gm.playerHealth, Levels.gm.playerBreath, Levels.gm.whaleHealth, Levels.whale.state,
				Levels.gm.playerHealthImage.fillAmount, Levels.gm.playerBreathImage.fillAmount, Levels.gm.whaleHealthImage.fillAmount);
		}
		return status;
	}
}
