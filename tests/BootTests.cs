// Boot, options, menus, starting a round, heading, screen dressing and the rules they rest on.
using System;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void BootReadsOptionsForcesDemoChoicesPlaysMenuMusicAndLoadsDemoIntro()
    {
        // Boot keeps the saved go_hud of 0, but the saved turret and difficulty give way to the
        // demo's fixed choices (2, 3, 1).
        PlayerPrefs.SetInt("go_hud", 0);
        PlayerPrefs.SetInt("Player Turret", 4);
        PlayerPrefs.SetString("Game Difficulty", "expert");
        var game = Program.FirstScene();
        Host.Step();

        Assert.Same(game, GameManager.instance);
        Assert.Equal(0, GameManager.go_hud);
        Assert.True(GameManager.DEMO);
        Assert.Equal((2, 3, 1), (GameManager.sel_turret, GameManager.sel_env, GameManager.sel_diff));
        // Menu music plays from the first step, Demo_Intro loads between 1.9 and 2.1 s, and
        // GameManager.instance outlives the load.
        Assert.True(game.MenuAudio.audio.isPlaying);
        Host.Run(1.9f);
        Assert.Null(Host.LoadedLevel);
        Host.Run(0.2f);
        Assert.Equal("Demo_Intro", Host.LoadedLevel);
        Assert.True(GameManager.instance);
    }

    /// <summary>
    /// Each row pairs an option arrow script, the number in its item's and arrows' names, and the
    /// name shared by the GameManager static field and the PlayerPrefs key it is saved under. For
    /// example, row 2 gives item2 and menu_arrow_right2_off.
    /// </summary>
    [Theory]
    [InlineData(typeof(GO_Scores), "2", "go_scores")]
    [InlineData(typeof(GO_Mouse), "3", "go_mouse")]
    [InlineData(typeof(GO_FPS), "4", "go_fps")]
    [InlineData(typeof(GO_Mblur), "5", "go_motionblur")]
    [InlineData(typeof(GO_HUD), "6", "go_hud")]
    public void OptionArrowsStepWrapShowAndSave(Type option, string row, string key)
    {
        Boot();
        var field = typeof(GameManager).GetField(key);
        // Starting at 1 makes the first step show the on texture, so each later change can be
        // seen.
        field.SetValue(null, 1);
        Texture2D off = new Texture2D(), on = new Texture2D();
        var item = WithAudio(Gui("item" + row)).transform;
        MonoBehaviour Arrow(string side)
        {
            var arrow = (MonoBehaviour)new GameObject("menu_arrow_" + side + row + "_off").AddComponent(option);
            option.GetField("item0").SetValue(arrow, off);
            option.GetField("item1").SetValue(arrow, on);
            option.GetField("item").SetValue(arrow, item);
            return arrow;
        }
        var right = Arrow("right");
        var left = Arrow("left");
        Host.Step();
        Assert.Same(on, item.guiTexture.texture);

        // Right from 1 gives 0, shows the off texture and saves 0 at once. Two lefts from 0 end at
        // 0 again, and each of the three clicks plays the item's sound once.
        Host.MouseUp(right.gameObject);
        Assert.Equal(0, field.GetValue(null));
        Assert.Same(off, item.guiTexture.texture);
        Assert.Equal(0, PlayerPrefs.GetInt(key, -1));
        Host.MouseUp(left.gameObject);
        Host.MouseUp(left.gameObject);
        Assert.Equal(0, field.GetValue(null));
        Assert.Equal(3, item.audio.playCount);

        // The next boot reads what was saved (the demo forces go_scores off).
        field.SetValue(null, 1);
        // The step lets the destroy take effect, so the second Boot runs without the old
        // GameManager and the field comes back from what was saved.
        UnityEngine.Object.Destroy(GameManager.instance.gameObject);
        Host.Step();
        Boot();
        Assert.Equal(0, field.GetValue(null));
    }

    [Fact]
    public void MenuButtonsFadeOutAndLoadTheirScreens()
    {
        Boot();
        // Each button keeps its screen for about 0.3 s while the Fade overlay passes alpha 0.4. It
        // loads its level by 0.6 s and the overlay is gone by 1.2 s.
        void Click(Action<GameObject> click, MonoBehaviour button, string level)
        {
            click(button.gameObject);
            Host.Run(0.3f);
            Assert.NotEqual(level, Host.LoadedLevel);
            var fade = GameObject.Find("Fade");
            Assert.True(fade.guiTexture.color.a > 0.4f);
            Host.Run(0.3f);
            Assert.Equal(level, Host.LoadedLevel);
            Host.Run(0.6f);
            Assert.Null(GameObject.Find("Fade"));
        }
        // Options acts on mouse-up and the others on mouse-down; the high-score button leads to
        // Demo_Intro.
        Click(Host.MouseUp, WithAudio(new GameObject("options")).AddComponent<GameOptionsButton>(), "GameOptions");
        Click(Host.MouseDown, WithAudio(new GameObject("scores")).AddComponent<HighScoreButton>(), "Demo_Intro");
        Click(Host.MouseDown, Script<MenuButton>("menu"), "GameStart");
        Click(Host.MouseDown, WithAudio(new GameObject("quit")).AddComponent<QuitButton>(), "GameQuit");
    }

    [Fact]
    public void HelpFadesInWhileHoveredAndOutAfterHideAndQuitButtonsWork()
    {
        var game = Boot();
        var helpScreen = Gui("helpScreen").guiTexture;
        helpScreen.color = new Color(1, 1, 1, 0);
        var help = Gui("help").AddComponent<HelpButton>();
        help.helpScreen = helpScreen;
        help.overStart = new Texture2D();
        // After 1.1 s, hovering swaps in overStart and the help screen reaches half opacity within
        // 0.6 s. It fades to near zero within 0.6 s of the pointer leaving.
        Host.Run(1.1f);
        Host.MouseEnter(help.gameObject);
        Assert.Same(help.overStart, help.guiTexture.texture);
        Host.Run(0.6f);
        Assert.True(helpScreen.color.a >= 0.5f);
        Host.MouseExit(help.gameObject);
        Host.Run(0.6f);
        Assert.True(helpScreen.color.a <= 0.01f);

        var hide = Gui("hide");
        hide.AddComponent<MouseClickHide>();
        Host.MouseDown(hide);
        Assert.False(hide.guiElement.enabled);

        Host.MouseDown(Script<YesButton>("yes").gameObject);
        Assert.True(Host.QuitRequested);
        Assert.False(game.MenuAudio.audio.isPlaying);

        // Clearing the flag and restarting the music lets the Quit screen's own quit be seen, due
        // between 3.9 and 4.1 s, along with its stopping of the music.
        Host.QuitRequested = false;
        game.PlayMenuAudio();
        WithAudio(new GameObject("quitScreen")).AddComponent<Quit>();
        Host.Run(3.9f);
        Assert.False(Host.QuitRequested);
        Host.Run(0.2f);
        Assert.True(Host.QuitRequested);
        Assert.False(game.MenuAudio.audio.isPlaying);
    }

    [Fact]
    public void StartButtonResetsTheRoundAndLoadsTheChosenArena()
    {
        // Leftovers from an earlier round, which starting a round must clear.
        GameManager.shotsFired = 9;
        GameManager.missileAvailable = 3;
        GameManager.cpuTurretTable["old"] = 1;
        Round(2, 3);
        Host.Step();
        Assert.Equal((0, 0), (GameManager.shotsFired, GameManager.missileAvailable));
        Assert.Empty(GameManager.cpuTurretTable);
        Assert.Equal(6, GameManager.shieldTime);
        Assert.Equal(3, PlayerPrefs.GetInt("Game Arena"));
        Assert.Equal(136f, GameManager.origTime);
        Assert.Equal("CanyonLevel", Host.LoadedLevel);
        Assert.False(Screen.showCursor);

        GameManager.shotsFired = 4;
        GameManager.missileAvailable = 2;
        // Difficulty 4 gives a 5 s shield against the 6 s above, so shieldTime follows the
        // difficulty.
        GameManager.sel_diff = 4;
        var play = WithAudio(new GameObject("again")).AddComponent<ScorePlayButton>();
        play.GUIBackground = Gui("bg");
        play.loadingText = new Texture2D();
        // The click puts the loading text on the background at once; the reset and reload come on
        // the next step.
        Host.MouseDown(play.gameObject);
        Assert.Same(play.loadingText, play.GUIBackground.guiTexture.texture);
        Host.Step();
        Assert.Equal((0, 0), (GameManager.shotsFired, GameManager.missileAvailable));
        Assert.Equal(5, GameManager.shieldTime);
        // LevelsLoaded lists every load in order: the boot's Demo_Intro, then the arena twice,
        // once for each start.
        Assert.Equal(new[] { "Demo_Intro", "CanyonLevel", "CanyonLevel" }, Host.LevelsLoaded);
    }

    [Fact]
    public void HeadingTurnsByAxisStoresAndRestoresWithTheBonusIcon()
    {
        Boot();
        Hud();
        var turret = Script<TurretRotate>("turret").transform;
        Host.Step();
        // At full axis Heading turns about 50° in 1 s, and FastModifier raises that to about
        // 300°/s (30° in 0.1 s). With Heading and HeadingM both at 1, 0.1 s turns 5°, and 10° once
        // go_mouse is 1.
        Host.Axis("Heading", 1);
        Host.Run(1);
        Assert.InRange(turret.eulerAngles.y, 49, 51);
        Host.Hold("FastModifier");
        Host.Run(0.1f);
        Assert.InRange(turret.eulerAngles.y, 79, 81);
        Host.Hold("FastModifier", false);
        Host.Axis("HeadingM", 1);
        Host.Run(0.1f);
        Assert.InRange(turret.eulerAngles.y, 84, 86);
        GameManager.go_mouse = 1;
        Host.Run(0.1f);
        Assert.InRange(turret.eulerAngles.y, 94, 96);

        // A first release of StoreRotation stores the heading of about 95° and lights its bonus
        // icon. The turret then turns away for 0.5 s, and a second release brings it back to 95 to
        // 96.5° within 3 s, clearing the icon and headingReset.
        Host.Release("StoreRotation");
        Host.Step();
        var icon = GameObject.Find("BonusDisplay/StoreRotation").guiTexture.texture;
        Assert.Equal(1, icon.frame);
        Host.Axis("HeadingM", 0);
        Host.Run(0.5f);
        Assert.NotInRange(turret.eulerAngles.y, 90, 100);
        Host.Axis("Heading", 0);
        Host.Release("StoreRotation");
        Host.Run(3);
        Assert.InRange(turret.eulerAngles.y, 95, 96.5f);
        Assert.Equal(0, icon.frame);
        Assert.False(GameManager.headingReset);
    }

    [Fact]
    public void ScreenDressingShowsVersionColourBackgroundPointerAndScore()
    {
        Boot();
        var version = Text("version");
        version.AddComponent<setupTxt>();
        var colour = Text("coloured");
        colour.AddComponent<SetTextColour>().Colour = Color.red;
        var chooser = Gui("bgPrefab");
        var backgrounds = chooser.AddComponent<GUIBGChooser>();
        backgrounds.reds = new Texture2D();
        var pointer = new GameObject("pointer");
        pointer.AddComponent<Renderer>();
        // sel_diff is set before PointerOnOff is added. At difficulty 3 the pointer's renderer is
        // off, and the chooser's copy gets the reds texture, the only one set.
        GameManager.sel_diff = 3;
        pointer.AddComponent<PointerOnOff>();
        var score = Text("score");
        score.AddComponent<scoreDebug>();
        GameManager.gameScore = 1234;
        Host.Step();
        Assert.Equal("v1.7.7 - UnRegistered", version.guiText.text);
        Assert.Equal(1, colour.guiText.material.color.r);
        Assert.Equal(0, colour.guiText.material.color.g);
        Assert.Same(backgrounds.reds, ((GameObject)UnityEngine.Object.Instantiate(chooser)).guiTexture.texture);
        Assert.False(pointer.renderer.enabled);
        Assert.Equal("1234", score.guiText.text);
    }
}
