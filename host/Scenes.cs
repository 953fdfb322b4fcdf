using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes as the player would load them: only the objects the scripts find by type, name or
/// tag, with the Inspector values they need. Panels are plain objects with ButtonScript, named as
/// GameManager.assignInstanceToObject maps them; the children the code reaches by index are
/// placeholders, and each panel's buttons sit under a holder after them.
/// </summary>
public static class Scenes
{
	public static void Build(string name)
	{
		if (name == "MainMenu")
			MainMenu();
		else if (name == "InGame")
		{
			Prefabs();
			InGameUI.Build();
			InGameScene.Build();
		}
	}

	static readonly string[] teams = { "india", "pakistan", "southafrica", "westindies", "australia", "england", "newzealand", "srilanka" };
	// playteamselection swaps indexes 1 and 4, so on the quick-play strip the card named pakistan
	// gives AUSTRALIA and the one named australia gives PAKISTAN; each card shows the team it gives.
	static readonly string[] quickPlayCards = { "INDIA", "AUSTRALIA", "SOUTH AFRICA", "WEST INDIES", "PAKISTAN", "ENGLAND", "NEW ZEALAND", "SRI LANKA" };

	static void MainMenu()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject manager = new GameObject("GameManager");
		for (int i = 0; i < 4; i++)
			Child("child" + i, manager.transform, true);
		manager.transform.GetChild(3).gameObject.AddComponent<GUIManager>();
		GameManager gm = manager.AddComponent<GameManager>();
		gm.loadingPrefab = Resources.Load<GameObject>("Prefabs/LoadingScreen");
		gm.loadingTexture = Resources.Load<Texture2D>("loading");
		manager.AddComponent<MySound>();
		manager.AddComponent<BGSound>();
		manager.AddComponent<Store>();
		manager.AddComponent<AnimationManager>();
		manager.AddComponent<SpinWheelTimerCalculation>();
		manager.AddComponent<BlackLayerTeamDisable>();
		manager.AddComponent<BlackLayerTeamDisable1>();

