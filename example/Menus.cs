// The menu scenes: the mode choice (start) and the credits.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// This is the layer every gaze target is put on.
		/// </summary>
		public const int MenuLayer = 10;

		// The gaze/tap menu: UI_Interface over its screens of UI_Buttons, with the cursor and torus.
		static GameObject Menu(Transform parent, out GameObject screen, float z = 5)
		{
			// The screen sits z units ahead inside the UI root, which goes under parent or the
			// scene root.
			GameObject ui = Obj("UI", parent);
			screen = Obj("MainScreen", ui, 0, 0, z);
			screen.Add<UI_Screen>();
			GameObject cursor = Obj("Cursor", ui);
			// The torus under the cursor carries the Torus tag and the circular progress
			// component.
			Obj("Torus", cursor).Tag("Torus").Shape().Add<UI_CircularProgressJS>();
			// first copies screen because a lambda cannot capture an out parameter.
			GameObject first = screen;
			// A one-second gaze, as the calibration screen tells the player.
			ui.Add<UI_Interface>(u => { u.activeScreen = first; u.pCursor = cursor; u.cursorActivateTime = 1; });
			return ui;
		}

		// What the gaze can fall on: tagged Button, on the menu layer, with its box.
		static GameObject GazeTarget(GameObject screen, string name, float x, float y, float width, float height)
		{
			// The box depth is always 0.2, and width and height come from the caller.
			return Obj(name, screen, x, y, 0).Tag("Button").Layer(MenuLayer).Box(width, height, 0.2f);
		}

		static UI_Button MenuButton(GameObject screen, string name, float x, float y, string label, GameObject commandObject, string command)
		{
			// Every menu button is 1.5×0.6 with a Label child, and its UI_Button gets that label's
			// TextMesh.
			GameObject b = GazeTarget(screen, name, x, y, 1.5f, 0.6f).Shape();
			TextMesh text = Obj("Label", b).Text(label);
			return b.Add<UI_Button>(u => { u.commandObject = commandObject; u.command = command; u.text = text; });
		}

		static UI_Button MenuButton(GameObject screen, string name, float x, float y, string label, GameObject commandObject, string command, float value)
		{
			// This overload builds the same button and then marks its parameter as a float with
			// the given value.
			UI_Button b = MenuButton(screen, name, x, y, label, commandObject, command);
			b.paramTypeFloat = true;
			b.paramFloat = value;
			return b;
		}

		static UI_Slider MenuSlider(GameObject screen, string name, float x, float y, string command)
		{
			// The slider target is 3×0.4 with a Pointer child, and only the command is set here.
			GameObject s = GazeTarget(screen, name, x, y, 3, 0.4f);
			Obj("Pointer", s).Shape();
			return s.Add<UI_Slider>(u => u.command = command);
		}

		static void Start()
		{
			Spawn("GlobalAudio");
			GameObject scripts = Obj("Scripts");
			scripts.Add<FadeInOut>();
			scripts.Add<Switch2D3D>();
			Camera mono, left, right;
			// The head is built at the scene root at height 0.
			Head(null, 0, true, out mono, out left, out right);
			GameObject screen;
			Menu(null, out screen);
			MenuButton(screen, "Button2D", -2, 0, "2D", scripts, "Set2D");
			MenuButton(screen, "Button3D", 0, 0, "3D", scripts, "Set3D");
			MenuButton(screen, "ButtonExit", 2, 0, "Exit", scripts, "Exit");
			// The title's text is "tStart", handed to Translate as it stands.
			Obj("Title", screen, 0, 1.5f, 0).Text("tStart").gameObject.Add<Translate>();
			TextMesh sample = Obj("TranslationSample", screen, 0, -1.5f, 0).Text();
			GameObject tests = Obj("TranslationTest");
			tests.Add<TestTranslation>(t => t.text = sample);
			tests.Add<LanguageOverride>();
			UI_Button next = MenuButton(screen, "TestTranslationButton", 0, -2.5f, "Next text", tests, "TestTrl");
			// paramTypeInt is set, but paramInt is left at its default.
			next.paramTypeInt = true;
		}

		// The credits: each group of lines fades in and out, then the logo, then the hangar.
		static void Credits()
		{
			// MainCamera supplies the view, since the credits build no head.
			Spawn("GlobalAudio");
			MainCamera();
			string[][] lines = { new[] { "A flight-combat game", "of the Great War" }, new[] { "Thank you", "for flying with us" } };
			TextMeshGroup[] groups = new TextMeshGroup[lines.Length];
			for (int i = 0; i < lines.Length; i++)
			{
				// Each group sits 6 units ahead, with its lines stacked one unit apart (y = 0,
				// −1).
				GameObject g = Obj("TextGroup" + i, (Transform)null, 0, 0, 6);
				TextMesh[] texts = new TextMesh[lines[i].Length];
				for (int j = 0; j < texts.Length; j++) texts[j] = Obj("Line" + j, g, 0, -j, 0).Text(lines[i][j]);
				groups[i] = g.Add<TextMeshGroup>(t => t.texts = texts);
			}
			GameObject logo = Obj("Logo", (Transform)null, 0, 1, 6).Shape();
			TextMesh logoText = Obj("LogoText", (Transform)null, 0, -1, 6).Text("The End");
			// Clear until the logo fade shows them.
			logo.GetComponent<Renderer>().material.color = Color.clear;
			// The logo text starts clear, like the logo's material.
			logoText.color = Color.clear;
			// The logo fade starts disabled. CreditsFadeInFadeOut holds it alongside the groups.
			CreditsLogoFadeIn logoFade = Obj("LogoFade").Add<CreditsLogoFadeIn>(c => { c.logo = logo.GetComponent<Renderer>(); c.text = logoText; c.enabled = false; });
			Obj("Credits").Add<CreditsFadeInFadeOut>(c => { c.texts = groups; c.credistLogoFadeIn = logoFade; });
			// The names start 6 below and 8 ahead, and AutomatedScroll moves this transform.
			Transform scroll = Obj("Names", (Transform)null, 0, -6, 8).Text("Pilots, mechanics and testers").transform;
			Obj("Scroller").Add<AutomatedScroll>(a => a.content = scroll);
		}

	}
}
