// High scores in the registered build, against the stand-in score server on a loopback port.
using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class HighScoreTests : GameTest, IDisposable
{
    /// <summary>
    /// The local score server records posted scores and can be stopped to make requests fail.
    /// </summary>
    readonly ScoreServer server = new ScoreServer();

    public HighScoreTests()
    {
        server.Start();
        // Pointing http_proxy at the server's port sends the game's web requests to it. Turning
        // DEMO off puts the game in its registered mode.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
        GameManager.DEMO = false;
    }

    public void Dispose()
    {
        server.Stop();
        // Clearing the proxy undoes the redirect set up in the constructor.
        Environment.SetEnvironmentVariable("http_proxy", null);
    }

    static void Until(Func<bool> done)
    {
        // Up to 500 frames with 10 ms pauses give replies time to arrive, and the loop stops there
        // even if the condition never holds. A final step lets the frame after the condition run.
        for (var i = 0; i < 500 && !done(); i++)
        {
            Host.Step();
            Thread.Sleep(10);
        }
        Host.Step();
    }

    static SendHS Form(string email)
    {
        var form = Gui("register").AddComponent<SendHS>();
        form.email = Text("email").guiText;
        form.email.text = email;
        form.lname = Text("lname").guiText;
        form.lname.text = "Ada";
        form.Feedback2 = Text("feedback").guiText;
        form.quitButton = Gui("quit");
        // The quit button starts hidden so a test can see an error bring it back.
        form.quitButton.guiTexture.enabled = false;
        return form;
    }

    static void Register(string email)
    {
        Host.MouseDown(Form(email).gameObject);
        // A successful registration ends by loading HSChecking.
        Until(() => Host.LoadedLevel == "HSChecking");
    }

    [Fact]
    public void RegistrationKeepsTheIdOrSaysWhatWentWrong()
    {
        Register("ada@example.org");
        Assert.Equal("HSChecking", Host.LoadedLevel);
        // The stored id is 49 characters long and matches GameManager.userid. The email and name
        // are kept beside it.
        Assert.Equal(49, PlayerPrefs.GetString("hsCache").Length);
        Assert.Equal((GameManager.userid, GameManager.email), (PlayerPrefs.GetString("hsCache"), PlayerPrefs.GetString("hsEmail")));
        Assert.Equal("Ada", PlayerPrefs.GetString("hsName"));
        // getMac returns 1 for the email the id was registered with; another email gives 0.
        Assert.Equal(1, DHS.getMac(GameManager.userid, CheckHS.highscore, "ada@example.org"));
        Assert.Equal(0, DHS.getMac(GameManager.userid, CheckHS.highscore, "eve@example.org"));

        var form = Form("not an email");
        Host.MouseDown(form.gameObject);
        // A bad address gets a message, and the quit button is shown again.
        Until(() => form.Feedback2.text != "");
        Assert.StartsWith("Wrong email address", form.Feedback2.text);
        Assert.True(form.quitButton.guiTexture.enabled);

        // With the server stopped, the same request gets a connection error message.
        server.Stop();
        form = Form("ada@example.org");
        Host.MouseDown(form.gameObject);
        Until(() => form.Feedback2.text != "");
        Assert.StartsWith("There was a connection error", form.Feedback2.text);
    }

    [Fact]
    public void CheckingSendsARegisteredMachineToTheGameAndAnyOtherToHsNo()
    {
        // CheckHS is added each time HSChecking loads.
        Host.LevelBuilder = level => { if (level == "HSChecking") new GameObject("check").AddComponent<CheckHS>(); };
        Program.FirstScene();
        // Before registration the check moves from HSChecking on to HsNo within 2.1 seconds. After
        // registering, one step takes it to GameStart.
        Host.Run(2.1f);
        Assert.Equal(new[] { "HSChecking", "HsNo" }, Host.LevelsLoaded);
        Register("ada@example.org");
        Host.Step();
        Assert.Equal("GameStart", Host.LoadedLevel);
    }

    [Fact]
    public void PostingSendsTheRoundsFiguresOrAsksForRegistrationOrAName()
    {
        var game = Boot();
        GameManager.go_scores = 1;
        // go_scores 1 turns posting on, yet an unregistered machine is sent to HsNo instead.
        game.StartCoroutine(game.PostScore(7495, 4, 95, "Ada"));
        Host.Step();
        Assert.Equal("HsNo", Host.LoadedLevel);

        Register("ada@example.org");
        GameManager.sel_diff = 2;
        GameManager.whichLevel = "CanyonLevel";
        game.StartCoroutine(game.PostScore(7495, 4, 95, "Ada Byron"));
        Until(() => GameManager.errorMessage != "");
        Assert.Equal("Score posted", GameManager.errorMessage);
        // The server sees one post carrying score, kills, difficulty, name, arena and email as
        // strings.
        var posted = Assert.Single(server.Scores);
        Assert.Equal(("7495", "4", "2", "Ada Byron", "CanyonLevel", "ada@example.org"),
            (posted["score"], posted["killed"], posted["difficulty"], posted["name"], posted["env"], posted["email"]));

        foreach (var type in new[] { typeof(ScoreBackButton), typeof(ScorePlayButton) })
        {
            var button = WithAudio(new GameObject("Back"));
            var script = button.AddComponent(type);
            var name = Text("name").guiText;
            var dialog = Gui("dialog");
            dialog.guiTexture.enabled = false;
            type.GetField("PlayersName").SetValue(script, name);
            type.GetField("dialog").SetValue(script, dialog);
            var loaded = Host.LevelsLoaded.Count;
            // Each button, clicked with the name field as Text creates it, shows the dialog and
            // loads no level within 1.2 seconds.
            Host.MouseDown(button);
            Host.Run(1.2f);
            Assert.True(dialog.guiTexture.enabled);
            Assert.Equal(loaded, Host.LevelsLoaded.Count);
        }
    }

    [Fact]
    public void TablesShowTheServersTextOrSayTheyCannotConnect()
    {
        Register("ada@example.org");
        Boot();
        GameManager.go_scores = 1;
        GameManager.sel_diff = 1;
        GameManager.instance.StartCoroutine(GameManager.instance.PostScore(5000, 3, 60, "Ada"));
        // Waiting for the post to reach the server lets the tables read it back.
        Until(() => server.Scores.Count == 1);
        var table = Text("HighScores");
        table.AddComponent<DisplayHighScores>();
        var stats = Text("PlayerStats");
        stats.AddComponent<DisplayPlayerStats>();
        Until(() => table.guiText.text != "" && stats.guiText.text != "");
        Assert.Equal("High scores\n1. Ada  5000", table.guiText.text);
        Assert.Equal("Games: 1\nBest score: 5000\nTurrets destroyed: 3", stats.guiText.text);

        // Once the server stops, a fresh DisplayHighScores shows the connection message.
        server.Stop();
        table.guiText.text = "";
        table.AddComponent<DisplayHighScores>();
        Until(() => table.guiText.text != "");
        Assert.Equal("Unable to connect to the server", table.guiText.text);
    }
}
