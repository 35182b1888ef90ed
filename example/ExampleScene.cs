/*
 * The start: does the engine's part for the game's scripts. It builds the scene in code, runs it,
 * and reads lines from standard input until it ends:
 *   set OBJECT FIELD VALUE   a public field or property of a component (the value is the rest of the line)
 *   send OBJECT MESSAGE      a method or context-menu command of its components (a click, a button)
 *   wait SECONDS             runs frames
 *   show OBJECT              its children, and its components' public fields and properties
 * OBJECT is a name the scene below gives, or PlayerMain for the player the game creates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Audio;
using Multiplayer;
using PixelCrushers.DialogueSystem;

/// <summary>
/// Every object build creates, keyed by name; execute resolves OBJECT here, and a second make with
/// the same name replaces the entry while the first object stays in the scene.
/// </summary>
public static class ExampleScene {
	public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	public static void Main() {
		build();
		string line;
		// ReadLine gives null at end of input, which ends the loop and the program; each line is
		// handled in full before the next is read.
		while ((line = Console.ReadLine()) != null) { execute(line); }
	}

	//---------------------------------------------------------------------
	public static void build() {
		// The engine is reset and the name table emptied first, so build can run again without
		// names from an earlier scene lingering.
		EngineLoop.reset();
		objects.Clear();
		// Set before SaveGameUtils wakes; its Awake applies saved Dialogue System data only when a
		// save exists, so on a fresh run this name is kept.
		DialogueLua.SetActorField("Player", "Name", "Robin");
		// Activated first so that its Awake creates the player and sets SaveGameUtils.REF before
		// any later component or command reads them.
		make("SaveGameUtils").AddComponent<utils.SaveGameUtils>().gameObject.SetActive(true);
		make("Jukebox").AddComponent<Jukebox>().gameObject.SetActive(true);
		TMAudio music = make("Music").AddComponent<TMAudio>();
		music.soundType = ESoundType.Music;
		music.audioFilename = "Town";
		music.gameObject.SetActive(true);
		TMAudio sound = make("Sound").AddComponent<TMAudio>();
		sound.soundType = ESoundType.SoundEffect;
		sound.audioFilename = "Click";
		sound.playOnWake = true;
		sound.gameObject.SetActive(true);
		make("QuestDebug").AddComponent<QuestDebug>().gameObject.SetActive(true);

		GameObject table = make("QuestTrackerTable");
		table.tag = "QuestTrackerTable";
		table.AddComponent<UITable>();
		table.SetActive(true);
		GameObject lineTemplate = make("QuestEntryTemplate");
		lineTemplate.AddComponent<UILabel>();
		NGUIQuestTracker tracker = make("QuestTracker").AddComponent<NGUIQuestTracker>();
		tracker.questEntryTemplate = lineTemplate;
		// Active entries show yellow (1, 1, 0) and completed ones green (0, 1, 0).
		tracker.questEntryActiveColour = new Color(1f, 1f, 0f);
		tracker.questEntryCompleteColour = new Color(0f, 1f, 0f);
		tracker.gameObject.SetActive(true);

		GameObject mainCamera = make("MainCamera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		// The arrow template, like the entry template above, is never activated; WorldExplorer
		// copies it under this camera once per active, tracked quest.
		mainCamera.AddComponent<WorldExplorer>().questArrowTemplate = make("QuestArrowTemplate");
		mainCamera.SetActive(true);
		GameObject viewport = make("ViewportCamera");
		viewport.AddComponent<Camera>();
		UIViewport viewportScript = viewport.AddComponent<UIViewport>();
		// The corners (-2.5, 2.5) and (2.5, -2.5) mark a 5 by 5 square centred on the origin.
		viewportScript.topLeft = make("TopLeft").transform;
		viewportScript.topLeft.position = new Vector3(-2.5f, 2.5f, 0f);
		viewportScript.bottomRight = make("BottomRight").transform;
		viewportScript.bottomRight.position = new Vector3(2.5f, -2.5f, 0f);
		viewport.SetActive(true);

		// Activated before the account screen so that the screen's Start finds it with
		// FindObjectOfType and announces itself.
		make("AccountMaker").AddComponent<SmartfoxNewAccountMaker>().gameObject.SetActive(true);
		NewMultiplayerAccount screen = make("NewAccountScreen").AddComponent<NewMultiplayerAccount>();
		// The screen stays inactive until all three labels are assigned, so it wakes with every
		// label in place.
		screen.usernameLabel = label("UsernameLabel", screen.gameObject);
		screen.passwordLabel = label("PasswordLabel", screen.gameObject);
		screen.emailLabel = label("EmailLabel", screen.gameObject);
		screen.gameObject.SetActive(true);
		LoginToArena arena = make("ArenaLogin").AddComponent<LoginToArena>();
		arena.buttonLabel = label("ArenaButtonLabel", arena.gameObject);
		arena.buttonLabel.text = "Login";
		arena.usernameLabel = label("ArenaUsernameLabel", arena.gameObject);
		arena.passwordLabel = label("ArenaPasswordLabel", arena.gameObject);
		arena.gameObject.SetActive(true);

		make("ParseTester").AddComponent<ParseTester>().gameObject.SetActive(true);
		make("PickMe").AddComponent<PickMe>().gameObject.SetActive(true);
		// One frame runs before any input is read, so the first command meets components that have
		// had their first frame.
		EngineLoop.runFrame();
	}

	/// A new, inactive object, so that its components wake only once the host has set their fields.
	private static GameObject make(string aName) {
		GameObject made = new GameObject(aName);
		made.SetActive(false);
		objects[aName] = made;
		return made;
	}

	private static UILabel label(string aName, GameObject aParent) {
		GameObject made = make(aName);
		// Parented and activated before the UILabel is added, so the label wakes as it is added
		// and is already under its parent.
		made.transform.parent = aParent.transform;
		made.SetActive(true);
		return made.AddComponent<UILabel>();
	}

	//---------------------------------------------------------------------
	public static void execute(string aLine) {
		// At most four parts, so a set value keeps its spaces: "set Music audioFilename Town
		// Night" gives set, Music, audioFilename and "Town Night".
		string[] words = aLine.Trim().Split(' ', 4);
		if (words[0] == "wait") {
			// The invariant culture makes "wait 0.5" mean half a second whatever the machine's
			// locale.
			EngineLoop.run(float.Parse(words[1], CultureInfo.InvariantCulture));
		} else if (words[0] == "show" && objects.ContainsKey(words[1])) {
			// Scene names are checked before PlayerMain, so a scene object of that name would be
			// shown instead of the player.
			show(objects[words[1]], "");
		} else if (words[0] == "show" && words[1] == "PlayerMain") {
			showMembers(PlayerMain.REF, "");
		} else if (words[0] == "set" && words.Length > 2) {
			set(targets(words[1]), words[2], words.Length > 3 ? words[3] : "");
		} else if (words[0] == "send" && words.Length > 2) {
			send(targets(words[1]), words[2]);
		} else if (words[0] != "") {
			// Unknown commands, set or send with no member, and show of an unknown name are echoed
			// back after "? "; a blank line prints nothing.
			Console.WriteLine("? " + aLine);
		}
	}

	private static object[] targets(string aName) {
		// PlayerMain is checked first here, the reverse of show, so set and send always reach the
		// player; an unknown name yields no targets and ends in "? no ...".
		if (aName == "PlayerMain") { return new object[] { PlayerMain.REF }; }
		return objects.ContainsKey(aName) ? objects[aName].GetComponents<Component>() : new object[0];
	}

	private static void set(object[] aTargets, string aMember, string aValue) {
		foreach (object target in aTargets) {
			// Components are tried in order, a public field before a property; a missing or
			// read-only member moves on to the next component, and only the first that has it is
			// changed.
			FieldInfo field = target.GetType().GetField(aMember);
			PropertyInfo property = field == null ? target.GetType().GetProperty(aMember) : null;
			Type type = field != null ? field.FieldType : property != null && property.CanWrite ? property.PropertyType : null;
			if (type == null) { continue; }
			// Enums match by name ignoring case ("music" gives Music); all else goes through
			// Convert.ChangeType, so "true", "3" or "2.5" work, while a Vector3 or Color can't be
			// set from text and a bad value throws.
			object value = type.IsEnum ? Enum.Parse(type, aValue, true) : Convert.ChangeType(aValue, type, CultureInfo.InvariantCulture);
			if (field != null) { field.SetValue(target, value); } else { property.SetValue(target, value); }
			return;
		}
		Console.WriteLine("? no " + aMember);
	}

	/// Calls the method of that name, or with that context-menu name; its parameters get defaults.
	private static void send(object[] aTargets, string aMessage) {
		foreach (object target in aTargets) {
			// DeclaredOnly lists only each class's own methods, so walking up through BaseType is
			// what finds private methods declared on a base class.
			for (Type type = target.GetType(); type != null; type = type.BaseType) {
				foreach (MethodInfo method in type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					ContextMenu menu = method.GetCustomAttribute<ContextMenu>();
					// A method matches by its own name or by the item text of its ContextMenu
					// attribute.
					if (method.Name != aMessage && (menu == null || menu.menuItem != aMessage)) { continue; }
					// DoNotWrapExceptions lets an exception from the method surface as itself
					// rather than inside a TargetInvocationException; only the first match runs.
					method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, new object[method.GetParameters().Length], null);
					return;
				}
			}
		}
		Console.WriteLine("? no " + aMessage);
	}

	//---------------------------------------------------------------------
	private static void show(GameObject aObject, string aIndent) {
		// activeSelf reflects only the object's own switch, so a child under an inactive parent is
		// not marked.
		Console.WriteLine(aIndent + aObject.name + (aObject.activeSelf ? "" : " (inactive)"));
		foreach (Component component in aObject.GetComponents<Component>()) {
			// Every object has a Transform, so it is left out; the hierarchy it holds is shown by
			// the child loop below.
			if (!(component is Transform)) { showMembers(component, aIndent + "  "); }
		}
		// Iterating a Transform yields its direct children; the recursion lists the whole subtree,
		// two more spaces per level.
		foreach (Transform child in aObject.transform) { show(child.gameObject, aIndent + "  "); }
	}

	private static void showMembers(object aTarget, string aIndent) {
		Console.WriteLine(aIndent + aTarget.GetType().Name);
		// Only this top level expands nested objects; members calls itself with false, so nesting
		// stops one level down.
		foreach (string member in members(aTarget, true)) { Console.WriteLine(aIndent + "  " + member); }
	}

	/// "name = value" for each public field and property that isn't the engine's own; a value of
	/// the game's own classes is shown by its members in turn, one level deep.
	private static List<string> members(object aTarget, bool aDeep) {
		List<string> shown = new List<string>();
		foreach (MemberInfo member in aTarget.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public)) {
			object value;
			// Skips members declared on Component or any type Component derives from, up to
			// object; members declared on Component's subclasses are listed.
			if (member.DeclaringType.IsAssignableFrom(typeof(Component))) { continue; }
			if (member is FieldInfo field) { value = field.GetValue(aTarget); }
			else if (member is PropertyInfo property && property.CanRead && property.GetIndexParameters().Length == 0) { value = property.GetValue(aTarget); }
			else { continue; }
			// Nulls, strings, engine objects and value types such as numbers, enums and structs
			// print as they are; any other class instance, a List included, expands into its
			// members.
			bool plain = value == null || value is string || value is UnityEngine.Object || value.GetType().IsValueType;
			// Example: a Doorway field prints as "door = {mapName = Hometown}"; inside the braces
			// a further object prints through Convert.ToString, which gives its ToString text.
			shown.Add(member.Name + " = " + (plain || !aDeep ? Convert.ToString(value, CultureInfo.InvariantCulture) : "{" + string.Join(", ", members(value, false)) + "}"));
		}
		return shown;
	}
}