		Transform canvas = new GameObject("Canvas").transform;
		GameObject menu = Panel("MainMenuScreen", canvas, 13, "quickplay", "offlinebtn", "challenges", "tournament", "playmainmenu",
			"settings", "help", "credit", "shop", "achivement", "spinwheelbtn", "leaderboardbutton", "share", "watchad",
			"googleplaygame", "btnrate", "closemenu", "exit");
		Label("playermoneytext", menu.transform.GetChild(14));
		Panel("SplashScreen", canvas, -1);
		Panel("SelectOverScreen", canvas, -1, "twoovers", "fiveovers", "tenovers", "twentyovers", "backbtn");
		TeamScreen("SelectTeamScreen", canvas, quickPlayCards, "nextplayerteam", "previousplayerteam", "playteamselection", "backbtn");
		TeamScreen("SelectTournamentTeamScreen", canvas, null, "nextplayerteam", "previousplayerteam", "playtournamentteamselect", "backtournament");
		Panel("SelectOpponentScreen", canvas, 6, "nextteam", "previousteam", "playopponentselection", "backbtn");
		Panel("SettingScreen", canvas, 3, "sound", "music", "tutorial", "backsettings");
		Panel("HelpScreen", canvas, -1);
		Panel("CreditScreen", canvas, -1);
		Panel("ShopScreen", canvas, 3, "btnCoin", "shopback");
		Panel("AchievementScreen", canvas, -1);
		Panel("ExitScreen", canvas, -1, "yes", "no");
		Panel("LeaderboardScreen", canvas, 4, "leaderbordback", "backbtnleaderboard");
		// Child 4 is the spin button, hooked by SpinWheelTimerCalculation; child 5 the time left.
		GameObject spin = Panel("SpinWheelScreen", canvas, 8, "okbtn", "okay", "backspeenwheel").transform.GetChild(4).gameObject;
		spin.name = "spin";
		spin.AddComponent<Button>();
		// Levels 1..25 are children 5..29; child 30 is the challenge popup, its Play button child 3,
		// hidden until a level that is open is chosen.
		Transform challenges = Panel("ChallengeLevelScreen", canvas, 30, "closebtn", "backchallengeselection").transform;
		challenges.GetChild(30).localScale = Vector3.zero;
		string[] levels = new string[25];
		for (int i = 0; i < 25; i++)
			levels[i] = "level" + (i + 1);
		Named(challenges, 5, levels);
		Named(challenges.GetChild(30), 3, "playchallegemode");
		Panel("tournamentteemhierachy", canvas, 35, "playtournamentstartscreen", "backbtntournamentstart");
	}

	// The match's prefabs: under each root (not a panel itself) child 0 is the screen, whose
	// indexed children are placeholders; the selection rows "0".."10" are children 2..12.
	static void Prefabs()
	{
		string[] rows = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };
		Prefab("batsmanselectionscreen", 20, rows, "playbatsmanselection");
		Prefab("bowlerselectionscreen", 19, rows, "playbowlerselection");
		Prefab("inningsendscreen", 10, null, "playinningsend");
		Prefab("battingTutorialObj", 5, null, "nexttutorialbutton");
		Prefab("bowlingtutorialObj", 5, null, "nextbowlingtutbutton");
		GameObject youwin = Prefab("youwin", 14, null, "winhome", "replay", "retry", "mainmenu", "overmenu", "btnnext",
			"closebtnwin", "questionhome", "challengehome");
		// The result's banners: won, lost, every challenge cleared, the tournament won.
		string[] banners = { "winbanner", "losebanner", "allchallengesbanner", "tournamentwinbanner" };
		int[] bannerChildren = { 2, 3, 12, 13 };
		for (int i = 0; i < 4; i++)
			youwin.transform.GetChild(0).GetChild(bannerChildren[i]).name = banners[i];
		// A lost challenge shows child 11 with the paid retry; it opens the challenge popup, child
		// 10, whose Play button is child 3.
		Named(youwin.transform.GetChild(0).GetChild(11), 0, "btnretri");
		Named(youwin.transform.GetChild(0).GetChild(10), 3, "playchallengewin");
	}

	static GameObject Prefab(string name, int lastIndex, string[] rows, params string[] buttons)
	{
		GameObject root = new GameObject(name);
		root.SetActive(false);
		GameObject screen = Child("screen", root.transform);
		for (int i = 0; i <= lastIndex; i++)
			Child("child" + i, screen.transform, true);
		if (rows != null)
			Named(screen.transform, 2, rows);
		GameObject holder = Child("buttons", screen.transform);
		foreach (string b in buttons)
			Button(b, holder.transform);
		Resources.Prefabs["Prefabs/" + name] = root;
		return root;
	}

	// Team screens: the cards, named as the team buttons, are the children of child 6; each card's
	// child 0 is its black layer. Labelled cards carry the team they show as their text.
	static void TeamScreen(string name, Transform canvas, string[] labels, params string[] buttons)
	{
		GameObject screen = Panel(name, canvas, 20, buttons);
		Transform cards = screen.transform.GetChild(6);
		for (int i = 0; i < teams.Length; i++)
		{
			GameObject card = Button(teams[i], cards);
			if (labels != null)
				card.AddComponent<Text>().text = labels[i];
		}
	}

	internal static GameObject Child(string name, Transform parent, bool placeholder = false)
	{
		GameObject go = placeholder ? GameObject.Placeholder(name) : new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent);
		return go;
	}

	// A screen panel: children 0..lastIndex as placeholders, then the holder of its buttons.
	internal static GameObject Panel(string name, Transform parent, int lastIndex, params string[] buttons)
	{
		GameObject panel = Child(name, parent);
		for (int i = 0; i <= lastIndex; i++)
			Child("child" + i, panel.transform, true);
		GameObject holder = Child("buttons", panel.transform);
		foreach (string b in buttons)
			Button(b, holder.transform);
		panel.AddComponent<ButtonScript>();
		return panel;
	}

	// Indexed placeholder children, from child first on, that are buttons of these names.
	static void Named(Transform parent, int first, params string[] names)
	{
		for (int i = 0; i < names.Length; i++)
		{
			GameObject button = parent.GetChild(first + i).gameObject;
			button.name = names[i];
			button.AddComponent<Button>();
			button.AddComponent<ButtonScript>();
		}
	}

	internal static GameObject Button(string name, Transform parent)
	{
		GameObject button = Child(name, parent, true);
		button.AddComponent<Button>();
		button.AddComponent<ButtonScript>();
		return button;
	}

	internal static Text Label(string name, Transform parent)
	{
		GameObject label = Child(name, parent);
		Text text = label.AddComponent<Text>();
		label.AddComponent<ButtonScript>();
		return text;
	}
}
