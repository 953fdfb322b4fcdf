using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The InGame scene's uGUI: the HUD, the pause panel, the question screen, the floating coin text
/// and the banners, as the scene hands them over.
/// </summary>
public static class InGameUI
{
	public static void Build()
	{
		Transform canvas = new GameObject("Canvas").transform;

		// Child 16: the banner texts; child 17, child 0: the coin text; child 18: the shot buttons.
		GameObject hud = Scenes.Panel("InGameScreen", canvas, 18, "run", "loft", "sidechange", "pause", "continuechallenge");
		foreach (string shot in new[] { "lefttop", "leftmiddle", "leftbottom", "righttop", "rightmiddle", "rightbottom" })
			Scenes.Button(shot, hud.transform.GetChild(18));

		// The pause panel and the question screen start hidden.
		Scenes.Panel("PauseScreen", canvas, -1, "resume", "mainmenupause", "help", "sound1", "music1", "scoreboard", "quitpause").transform.localScale = Vector3.zero;

		GameObject question = Scenes.Panel("QuestionScreen", canvas, 9, "questionhome");
		question.transform.localScale = Vector3.zero;
		Transform holder = question.transform.GetChild(10);
		QuestionScreenControl quiz = question.AddComponent<QuestionScreenControl>();
		// OnQuestionButtonClick checks type 0 against the first answer, 1 the fourth, 2 the second
		// and 3 the third, so the buttons in screen order send 0, 2, 3 and 1.
		quiz.TeamButton = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			int answer = new[] { 0, 2, 3, 1 }[i];
			quiz.TeamButton[i] = Scenes.Child("answer" + i, holder, true);
			quiz.TeamButton[i].AddComponent<Button>().onClick.AddListener(() => quiz.OnQuestionButtonClick(answer));
		}
		quiz.toastObject = Scenes.Child("toast", holder, true);
		quiz.toastObject.transform.localScale = Vector3.zero;
		quiz.points = Scenes.Child("points", holder).AddComponent<Text>();

		GameObject coins = Scenes.Child("MovetheText", canvas);
		coins.AddComponent<Text>();
		coins.AddComponent<MovetheText>();
		coins.transform.localScale = Vector3.zero;

		GameObject banners = Scenes.Child("Banners", canvas);
		Animation slide = banners.AddComponent<Animation>();
		slide.clip = new AnimationClip { name = "movethebanner", length = 1 };
		banners.AddComponent<Banners>().movethebanner = slide;
	}
}
