// The host's part, which Unity plays on a phone: registers the scenes, loads "Story" and reads commands
// from standard input, one a line; each runs frames, then the screen is printed as one line.
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("Story");
		System.Console.WriteLine(Screen());
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null)
		{
			Command(line);
			System.Console.WriteLine(Screen());
		}
	}

	// jump, submit: press "Jump" or "Submit" for a frame; click METHOD [ARG]: what a UI button does;
	// wait SECONDS: frames of 1/60 s for that long.
	public static void Command(string line)
	{
		var words = line.Split(' ', 3);
		switch (words[0])
		{
			case "jump": Engine.Press("Jump"); break;
			case "submit": Engine.Press("Submit"); break;
			case "click": Click(words[1], words.Length > 2 ? words[2] : null); break;
			case "wait":
				for (int frames = (int)System.Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); frames > 0; frames--)
					Engine.Frame();
				return;
			default:
				Debug.Log("commands: jump, submit, click METHOD [ARG], wait SECONDS");
				return;
		}
		Engine.Frame();
	}

	// Calls METHOD on the first active MonoBehaviour that has it, with ARG as its string, or as the name
	// of an AudioClip where the method takes a clip.
	static void Click(string method, string arg)
	{
		foreach (var behaviour in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray())
		{
			var found = behaviour.GetType().GetMethod(method);
			if (found == null) continue;
			var parameters = found.GetParameters();
			found.Invoke(behaviour, parameters.Length == 0 ? null
				: new object[] { parameters[0].ParameterType == typeof(AudioClip) ? new AudioClip { name = arg } : arg });
			return;
		}
	}

	// The scene, the time scale, each active object with a collider or a sprite, and each active UI Text.
	static string Screen()
	{
		var screen = new StringBuilder(Application.loadedLevelName + " x" + Time.timeScale.ToString("0.00", CultureInfo.InvariantCulture) + " |");
		foreach (var obj in Engine.objects.Where(g => g.activeInHierarchy))
		{
			var at = obj.transform.position;
			if (obj.GetComponent<Collider2D>() || obj.GetComponent<SpriteRenderer>() || obj.GetComponent<Image>())
				screen.Append(string.Format(CultureInfo.InvariantCulture, " {0}@{1:0.#},{2:0.#}", obj.name, at.x, at.y));
			if (obj.GetComponent<Text>() is Text text)
				screen.Append(" " + obj.name + ":\"" + text.text + "\"");
		}
		return screen.ToString();
	}
}
