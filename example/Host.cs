// The host's part, which Unity plays in the real game: it loads the scenes (built in code here, as
// no scene files exist) and turns typed commands into what a player does.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Each Engine.Step advances one frame of this length, so "wait" turns seconds into a frame
	/// count: 30 frames per second of game time.
	/// </summary>
	public const float FrameTime = 1f / 30f;
	/// <summary>
	/// Set when the game calls Application.Quit, through the handler below; Main checks it before
	/// reading each line.
	/// </summary>
	public static bool quit;

	static Host()
	{
		Application.quitting += () => quit = true;
	}

	public static void Main()
	{
		Start ();
		string line;
		// The loop ends on quit or at the end of input, where ReadLine gives null.
		while (!quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	// Starts the game at scene 0, as the player does on launch.
	public static void Start()
	{
		// Each build index is bound to the method that builds that scene before scene 0 is asked
		// for; Settle then loads it and gives it its first frame.
		Engine.Reset ();
		Engine.RegisterScene (0, Scenes.MainMenu);
		Engine.RegisterScene (1, Scenes.LevelSelection);
		Engine.RegisterScene (2, Scenes.VehicleSelection);
		Engine.RegisterScene (3, Scenes.Race);
		UnityEngine.SceneManagement.SceneManager.LoadScene (0);
		Settle ();
	}

	// A scene that was asked for loads now, and gets its first frame so that its Starts run.
	static void Settle()
	{
		// LoadPendingScene is called again after every frame, so a scene whose first frame asks
		// for another scene is loaded within the same call.
		while (Engine.LoadPendingScene ()) {
			Engine.Step (FrameTime);
		}
	}

	public static void Run(string line)
	{
		// Splitting into at most two pieces keeps the command as the first word and everything
		// after it as one argument. For example, "slide SoundsSlider 0.5" gives "slide" and
		// "SoundsSlider 0.5". A blank line gives no words.
		string[] words = line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words [1].Trim () : null;
		try {
			if (words.Length == 0) {
				return;
			} else if (words [0] == "wait") {
				// The frame count is rounded: "wait 1.5" gives 1.5 / (1/30) = 45 steps, and "wait
				// 0.01" rounds 0.3 to 0 steps. The invariant culture makes "1.5" parse the same
				// whatever the machine's locale.
				for (int i = (int)Math.Round (float.Parse (arg, CultureInfo.InvariantCulture) / FrameTime); i > 0; i--) {
					Engine.Step (FrameTime);
				}
			} else if (words [0] == "slide") {
				string[] parts = arg.Split (' ');
				(Find (parts [0]) ?? throw new ArgumentException ("no active object " + parts [0])).GetComponent<Slider> ().value = float.Parse (parts [1], CultureInfo.InvariantCulture);
			} else if (words [0] == "enter" || words [0] == "exit") {
				Trigger (words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", arg);
			} else if (words [0] == "show") {
				// With no argument, every root is shown; with one, only the first active object of
				// that name and its subtree.
				foreach (GameObject root in arg == null ? Engine.roots.ToArray () : new[] { Find (arg) ?? throw new ArgumentException ("no active object " + arg) }) {
					Show (root, "");
				}
			} else if (words [0] == "print") {
				Print (arg);
			} else if (words [0] == "prefs") {
				foreach (var pref in Engine.prefs) {
					Console.WriteLine (pref.Key + " = " + pref.Value);
				}
			} else {
				// Any other command takes the form Type.Method, as in a button press.
				Call (words [0], arg);
			}
			// This runs after every command except a blank line, so a scene that a command asked
			// for is loaded before the next line is read.
			Settle ();
		} catch (Exception e) {
			// Reflection wraps exceptions thrown by the invoked method in
			// TargetInvocationException, so the inner message is printed to show the game's own
			// error.
			Console.WriteLine ("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
	}

	static Type FindType(string typeName)
	{
		// The game's assembly is searched before the engine's, and types match by simple name
		// only, so a name found in both resolves to the game's type.
		foreach (Assembly assembly in new[] { typeof(LevelsController).Assembly, typeof(Engine).Assembly }) {
			foreach (Type type in assembly.GetTypes ()) {
				if (type.Name == typeName) {
					return type;
				}
			}
		}
		throw new ArgumentException ("no type " + typeName);
	}

	// The first active object of that name, or null.
	public static GameObject Find(string objectName)
	{
		foreach (GameObject root in Engine.roots) {
			GameObject found = Find (root, objectName);
			if (found) {
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// Depth first in child order; an inactive object hides its whole subtree, so the first match
	/// is the first in preorder among active objects.
	/// </summary>
	static GameObject Find(GameObject go, string objectName)
	{
		if (!go.activeInHierarchy) {
			return null;
		}
		if (go.name == objectName) {
			return go;
		}
		for (int i = 0; i < go.transform.childCount; i++) {
			GameObject found = Find (go.transform.GetChild (i).gameObject, objectName);
			if (found) {
				return found;
			}
		}
		return null;
	}

	static UnityEngine.Object FindComponent(Type type)
	{
		// FindObjectOfType skips inactive objects and disabled behaviours, so a command always
		// reaches the first live instance and fails when there is none.
		UnityEngine.Object component = UnityEngine.Object.FindObjectOfType (type);
		if (!component) {
			throw new ArgumentException ("no active " + type.Name);
		}
		return component;
	}

	// A button press, or an ad network's callback: a public method with no argument or one.
	static void Call(string command, string arg)
	{
		string[] parts = command.Split ('.');
		Type type = FindType (parts [0]);
		foreach (MethodInfo method in type.GetMethods ()) {
			ParameterInfo[] parameters = method.GetParameters ();
			// The overload is chosen only by its parameter count: none without an argument, one
			// with it. The text is converted to that parameter's type, so "3" becomes the int 3
			// and "1.5" becomes 1.5 for a float parameter.
			if (method.Name == parts [1] && parameters.Length == (arg == null ? 0 : 1)) {
				object[] args = arg == null ? null : new[] { Convert.ChangeType (arg, parameters [0].ParameterType, CultureInfo.InvariantCulture) };
				method.Invoke (FindComponent (type), args);
				return;
			}
		}
		throw new ArgumentException ("no method " + command);
	}

	// The player's trigger zone enters or leaves a collider with that tag.
	static void Trigger(string message, string tag)
	{
		// The temporary object carries the tag both as its name and as its tag, so handlers that
		// test the collider's tag see it. It is destroyed once the message is handled.
		GameObject other = new GameObject (tag);
		other.tag = tag;
		Collider collider = other.AddComponent<Collider> ();
		((Component)FindComponent (typeof(TriggerController))).gameObject.SendMessage (message, collider);
		UnityEngine.Object.Destroy (other);
	}

	static void Print(string member)
	{
		string[] parts = member.Split ('.');
		Type type = FindType (parts [0]);
		const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
		FieldInfo field = type.GetField (parts [1], flags);
		PropertyInfo property = type.GetProperty (parts [1], flags);
		// A field wins over a property of the same name. A static member is read with no instance,
		// so it prints even when no object of the type is active.
		bool isStatic = field != null ? field.IsStatic : property.GetGetMethod ().IsStatic;
		object target = isStatic ? null : FindComponent (type);
		object value = field != null ? field.GetValue (target) : property.GetValue (target);
		// Unity objects print by name, which is why the scenes give their audio clips names.
		Console.WriteLine (member + " = " + (value is UnityEngine.Object ? ((UnityEngine.Object)value).name : value));
	}

	/// <summary>
	/// Each level of depth adds two spaces of indent, and inactive subtrees are left out. Buttons
	/// and images get a note only when they are off, so the default state adds nothing to the line.
	/// </summary>
	static void Show(GameObject go, string indent)
	{
		if (!go.activeInHierarchy) {
			return;
		}
		string line = indent + go.name;
		Text text = go.GetComponent<Text> ();
		Slider slider = go.GetComponent<Slider> ();
		Button button = go.GetComponent<Button> ();
		Image image = go.GetComponent<Image> ();
		AudioSource source = go.GetComponent<AudioSource> ();
		Animator animator = go.GetComponent<Animator> ();
		Animation animation = go.GetComponent<Animation> ();
		if (text) {
			line += " \"" + text.text + "\"";
		}
		if (slider) {
			line += " slider " + slider.value.ToString (CultureInfo.InvariantCulture);
		}
		if (button && !button.interactable) {
			line += " (not interactable)";
		}
		if (image && !image.enabled) {
			line += " (image off)";
		}
		if (source) {
			line += " volume " + source.volume.ToString (CultureInfo.InvariantCulture) + (source.mute ? " (muted)" : "");
		}
		if (animator && animator.lastPlayed != null) {
			line += " played " + animator.lastPlayed;
		}
		if (animation && animation.lastPlayed != null) {
			line += " played " + animation.lastPlayed;
		}
		Console.WriteLine (line);
		for (int i = 0; i < go.transform.childCount; i++) {
			Show (go.transform.GetChild (i).gameObject, indent + "  ");
		}
	}
}
