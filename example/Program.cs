// The example host: it builds the phone's scene in code (the objects, their components and the
// wiring that a scene would hold), runs its frames and takes the user's input as typed commands,
// one a line, from standard input. After each command it prints what the screen shows.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Phone
{
	public const float DialAtRest = 180;
	public static readonly Vector2 Centre = new Vector2(Screen.width / 2f, Screen.height / 2f);

	public Camera cam;
	public GameObject dialCanvas, settingsButton, hintCanvas;
	public Text number, soundText;
	public Toggle cameraToggle, dialToggle;
	public NewBehaviourScript dial;
	public Like_Button rating;
	Image soundSwitch;
	Sprite empty, full;

	public Phone() { Build(); }

	/// <summary>Builds the scene anew with what is saved, as when the app is opened, and runs its first frame.</summary>
	void Build()
	{
		Engine.objects.Clear();
		Input.touches = new Touch[0];
		cam = Make("Main Camera", 240, 200, -60).AddComponent<Camera>();
		foreach (var sound in "Sounds Sounds2 Star Sound DialOff Sound1_1 Sound1_2 Sound2_1 Sound2_2 Sound3_1 Sound3_2 Sound4_1 Sound4_2 Sound4_3".Split(' '))
			Make(sound, 0, 0, 0).AddComponent<AudioSource>();
		Find("Sounds2").GetComponent<AudioSource>().volume = 0.2f;
		Add<Sound>(Find("Sound"));

		// The phone stands in front of its dial and catches taps there until its collider is off.
		var phone = Make("Cylinder003", 240, 400, 300);
		phone.AddComponent<SphereCollider>().radius = 250;
		var handset = Make("Handset", 240, 720, 300);
		handset.AddComponent<BoxCollider>().size = new Vector3(300, 80, 60);

		// The holes lie round the screen centre, 20 degrees apart clockwise from "0" to "#", and the
		// finger stop 35 degrees after "#", nearer the camera; neighbours overlap, so a finger dragged
		// clockwise from a hole to the stop always meets a collider, and reaches the stop only past
		// the angles at which the dial clicks.
		string holes = "0987654321*#";
		for (int i = 0; i < holes.Length; i++)
			Hole(holes[i].ToString(), -100 + 20 * i, 400, 65);
		Hole("Capsule", 155, 200, 30);

		dialCanvas = Make("DialCanvas", 0, 0, 0, false);
		number = Make("TextNumber", 0, 0, 0).AddComponent<Text>();
		settingsButton = Make("Settings", 0, 0, 0);
		cameraToggle = Make("CameraToggle", 0, 0, 0).AddComponent<Toggle>();
		dialToggle = Make("DialToggle", 0, 0, 0).AddComponent<Toggle>();

		var g4 = Make("g4", 240, 400, 400);
		g4.transform.eulerAngles = new Vector3(0, DialAtRest, 0);
		dial = Add<NewBehaviourScript>(g4);
		dial.enabled = false;
		dial.cam = cam;
		dial.Toggle = dialToggle;
		dial.TextNumber = number;
		var move = Add<MoveCamera>(phone);
		move.cam = cam;
		move.pos = new Vector3(240, 400, -40);
		move.rot = new Quaternion(0.2588f, 0, 0, 0.9659f);
		move.Speed = 10;
		move._canvas = dialCanvas;
		move.trybka = handset;
		move.Toggle = cameraToggle;
		move.But_Setting = settingsButton;
		cameraToggle.onValueChanged.AddListener(move.SetCameraAnimatio);
		dialToggle.onValueChanged.AddListener(dial.SetDialAnimation);

		soundText = Make("SoundText", 0, 0, 0).AddComponent<Text>();
		soundText.text = "Sound - On";
		var bar = Make("SoundScrollbar", 0, 0, 0);
		bar.AddComponent<Scrollbar>();
		soundSwitch = bar.AddComponent<Image>();
		soundSwitch.color = Color.green;
		Add<SettingScrollbar>(bar).text = soundText;

		// The rating panel: blank placeholder sprites for the empty and the full star.
		empty = new Sprite();
		full = new Sprite();
		var stars = new Button[5];
		for (int n = 0; n < 5; n++)
		{
			var star = Make("Star" + (n + 1), 0, 0, 0);
			star.AddComponent<Image>().sprite = empty;
			Stars(Add<Like_Button>(star));
			Add<StarsSound>(star).Click = Find("Star");
			stars[n] = star.AddComponent<Button>();
		}
		for (int n = 1; n <= 5; n++)
		{
			int count = n;
			stars[n - 1].onClick.AddListener(() =>
			{
				for (int i = 0; i < 5; i++)
					if (i < count) stars[i].GetComponent<Like_Button>().SetStar2();
					else stars[i].GetComponent<Like_Button>().SetStar1();
				stars[count - 1].GetComponent<Like_Button>().SetStars(count);
			});
		}
		rating = Stars(Add<Like_Button>(Make("Rating", 0, 0, 0)));
		rating.but1 = stars[0];
		rating.but2 = stars[1];
		rating.but3 = stars[2];
		rating.but4 = stars[3];
		rating.but5 = stars[4];
		Button("OK", rating.GoSiteORExit);
		Button("Cancel", rating.Cancel);
		Button("Like", rating.GoGP_Like);
		Button("Buy", rating.GoGP_Buy);
		Button("Delete", dial.DelNumber);
		Button("Back", () => { move.RuletkaFalse(g4); dialCanvas.SetActive(false); });

		// The first-run hint lies in front of everything, across the whole screen.
		foreach (var picture in "Im1_1 Im1_2 Im2_1 Im2_2".Split(' '))
			Make(picture, 0, 0, 0, picture.StartsWith("Im1"));
		hintCanvas = Make("HintCanvas", 0, 0, 0, false);
		var hint = Make("TR", 240, 400, 0);
		hint.AddComponent<BoxCollider>().size = new Vector3(480, 800, 10);
		Add<TR>(hint).Canvas = hintCanvas;
		Engine.RunFrame();
	}

	public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }

	static GameObject Make(string name, float x, float y, float z, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	/// <summary>Adds the script, its GameObject fields set to the objects of those names, as a scene references them.</summary>
	static T Add<T>(GameObject o) where T : MonoBehaviour, new()
	{
		var script = o.AddComponent<T>();
		foreach (var field in typeof(T).GetFields())
			if (field.FieldType == typeof(GameObject) && Find(field.Name) != null) field.SetValue(script, Find(field.Name));
		return script;
	}

	static void Hole(string name, float degrees, float z, float radius)
	{
		double angle = degrees * Math.PI / 180;
		Make(name, Centre.x + 150 * (float)Math.Sin(angle), Centre.y + 150 * (float)Math.Cos(angle), z).AddComponent<SphereCollider>().radius = radius;
	}

	Like_Button Stars(Like_Button like)
	{
		like.star1 = empty;
		like.star2 = full;
		return like;
	}

	static void Button(string name, Action onClick) { Make(name, 0, 0, 0).AddComponent<Button>().onClick.AddListener(onClick); }

	public void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0])
		{
			case "tap": Tap(Point(words)); break;
			case "touch": Touch(Point(words)); break;
			case "release": Release(); break;
			case "dial": Dial(words[1]); break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode>(words[1]);
				Engine.RunFrame();
				Input.keyDown = KeyCode.None;
				break;
			case "frames": for (int i = int.Parse(words[1]); i > 0; i--) Engine.RunFrame(); break;
			case "click": Click(words[1]); break;
			case "toggle":
				(words[1] == "camera" ? cameraToggle : words[1] == "dial" ? dialToggle : null).isOn = words[2] == "on";
				Engine.RunFrame();
				break;
			case "slide": Slide(float.Parse(words[1])); break;
			case "restart": Build(); break;
			default: Console.WriteLine("unknown command: " + line); return;
		}
		Console.WriteLine(View());
	}

	static Vector2 Point(string[] words)
	{
		if (words.Length > 2) return new Vector2(float.Parse(words[1]), float.Parse(words[2]));
		var position = Find(words[1]).transform.position;
		return new Vector2(position.x, position.y);
	}

	/// <summary>The mouse pressed and let go: OnMouseDown and OnMouseUp go to the object that the ray hits.</summary>
	void Tap(Vector2 point)
	{
		RaycastHit hit;
		var target = Physics.Raycast(cam.ScreenPointToRay(point), out hit) ? hit.collider.gameObject : null;
		target?.SendMessage("OnMouseDown");
		Engine.RunFrame();
		target?.SendMessage("OnMouseUp");
		Engine.RunFrame();
	}

	/// <summary>One frame with a finger held at the point; it stays held until released.</summary>
	static void Touch(Vector2 point)
	{
		Input.touches = new[] { new Touch { position = point } };
		Engine.RunFrame();
	}

	/// <summary>The finger lifted: frames until the dial is at rest, and one more so that it takes the next digit.</summary>
	void Release()
	{
		Input.touches = new Touch[0];
		for (int i = 0; i < 1000 && Math.Abs(dial.transform.eulerAngles.y - DialAtRest) > 0.01; i++)
			Engine.RunFrame();
		Engine.RunFrame();
	}

	/// <summary>A finger put on the hole and dragged clockwise round the screen centre to the stop, then lifted.</summary>
	void Dial(string digit)
	{
		var hole = Find(digit).transform.position;
		float from = Degrees(hole), turn = ((Degrees(Find("Capsule").transform.position) - from) % 360 + 360) % 360;
		double radius = Math.Sqrt((hole.x - Centre.x) * (hole.x - Centre.x) + (hole.y - Centre.y) * (hole.y - Centre.y));
		int steps = (int)Math.Ceiling(turn / 2.5);
		for (int i = 0; i <= steps; i++)
		{
			double angle = (from + turn * i / steps) * Math.PI / 180;
			Touch(new Vector2(Centre.x + (float)(radius * Math.Sin(angle)), Centre.y + (float)(radius * Math.Cos(angle))));
		}
		Release();
	}

	static float Degrees(Vector3 point) { return (float)(Math.Atan2(point.x - Centre.x, point.y - Centre.y) * 180 / Math.PI); }

	/// <summary>The pointer click on the button, then its onClick; "stars" opens the rating panel.</summary>
	void Click(string name)
	{
		if (name == "stars") rating.startStar();
		else
		{
			var button = Find(name);
			button.GetComponent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData());
			button.GetComponent<Button>().onClick.Invoke();
		}
		Engine.RunFrame();
	}

	/// <summary>The sound scrollbar dragged to the value and let go.</summary>
	void Slide(float value)
	{
		var bar = Find("SoundScrollbar");
		bar.GetComponent<Scrollbar>().value = value;
		bar.GetComponent<IDragHandler>().OnDrag(new PointerEventData());
		bar.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
		Engine.RunFrame();
	}

	public string View()
	{
		string stars = "";
		foreach (var button in new[] { rating.but1, rating.but2, rating.but3, rating.but4, rating.but5 })
			stars += button.GetComponent<Image>().sprite == full ? "*" : ".";
		string hint = hintCanvas.activeSelf ? (Find("Im1_1").activeSelf ? "shown, pictures 1" : "shown, pictures 2") : "hidden";
		return $"number \"{number.text}\" | camera {cam.transform.position} {cam.transform.rotation} | hint {hint}"
			+ $" | dial canvas {Shown(dialCanvas)} | settings button {Shown(settingsButton)} | stars [{stars}]"
			+ $" | {soundText.text} ({(soundSwitch.color.Equals(Color.green) ? "green" : "red")}) | dial turning {(dial.GetDialAnimation() ? "on" : "off")}";
	}

	static string Shown(GameObject o) { return o.activeSelf ? "shown" : "hidden"; }

	static void Main()
	{
		var phone = new Phone();
		Console.WriteLine(phone.View());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				phone.Run(line);
			}
			catch (Exception)
			{
				Console.WriteLine("cannot do: " + line);
			}
		}
	}
}
