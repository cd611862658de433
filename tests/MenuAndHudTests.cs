/*
 * Exercises the menu, display, timer, pause and screenshot scripts. Each test makes a component,
 * wires its GUIText or other fields, starts it, then advances time, presses keys or clicks. It
 * asserts on text, enabled flags, labels and the loaded level. Times are checked just before and
 * just after each expected change.
 */
using System;
using System.IO;
using System.Linq;
using StbImageSharp;
using UnityEngine;
using Xunit;

public class MenuAndHudTests : SceneTest
{
	[Fact]
	public void SplashAndMenuButtonsLoadTheirLevels()
	{
		On(Make<Splash>());
		// The splash loads level 1 at about five seconds, checked at 4.9 and 5.1.
		Host.Run(4.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
		On(Make<LoadStage>());
		// The click here loads level 1, and the next one loads level 0.
		Host.MouseDown(100, 405);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Host.MouseDown(255, 405);
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);
		On(Make<StartStage>());
		Host.MouseDown(Screen.width / 2.3f + 5, 405);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(typeof(newTimer))]
	[InlineData(typeof(newTimer3))]
	[InlineData(typeof(newTimer4))]
	[InlineData(typeof(newTimer5))]
	[InlineData(typeof(newTimer6))]
	[InlineData(typeof(newTimer7))]
	[InlineData(typeof(newTimer8))]
	[InlineData(typeof(newTimer9))]
	[InlineData(typeof(newTimer10))]
	[InlineData(typeof(db))]
	public void ClocksCountDownASecondEachSecondThenEndTheRound(Type type)
	{
		// Starting from level 2 lets the final check see the load of level 0 as a change.
		Application.LoadLevel(2);
		Host.Frame();
		Component clock = Make(type.Name, type).GetComponent(type);
		GUIText time = Text(), outOfTime = Text("Out of time");
		Set(clock, "timerText", time);
		Set(clock, "outOfTime", outOfTime);
		// Sixty-five seconds less one per whole second elapsed reads 1:04 after 1.5 s and 0:03
		// after 62.5 s; at 64.5 s roundTime rests at 1, and the out-of-time text has replaced the
		// clock.
		Set(clock, "roundTime", 65f);
		On(clock);
		Host.Run(1.5f);
		Assert.Equal("1:04", time.text);
		Host.Run(61);
		Assert.Equal("0:03", time.text);
		Assert.True(time.enabled);
		Assert.False(outOfTime.enabled);
		Host.Run(2);
		Assert.False(time.enabled);
		Assert.True(outOfTime.enabled);
		Assert.Equal(1f, Get(clock, "roundTime"));
		// About four seconds after the round ends, level 0 loads.
		Host.Run(4.1f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Timer1RunsOutOfTimeAfter180Seconds()
	{
		timer1 timer = On(Make<timer1>(typeof(GUIText), typeof(countdownTimer1)));
		// The text stays blank at 179.5 seconds and shows the message at 180.5.
		Host.Run(179.5f);
		Assert.Equal("", timer.guiText.text);
		Host.Run(1);
		Assert.Equal("You Ran Out of Time!", timer.guiText.text);
	}

	[Theory]
	[InlineData(typeof(RoundDisappear))]
	[InlineData(typeof(RoundDisappear4))]
	[InlineData(typeof(RoundDisappear6))]
	[InlineData(typeof(RoundDisappear7))]
	[InlineData(typeof(RoundDisappear8))]
	[InlineData(typeof(RoundDisappear9))]
	[InlineData(typeof(RoundDisappear10))]
	[InlineData(typeof(roundDisappear1))]
	[InlineData(typeof(roundDisappear2))]
	[InlineData(typeof(rounddisappear3))]
	public void BannersShowTheRoundThenThePoints(Type type)
	{
		Component banner = Make(type.Name, type).GetComponent(type);
		GUIText round = Text("Round"), points = Text("Points");
		// The GUIText field named GetPoints gets the points text; every other GUIText field gets
		// the round text.
		foreach (var field in type.GetFields().Where(f => f.FieldType == typeof(GUIText)))
		{
			field.SetValue(banner, field.Name == "GetPoints" ? points : round);
		}
		On(banner);
		// The round text is destroyed and the points text shown between 1.9 and 2.1 seconds; two
		// seconds later the points text is destroyed too.
		Host.Run(1.9f);
		Assert.True(round);
		Assert.False(points.enabled);
		Host.Run(0.2f);
		Assert.False(round);
		Assert.True(points.enabled);
		Host.Run(2);
		Assert.False(points);
	}

	[Fact]
	public void PromptTellsTheGoal()
	{
		On(Make<prompt>());
		Host.Frame();
		Assert.Equal(new[] { "Kill the zombies and get to the portal!" }, Host.Labels);
	}

	[Fact]
	public void FrameRateTogglesOnZeroAndScoresShowTheKills()
	{
		FPSCounter fps = On(Make<FPSCounter>());
		Host.Frame();
		Assert.Equal("", fps.guiText.text);
		// Key 0 toggles the readout on and off; with timeScale at 0 it reads 0.
		Host.Press("0");
		Host.Frame();
		Assert.Equal("50", fps.guiText.text);
		Time.timeScale = 0;
		Host.Frame();
		Assert.Equal("0", fps.guiText.text);
		Host.Press("0");
		Host.Frame();
		Assert.Equal("", fps.guiText.text);

		FPSPlayer1 player = Make<FPSPlayer1>();
		player.healthtext = Text();
		player.killpoints = Text();
		player.raisePoints = 10;
		player.kills = false;
		HighScore high = Make<HighScore>();
		high.highScore = Text();
		high.raisedScore = player;
		extraKillPoints extra = Make<extraKillPoints>();
		extra.Score2 = player;
		On(player);
		On(high);
		On(extra);
		EnemyAI.count = 2;
		OldEnemyAI.count = 5;
		Host.Frame();
		Assert.Equal("Your Score2022222", high.highScore.text);
		Assert.Equal("KillPoints: 600", player.killpoints.text);
	}

	[Fact]
	public void PauseTurnsTargetsOffAndOn()
	{
		GameObject menu = Make("Menu", typeof(DisableComponentOnPause), typeof(EnableWhenPaused), typeof(HideGuiWhenPaused), typeof(GUIText), typeof(GUITexture), typeof(Splash), typeof(prompt));
		Splash splash = menu.GetComponent<Splash>();
		prompt pausePrompt = menu.GetComponent<prompt>();
		pausePrompt.enabled = false;
		menu.GetComponent<DisableComponentOnPause>().behaviours = new MonoBehaviour[] { splash };
		menu.GetComponent<EnableWhenPaused>().target = pausePrompt;
		menu.active = true;
		// DidPause true turns the listed behaviours off, the target on and the GUIText and
		// GUITexture off; false reverses each of these.
		menu.SendMessage("DidPause", true);
		Assert.False(splash.enabled);
		Assert.True(pausePrompt.enabled);
		Assert.False(menu.GetComponent<GUIText>().enabled);
		Assert.False(menu.GetComponent<GUITexture>().enabled);
		menu.SendMessage("DidPause", false);
		Assert.True(splash.enabled);
		Assert.False(pausePrompt.enabled);
		Assert.True(menu.GetComponent<GUIText>().enabled);
		Assert.True(menu.GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void KWritesA640By480ScreenshotIntoDocuments()
	{
		string folder = Path.Combine(Application.dataPath, "Documents");
		// Old screenshots are deleted first, so Single finds only the one written by the k press.
		foreach (string old in Directory.GetFiles(folder, "*.png")) File.Delete(old);
		screenshot_177 shooter = On(Make<screenshot_177>(typeof(Camera)));
		Host.Frame();
		Assert.Empty(Directory.GetFiles(folder, "*.png"));
		Host.Press("k");
		Host.Frame();
		string shot = Directory.GetFiles(folder, "*.png").Single();
		// The file name begins with Undead killer and the day in dd-MM-yyyy form.
		Assert.StartsWith("Undead killer" + DateTime.Now.ToString("dd-MM-yyyy"), Path.GetFileName(shot));
		// StbImageSharp decodes the PNG to check its size; the camera's target texture must be
		// back to null after the capture.
		ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(shot));
		File.Delete(shot);
		Assert.Equal(640, image.Width);
		Assert.Equal(480, image.Height);
		Assert.Null(shooter.camera.targetTexture);
	}
}
