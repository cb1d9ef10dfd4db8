// The player's part of Unity for this project, not the player: it builds each level's objects as its scene holds
// them, runs frames and reads typed commands. Art is a blank placeholder: textures and sounds have names only.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
	/// <summary>
	/// Level built when any command-line argument is given; Build treats every level other than 1
	/// and 2 as the Tizen sample.
	/// </summary>
	public const int TizenSample = 3;

	/// <summary>
	/// Starts level 1, or the Tizen sample when any argument is given, then runs one command per
	/// input line until input ends.
	/// </summary>
	static void Main(string[] pArgs)
	{
		Start(pArgs.Length > 0 ? TizenSample : 1);
		for (string lLine; (lLine = Console.ReadLine()) != null; )
			Run(lLine);
	}

	/// <summary>
	/// Build is handed to Host before Host.Start asks for a level, and one frame runs before the
	/// first command is read.
	/// </summary>
	public static void Start(int pLevel)
	{
		Host.Levels = Build;
		Host.Start(pLevel);
		Host.Frame();
	}

	public static void Run(string pLine)
	{
		// The limit of 3 keeps the rest of the line as one word, so "type BuyItem red car" passes
		// "red car" whole. A missing word throws an IndexOutOfRangeException, whose message the
		// catch below prints.
		string[] lWords = pLine.Trim().Split(' ', 3);
		try
		{
			switch (lWords[0])
			{
				case "click":
					// The three mouse messages arrive in press-release order, so a GUIItemButton
					// swaps to its selected texture and back, and then GUIItem reports the click
					// to its screen.
					GameObject lItem = Find(lWords[1]);
					Host.Send(lItem, "OnMouseDown");
					Host.Send(lItem, "OnMouseUp");
					Host.Send(lItem, "OnMouseUpAsButton");
					// Only an interactable Button runs onClick; without a Button the comparison to
					// true is false.
					if (lItem.GetComponent<Button>()?.interactable == true)
						lItem.GetComponent<Button>().onClick();
					Host.Frame();
					break;
				case "back":
					// GUIItemsManager reads this through Input.GetKeyDown and acts on it only once
					// its screen has settled.
					Input.escape = true;
					Host.Frame();
					break;
				case "wait":
					Wait(lWords[1]);
					break;
				case "touch":
					Input.mouse = true;
					// "left" presses at x 320 and "right" at x 960 of the 1280-wide screen, which
					// Controls reads as steering left or right for the given seconds.
					Input.mousePosition = new Vector3(lWords[1] == "left" ? Screen.width / 4 : Screen.width * 3 / 4, Screen.height / 2, 0);
					Wait(lWords[2]);
					Input.mouse = false;
					break;
				case "hit":
					// CollisionManager ends the run only while the game is RUNNING and the named
					// object is tagged Obstacle.
					Host.Send(Find("Player"), "OnCollisionEnter", new Collision { gameObject = Find(lWords[1]) });
					Host.Frame();
					break;
				case "pass":
					// The named object's Collider is compared with the two track-end colliders, so
					// passing FirstTrackEnd or SecondTrackEnd shifts that track.
					Host.Send(Find("Player"), "OnTriggerEnter", Find(lWords[1]).GetComponent<Collider>());
					Host.Frame();
					break;
				case "type":
					InputField lField = Find(lWords[1]).GetComponent<InputField>();
					// With no text word the field is cleared. Setting text writes the field's Text
					// child, which onEndEdit then hands to the callback.
					lField.text = lWords.Length > 2 ? lWords[2] : "";
					lField.onEndEdit();
					Host.Frame();
					break;
				case "background":
				case "foreground":
					// "background" sends true and "foreground" sends false as the paused flag;
					// ExternalInterfaceHandler asks for a full-screen ad only when the flag is
					// false.
					Host.Send(null, "OnApplicationPause", lWords[0] == "background");
					Host.Frame();
					break;
				case "show":
					Console.Write(Show());
					break;
				default:
					// An empty line or an unknown word lands here.
					Console.WriteLine("commands: click NAME, back, wait SECONDS, touch left|right SECONDS, hit NAME, pass NAME, type FIELD TEXT, background, foreground, show");
					break;
			}
		}
		catch (Exception lException)
		{
			Console.WriteLine(lException.Message);
		}
	}

	static GameObject Find(string pName)
	{
		// GameObject.Find gives null for a missing name; throwing turns that into the message that
		// Run prints.
		return GameObject.Find(pName) ?? throw new ArgumentException("nothing named " + pName + " is shown");
	}

	static void Wait(string pSeconds)
	{
		// Frames are counted from the fixed deltaTime: "wait 1" runs 1 / 0.02 = 50 frames, while
		// "wait 0.01" rounds 0.5 to even and runs 0 frames. The invariant culture makes "0.5"
		// parse the same way in any locale.
		for (int i = (int)Math.Round(float.Parse(pSeconds, CultureInfo.InvariantCulture) / Time.deltaTime); i > 0; i--)
			Host.Frame();
	}

	public static string Show()
	{
		StringBuilder lShown = new StringBuilder();
		// Each component of each object may give a line, so one object can be listed several
		// times: Next in the menu appears as an item and as a texture.
		foreach (GameObject lObject in Host.Objects)
			foreach (Component lComponent in lObject.GetComponents<Component>())
			{
				string lName = lObject.name;
				// Arms are tried top down and the first match wins, so a GUIItemButton is listed
				// through its GUIItem arm. A TextMesh is left out when its Renderer is disabled,
				// and an AudioSource is listed only while it plays. Components that match no arm
				// give null and no line.
				string lLine = lComponent switch
				{
					GUIItemsManager => "screen " + lName,
					GUIItem => "item " + lName,
					Controls => "player at " + lObject.transform.position,
					DestroyPrefab => "effect " + lName + " at " + lObject.transform.position,
					Transform when lObject.tag == "Obstacle" => "obstacle " + lName + " at " + lObject.transform.position,
					GUIText lText => "text " + lName + ": " + lText.text,
					TextMesh lText when lObject.GetComponent<Renderer>()?.enabled != false => "text " + lName + ": " + lText.text,
					Text lText => "text " + lName + ": " + lText.text,
					GUITexture lTexture => "texture " + lName + ": " + lTexture.texture?.name,
					AudioSource lAudio when lAudio.isPlaying => "audio " + lName + ": " + lAudio.clip.name,
					Button lButton => "button " + lName + ": " + (lButton.interactable ? "enabled" : "disabled"),
					_ => null
				};
				if (lLine != null)
					lShown.AppendLine(lLine);
			}
		return lShown.ToString();
	}

	static void Build(int pLevel)
	{
		// 1 builds the menu and 2 the game; any other number builds the Tizen sample.
		if (pLevel == 1)
			Menu();
		else if (pLevel == 2)
			Game();
		else
			Tizen();
	}

	static GameObject Make(string pName, Transform pParent = null, float pZ = 0)
	{
		// localPosition is set after SetParent, so pZ is an offset from the parent: SecondTrack
		// sits at z 100 and its creation point sits 100 beyond it.
		GameObject lObject = new GameObject(pName);
		lObject.transform.SetParent(pParent);
		lObject.transform.localPosition = new Vector3(0, 0, pZ);
		return lObject;
	}

	static T Add<T>(string pName, Transform pParent = null, float pZ = 0) where T : Component, new()
	{
		return Make(pName, pParent, pZ).AddComponent<T>();
	}

	static GameObject Item(string pName, Transform pScreen)
	{
		return Add<GUIItem>(pName, pScreen).gameObject;
	}

	static GUIText Label(string pName, Transform pScreen)
	{
		return Add<GUIText>(pName, pScreen);
	}

	static Texture2D Art(string pName)
	{
		return new Texture2D { name = pName };
	}

	static AudioClip Sound(string pName)
	{
		return new AudioClip { name = pName };
	}

	static T MakeScreen<T>(string pName, float pEntryDuration) where T : GUIItemsManager, new()
	{
		// The entry duration is how long the screen waits before settling; the 0 given to
		// PauseButtonScreen means no wait.
		T lScreen = Add<T>(pName);
		lScreen._EntryDuration = pEntryDuration;
		return lScreen;
	}

	static void Menu()
	{
		// One-shot sounds play from GameHandler's own AudioSource. Music plays from a child source
		// holding the music clip, which GameHandler's Start plays unless music is switched off.
		GameHandler lHandler = Add<GameHandler>("GameHandler");
		lHandler._Sound = lHandler.gameObject.AddComponent<AudioSource>();
		lHandler._Music = Add<AudioSource>("BackgroundMusic", lHandler.transform);
		lHandler._Music.clip = Sound("music");
		lHandler._ButtonClickSound = Sound("click");
		ScreenManager lScreens = Add<ScreenManager>("ScreenManager");
		GameManager lGame = Add<GameManager>("GameManager");
		lGame._FirstPage = true;
		lGame._screenManager = lScreens;
		LevelManager lLevel = Add<LevelManager>("LevelManager");
		lLevel._firstTrack = Make("FirstTrack").transform;
		lLevel._secondTrack = Make("SecondTrack", null, 100).transform;
		GameObject lCamera = Add<Camera>("Main Camera").gameObject;
		lCamera.AddComponent<ResizingViewport>();
		lCamera.AddComponent<GUICameraMovement>()._Speed = 2;
		lCamera.AddComponent<Rigidbody>();

		MainMenuScreen lMenu = MakeScreen<MainMenuScreen>("MainMenu", 0.5f);
		Transform lRoot = lMenu.transform;
		// Keys are built from the mode names; for example, Easy gives Un_Easy_Best and
		// Un_Easy_Last.
		lMenu._ModeName = new[] { "Easy", "Medium", "Hard" };
		lMenu._BestKeys = lMenu._ModeName.Select(m => "Un_" + m + "_Best").ToArray();
		lMenu._LastPlayKeys = lMenu._ModeName.Select(m => "Un_" + m + "_Last").ToArray();
		lMenu._ModeText = Label("Mode", lRoot);
		lMenu._BestTimeText = Label("BestTime", lRoot);
		lMenu._LastPlayedText = Label("LastPlayed", lRoot);
		lMenu._Next = Add<GUITexture>("Next", lRoot);
		lMenu._NextButton = lMenu._Next.gameObject.AddComponent<GUIItemButton>();
		lMenu._NextTextureNormal = Art("next");
		lMenu._NextTextureHover = Art("next_hover");
		lMenu._Previous = Add<GUITexture>("Previous", lRoot);
		lMenu._PreviousButton = lMenu._Previous.gameObject.AddComponent<GUIItemButton>();
		lMenu._PreviousTextureNormal = Art("previous");
		lMenu._PreviousTextureHover = Art("previous_hover");
		lMenu._alphaTexture = Art("alpha");
		PostEntryMove lMove = Item("Play", lRoot).AddComponent<PostEntryMove>();
		// Play's curve rises from 0 to 1 and falls back by time 2, with straight lines between
		// keys; the Settings scale curve runs 1, 1.2, 1 in the same way.
		lMove._Curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1), new Keyframe(2, 0));
		lMove._MoveDifference = new Vector3(0, 0.05f, 0);
		Item("B_Settings", lRoot).AddComponent<PostEntryScale>()._Curve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1.2f), new Keyframe(2, 1));
		lMenu._RemoveAds = Item("B_RemoveAds", lRoot);
		lMenu._RemoveAdsBg = Add<GUITexture>("RemoveAdsBg", lRoot).gameObject;
		lMenu._RemoveAdsBg.GetComponent<GUITexture>().texture = Art("remove_ads");
		lMenu._LeaderBoard = Item("B_LeaderBoard", lRoot);

		// These screens are templates: ScreenManager.LoadScreen finds one by name and instantiates
		// a copy, so the names must match what LoadScreen is given.
		lScreens._Screens = new[] { lMenu.gameObject, Settings("SettingsScreen", "MainMenu") };
		Add<Loading>("Loading")._ScreenManager1 = lScreens;
		Array.ForEach(lScreens._Screens, Host.Prefab);
	}

	static GameObject Settings(string pName, string pBackScreen)
	{
		// Music, Sound and Back are the names SettingsScreen.OnSelectedEvent tests, so renaming
		// these items stops those choices working.
		SettingsScreen lSettings = MakeScreen<SettingsScreen>(pName, 0.5f);
		lSettings._BackScreen = pBackScreen;
		lSettings._MusicText = Label("MusicText", lSettings.transform);
		lSettings._SoundText = Label("SoundText", lSettings.transform);
		Item("Music", lSettings.transform);
		Item("Sound", lSettings.transform);
		Item("Back", lSettings.transform);
		return lSettings.gameObject;
	}

	static void Game()
	{
		ScreenManager lScreens = Add<ScreenManager>("ScreenManager");
		lScreens._StartScreen = "CountDown_3";
		GameManager lGame = Add<GameManager>("GameManager");
		lGame._screenManager = lScreens;
		// ObstacleCreationManager and LevelManager share one object, named LevelManager, under
		// GameManager.
		ObstacleCreationManager lObstacles = Add<ObstacleCreationManager>("LevelManager", lGame.transform);
		lObstacles._EasyMode = Obstacles("Easy");
		lObstacles._MediumMode = Obstacles("Medium");
		lObstacles._HardMode = Obstacles("Hard");
		LevelManager lLevel = lObstacles.gameObject.AddComponent<LevelManager>();
		lLevel._ObstacleCreationManager = lObstacles;
		lLevel._firstTrack = Make("FirstTrack").transform;
		lLevel._secondTrack = Make("SecondTrack", null, 100).transform;
		lLevel._firstTrackCreationPoint = Make("FirstTrackCreationPoint", lLevel._firstTrack, 100).transform;
		lLevel._secondTrackCreationPoint = Make("SecondTrackCreationPoint", lLevel._secondTrack, 100).transform;
		StatsManager lStats = Add<StatsManager>("StatsManager", lGame.transform);
		lStats._screenManager = lScreens;
		lStats._timerText = Add<TextMesh>("Timer", lStats.transform);
		lStats._bestTimeText = Add<TextMesh>("BestTime", lStats.transform);
		lStats._TotalCoinsText = Add<TextMesh>("Coins", lStats.transform);
		lStats._TotalCoinLabel = Add<TextMesh>("CoinsLabel", lStats.transform);
		lStats._TotalCoinLabel.text = "Coins earned";
		// Coins and CoinsLabel get disabled Renderers, so show leaves them out while the timer and
		// best time appear.
		foreach (TextMesh lText in lStats.GetComponentsInChildren<TextMesh>())
			lText.gameObject.AddComponent<Renderer>().enabled = lText.name != "Coins" && lText.name != "CoinsLabel";
		Add<ContinueManager>("ContinueManager");
		Add<GameSoundManager>("GameSoundManager")._CrashSoud = Sound("crash");
		SpecialEffectsManager lEffects = Add<SpecialEffectsManager>("SpecialEffectsManager");
		lEffects._explosionEffect = Effect("Explosion");
		lEffects._fireEffect = Effect("Fire");
		// The fire effect's RagDollEffect gets a Rigidbody on the fire object itself.
		lEffects._fireEffect.AddComponent<RagDollEffect>()._player = lEffects._fireEffect.AddComponent<Rigidbody>();

		// The hit and pass commands find the player by the name Player. It carries Controls, the
		// Rigidbody whose velocity Controls sets, and CollisionManager.
		Controls lPlayer = Add<Controls>("Player");
		lGame._controls = lPlayer;
		lPlayer.gameObject.AddComponent<Rigidbody>();
		CollisionManager lCollision = lPlayer.gameObject.AddComponent<CollisionManager>();
		lCollision._LevelManager = lLevel;
		lCollision._StatsManager = lStats;
		// Each track end sits at local z 100 of its track, the same place as that track's creation
		// point.
		lCollision._FirstTrackEnd = Add<Collider>("FirstTrackEnd", lLevel._firstTrack, 100);
		lCollision._SecondTrackEnd = Add<Collider>("SecondTrackEnd", lLevel._secondTrack, 100);

		PauseButtonScreen lPauseButton = MakeScreen<PauseButtonScreen>("PauseButtonScreen", 0);
		Item("Pause", lPauseButton.transform);
		PauseScreen lPause = MakeScreen<PauseScreen>("PauseScreen", 0.5f);
		Item("Resume", lPause.transform);
		ContinueAgain lContinue = MakeScreen<ContinueAgain>("Continue", 0.5f);
		lContinue._CoinNeededForContinue = Label("CoinsNeeded", lContinue.transform);
		lContinue._TotalCoins = Label("TotalCoins", lContinue.transform);
		Item("YesBg", lContinue.transform);
		Item("NoBg", lContinue.transform);
		GameOverScreen lGameOver = MakeScreen<GameOverScreen>("GameOverScreen", 0.5f);
		lGameOver._TotalCoins = Label("TotalCoins", lGameOver.transform);
		Item("Restart", lGameOver.transform);
		Item("Home", lGameOver.transform);
		Item("Option", lGameOver.transform);
		lGameOver._Loading = Make("Loading");
		lGameOver._Loading.AddComponent<Loading>();
		Host.Prefab(lGameOver._Loading);

		// Each countdown names the next screen in _OnFinishLoadScreen: CountDown_3, CountDown_2,
		// CountDown_1, GO, then PauseButtonScreen, with entry durations 1, 1, 1 and 0.5. The
		// settings copy here returns to GameOverScreen.
		lScreens._Screens = new[]
		{
			CountDown("CountDown_3", CountDownScreen.eCountDown.THREE, "CountDown_2", 1), CountDown("CountDown_2", CountDownScreen.eCountDown.TWO, "CountDown_1", 1),
			CountDown("CountDown_1", CountDownScreen.eCountDown.ONE, "GO", 1), CountDown("GO", CountDownScreen.eCountDown.GO, "PauseButtonScreen", 0.5f),
			lPauseButton.gameObject, lPause.gameObject, lContinue.gameObject, lGameOver.gameObject, Settings("SettingsScreenFromGamePage", "GameOverScreen")
		};
		Array.ForEach(lScreens._Screens, Host.Prefab);
	}

	static LevelData[] Obstacles(string pMode)
	{
		// Three obstacles per mode, named EasyObstacle1 to EasyObstacle3 and so on, tagged
		// Obstacle so that CollisionManager and show treat them as obstacles.
		return Enumerable.Range(1, 3).Select(i =>
		{
			GameObject lObstacle = Make(pMode + "Obstacle" + i);
			lObstacle.tag = "Obstacle";
			Host.Prefab(lObstacle);
			return new LevelData { _Name = lObstacle.name, _ObstacleToLoad = lObstacle };
		}).ToArray();
	}

	static GameObject Effect(string pName)
	{
		GameObject lEffect = Make(pName);
		lEffect.AddComponent<DestroyPrefab>()._duration = 2;
		Host.Prefab(lEffect);
		return lEffect;
	}

	static GameObject CountDown(string pName, CountDownScreen.eCountDown pCountDown, string pNext, float pEntryDuration)
	{
		CountDownScreen lCountDown = MakeScreen<CountDownScreen>(pName, pEntryDuration);
		lCountDown._CountDown = pCountDown;
		lCountDown._OnFinishLoadScreen = pNext;
		// Each clip is named after its screen in lower case, for example countdown_3.
		lCountDown._CountDownClip = Sound(pName.ToLower());
		return lCountDown.gameObject;
	}

	static void Tizen()
	{
		// The button and field names are what the click and type commands use, and each is bound
		// to one of TizenSampleApp's methods.
		TizenSampleApp lApp = Add<TizenSampleApp>("TizenSampleApp");
		AddButton("Countries", lApp.getMcclist);
		AddButton("MncList", lApp.getMnclist);
		AddButton("ItemList", lApp.getItemList);
		AddButton("PurchasedList", lApp.getPurchasedList);
		AddButton("Buy", lApp.doBuying);
		AddField("MCC", lApp.userMccInput);
		AddField("MNC", lApp.userMncInput);
		AddField("GrpIdInput", lApp.userGrpIdInput);
		AddField("ItemTypeCode", lApp.userItemTypeCode);
		AddField("BuyItem", lApp.userBuyItemNameInput);
	}

	static void AddButton(string pName, Action<Button> pOnClick)
	{
		Button lButton = Add<Button>(pName);
		// The closure captures lButton, so each callback receives the button it belongs to.
		lButton.onClick = () => pOnClick(lButton);
	}

	static void AddField(string pName, Action<Text> pOnEndEdit)
	{
		InputField lField = Add<InputField>(pName);
		// The text and placeholder live on child objects such as MCCText and MCCPlaceholder, so
		// "type MCC 310" fills MCCText.
		lField.textComponent = Add<Text>(pName + "Text", lField.transform);
		lField.placeholder = Add<Text>(pName + "Placeholder", lField.transform);
		lField.placeholder.GetComponent<Text>().text = "Enter text...";
		lField.onEndEdit = () => pOnEndEdit(lField.textComponent);
	}
}
