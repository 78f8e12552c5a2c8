// The example host: does the engine's part for the scripts in src/ and no more. It builds each
// scene's objects (just those that the scripts look up or have assigned, with blank placeholder
// art), sends the scripts their messages, passes on clicks and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	// Build order: Level N sits at build index N + 3, as OnLevelWasLoaded expects. Index 3 holds a
	// screen that is not part of this code.
	static readonly string[] buildScenes = { "UIMainMenu", "UILevelSelection", "UIItemSelection", null,
		"Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8" };

	/// <summary>
	/// Name of the scene last passed to Load. Screen prints it as the header, and tests compare it
	/// after a click that changes scene.
	/// </summary>
	public static string scene;

	/// <summary>
	/// Loads the scene named by the first argument, then reads lines from standard input until it
	/// ends and prints the screen after each.
	/// </summary>
	public static void Main (string[] args)
	{
		Load (args.Length > 0 ? args[0] : "UIItemSelection");
		Console.Write (Screen ());
		for (string line; (line = Console.ReadLine ()) != null;) {
			Console.WriteLine ("> " + line);
			try {
				// Failures of the command itself, such as a bad number or an unknown scene, are
				// printed and reading goes on. Exceptions inside scripts never get here, because
				// SendMessage writes them to standard error.
				Run (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
			// OpenURL only records the URL, so it is reported once and then cleared; otherwise the
			// next line would report it again.
			if (Application.openedURL != null) {
				Console.WriteLine ("Opens " + Application.openedURL);
				Application.openedURL = null;
			}
			Console.Write (Screen ());
		}
	}

	/// <summary>
	/// "frames N", "load SCENE", "set Class.field value", or a handler's name: the click of the
	/// button wired to it, followed by one frame.
	/// </summary>
	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "frames") {
			Frames (int.Parse (words[1]));
		} else if (words[0] == "load") {
			Load (words[1]);
		} else if (words[0] == "set") {
			// For "set Timer.seconds 40" the names are Timer and seconds, the type is looked up in
			// the assembly that holds the scripts, and "40" becomes int 40. The field must be
			// public and static, because SetValue is given no instance.
			string[] names = words[1].Split ('.');
			FieldInfo field = typeof(UINController).Assembly.GetType (names[0]).GetField (names[1]);
			field.SetValue (null, Convert.ChangeType (words[2], field.FieldType, CultureInfo.InvariantCulture));
		} else {
			// Any other word is sent to every active object, so whichever script has a method of
			// that name, private or not, runs as if its button were clicked. The frame after it
			// lets Update react and carries out a scene load the click asked for.
			Message (words[0]);
			Frames (1);
		}
	}

	/// <summary>Runs Update on every active script; carries out a scene load that a script asked for.</summary>
	public static void Frames (int count)
	{
		for (int i = 0; i < count; i++) {
			// Update runs before the load check, so a load asked for by the click or by this
			// Update happens at the end of this same frame.
			Message ("Update");
			object level = Application.levelToLoad;
			// It is cleared before Load because Load runs messages and a frame of its own, which
			// may ask for another scene. An int is a build index, so LoadLevel(5) loads
			// buildScenes[5], Level2.
			Application.levelToLoad = null;
			if (level != null)
				Load (level as string ?? buildScenes[(int)level]);
		}
	}

	/// <summary>Unloads the scene, builds the new one, then runs Awake, OnLevelWasLoaded, Start and one frame.</summary>
	public static void Load (string name)
	{
		int index = Array.IndexOf (buildScenes, name);
		if (index < 0)
			throw new ArgumentException ("No scene " + name + " in the build");
		// FindObjectsOfTypeAll returns a new array, so destroying objects while looping over it is
		// allowed. Every object of the old scene goes, inactive ones too.
		foreach (GameObject go in Resources.FindObjectsOfTypeAll (typeof(GameObject)))
			GameObject.Destroy (go);
		Application.loadedLevel = index;
		scene = name;
		if (name == "UIItemSelection")
			BuildShowroom ();
		else if (name.StartsWith ("Level"))
			BuildLevel ();
		else
			Console.WriteLine (name + " is not part of this code: it loads empty");
		// Each message reaches all objects before the next one is sent. So every Awake runs before
		// any OnLevelWasLoaded, which gets the build index, and all of those run before any Start.
		Message ("Awake");
		Message ("OnLevelWasLoaded", index);
		Message ("Start");
		Frames (1);
	}

	static void Message (string name, object value = null)
	{
		foreach (GameObject go in Resources.FindObjectsOfTypeAll (typeof(GameObject))) {
			// Activity is checked as each object is reached, so an object that an earlier handler
			// hides during the same message is skipped.
			if (go.activeInHierarchy)
				go.SendMessage (name, value);
		}
	}

	/// <summary>
	/// Builds only what the item selection script uses: the script on Canvas with its fields wired
	/// to new objects, two bars, four buses of which just Bus1 starts active, and painted parts on
	/// Bus1 to Bus3 so that each paint shows as a texture or material name.
	/// </summary>
	static void BuildShowroom ()
	{
		GameObject canvas = Make ("Canvas");
		ItemSelectionScript showroom = canvas.AddComponent<ItemSelectionScript> ();
		showroom.ScoreText = Make ("ScoreText", canvas).AddComponent<Text> ();
		showroom.price = Make ("price", canvas);
		showroom.priceText = Make ("priceText", showroom.price).AddComponent<Text> ();
		showroom.nextButton = Make ("nextButton", canvas);
		showroom.bluePriceText = Make ("bluePriceText", canvas).AddComponent<Text> ();
		showroom.blackPriceText = Make ("blackPriceText", canvas).AddComponent<Text> ();
		showroom.messageText = Make ("messageText", canvas).AddComponent<Text> ();
		// The bars start at zero width so that their growth over frames can be measured. No field
		// holds them, so they are reached by name.
		Make ("powerBar", canvas).transform.localScale = new Vector3 (0, 1, 1);
		Make ("maxBar", canvas).transform.localScale = new Vector3 (0, 1, 1);
		showroom.bus2Price = 250;
		showroom.bus3Price = 400;
		// Each public Texture field gets a blank texture named after the field, so a part's
		// texture tells which field it came from, e.g. bus1yellow.
		foreach (FieldInfo field in typeof(ItemSelectionScript).GetFields ()) {
			if (field.FieldType == typeof(Texture))
				field.SetValue (showroom, new Texture { name = field.Name });
		}
		showroom.bus2blueBlack = new Material { name = "bus2blueBlack" };

		showroom.goItemSelection = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			showroom.goItemSelection[i] = Make ("Bus" + (i + 1));
			showroom.goItemSelection[i].SetActive (i == 0);
		}
		// Bus1's 23 parts, polySurface629 to polySurface651, each get a material of their own, so
		// a paint change shows on a part only if that part's material is changed.
		for (int part = 629; part <= 651; part++)
			Paint (Make ("polySurface" + part, showroom.goItemSelection[0]), new Material { mainTexture = showroom.bus1yellow });
		// Bus2's one part wears the script's bus2blueBlack material itself, so changing that
		// material's color changes body.
		Paint (Make ("body", showroom.goItemSelection[1]), showroom.bus2blueBlack);
		foreach (string part in new[] { "Object005", "Object006", "wheel_b_l002", "wheel_b_r002", "wheel_f_l 003", "wheel_f_r003", "polySurface364" })
			Paint (Make (part, showroom.goItemSelection[2]), new Material { mainTexture = showroom.bus3yellow });
	}

	static void BuildLevel ()
	{
		for (int i = 1; i <= 4; i++)
			Make ("PoliceCar" + i);
		// With the arrow at the origin, OldCar at (30, 0, 40) lies 50 units away, so facing it
		// gives forward (0.6, 0, 0.8).
		Make ("OldCar").transform.position = new Vector3 (30, 0, 40);
		Make ("TargetArrow").AddComponent<TargetArrow> ();

		GameObject canvas = Make ("Canvas");
		UINController ui = canvas.AddComponent<UINController> ();
		Make ("MissionStatement", canvas);
		Make ("ControlPanel", canvas);
		Make ("DayAndNightPanel", canvas);
		ui.gamePlay = Make ("gamePlay", canvas);
		ui.scoreText = Make ("scoreText", ui.gamePlay).AddComponent<Text> ();
		foreach (string control in new[] { "Steering", "Accelerometer", "Left", "Right" })
			Make (control, ui.gamePlay);
		ui.gamePaused = Make ("gamePaused", canvas);
		ui.pausedScoreText = Make ("pausedScoreText", ui.gamePaused).AddComponent<Text> ();
		// Each button gets an Image and a Button, so Screen can show it greyed and, for On, show
		// the sprite set on its Image.
		foreach (string button in new[] { "Buttons_btn", "Steering_btn", "Accelerometer_btn", "On" }) {
			GameObject go = Make (button, ui.gamePaused);
			go.AddComponent<Image> ();
			go.AddComponent<Button> ();
		}
		ui.levelCompleted = Make ("levelCompleted", canvas);
		ui.completedScoreText = Make ("completedScoreText", ui.levelCompleted).AddComponent<Text> ();
		for (int i = 1; i <= 3; i++)
			Make ("star" + i, ui.levelCompleted).AddComponent<Image> ();
		ui.levelFailed = Make ("levelFailed", canvas);
		ui.failedScoreText = Make ("failedScoreText", ui.levelFailed).AddComponent<Text> ();
		ui.musicImages = new[] { new Sprite { name = "musicImages[0]" }, new Sprite { name = "musicImages[1]" } };
		// Panels are hidden after their children are made. The children keep activeSelf but count
		// as inactive until the panel is shown.
		foreach (GameObject panel in new[] { ui.gamePaused, ui.levelCompleted, ui.levelFailed })
			panel.SetActive (false);
	}

	static GameObject Make (string name, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent == null ? null : parent.transform;
		return go;
	}

	static void Paint (GameObject part, Material material)
	{
		part.AddComponent<Renderer> ().material = material;
	}

	/// <summary>Every active object, indented under its parent, with what a player sees of it.</summary>
	public static string Screen ()
	{
		StringBuilder screen = new StringBuilder ("== " + scene);
		screen.Append (Time.timeScale == 0 ? " (time stopped)" : "").Append (AudioListener.pause ? " (sound paused)" : "").Append (" ==\n");
		// Objects come in creation order, and every builder makes a parent before its children, so
		// two spaces per ancestor draw the tree. The header reads e.g. "== Level1 (time stopped)
		// ==".
		foreach (GameObject go in Resources.FindObjectsOfTypeAll (typeof(GameObject))) {
			if (!go.activeInHierarchy)
				continue;
			for (Transform parent = go.transform.parent; parent != null; parent = parent.parent)
				screen.Append ("  ");
			screen.Append (go.name);
			Text text = go.GetComponent<Text> ();
			Image image = go.GetComponent<Image> ();
			Button button = go.GetComponent<Button> ();
			Transform transform = go.transform;
			Renderer renderer = go.renderer;
			if (text != null)
				screen.Append (" \"" + text.text + "\"");
			// Default details print nothing: white images, interactable buttons, scale (1, 1, 1)
			// and forward (0, 0, 1) add no words.
			if (image != null && !image.color.Equals (Color.white))
				screen.Append (" " + Name (image.color));
			if (image != null && image.overrideSprite != null)
				screen.Append (" sprite " + image.overrideSprite.name);
			if (button != null && !button.interactable)
				screen.Append (" greyed");
			if (!transform.localScale.Equals (new Vector3 (1, 1, 1)))
				screen.Append (" scale " + Show (transform.localScale));
			if (!transform.forward.Equals (new Vector3 (0, 0, 1)))
				screen.Append (" facing " + Show (transform.forward));
			// A texture name wins over the material. Without one, the material name and its color
			// are shown, e.g. "material bus2blueBlack blue".
			if (renderer != null && renderer.material.mainTexture != null)
				screen.Append (" texture " + renderer.material.mainTexture.name);
			else if (renderer != null)
				screen.Append (" material " + renderer.material.name + " " + Name (renderer.material.color));
			screen.Append ('\n');
		}
		return screen.ToString ();
	}

	static string Name (Color color)
	{
		// Tries the five Color properties in this order by reflection and returns the first equal
		// one; any other color makes First throw.
		return new[] { "white", "yellow", "blue", "black", "gray" }.First (name => color.Equals (typeof(Color).GetProperty (name).GetValue (null)));
	}

	static string Show (Vector3 vector)
	{
		return string.Format (CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", vector.x, vector.y, vector.z);
	}
}
