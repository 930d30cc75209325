/*
 * Plays the Game scene through the Play helpers and checks what the player would see: frozen time
 * before the first touch, bird movement, coins, obstacles, shields, pause, shop, rewards and scene
 * changes. Each test loads a scene, feeds taps or clicks, advances 60 frames per simulated second,
 * then asserts on Time.timeScale, PlayerPrefs and UI text. Play's constructor wipes PlayerPrefs
 * before each test, so any pref a test depends on is set before its Load.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.Examples;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void GameStaysFrozenUntilTheFirstTouchOffTheUi()
    {
        Load("Game");
        Run(0.5f);
        // A click on a UI button must not count as the starting touch, so time stays at 0 and the
        // bird stays at y 0.
        Click("Game_Panel/AddCoin");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, Player.transform.position.y);
        Assert.Equal("Tap to start", Shown("Hint"));
        Tap();
        Assert.Equal(1, Time.timeScale);
        // The Hint object survives the start; only its Text component is removed.
        Assert.Null(GameObject.Find("Hint").GetComponent<Text>());
        Assert.Null(GameObject.Find("Game_Panel/ShopBtn"));

        // With Host.mobile off, the same tap must still start the run.
        Host.mobile = false;
        Load("Game");
        Tap();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TouchTurnsTheBirdAndTheRopeTurnsItBack()
    {
        StartQuietGame();
        Run(0.1f);
        float y = Player.transform.position.y;
        // A touch makes the bird head down, so after six frames it sits lower and no longer faces
        // up.
        Tap();
        Run(0.1f);
        Assert.True(Player.transform.position.y < y);
        Assert.False(Player.facingUp);
        // Waits up to one second, a frame at a time, for the bird to turn back up; by then it must
        // be below -3.5.
        for (int i = 0; i < 60 && !Player.facingUp; i++)
            Run(1 / 60f);
        Assert.True(Player.facingUp);
        Assert.True(Player.transform.position.y < -3.5f);

        // Lets the bird climb to 3.7 or for one second, then taps; 0.3 s later it must have
        // dropped below 3.
        for (int i = 0; i < 60 && Player.transform.position.y < 3.7f; i++)
            Run(1 / 60f);
        Tap();
        Run(0.3f);
        Assert.True(Player.transform.position.y < 3);
    }

    [Fact]
    public void CoinsAddTheBirdsCoinNumberAndBoxesThree()
    {
        // With "wearing" set to 4, each coin is expected to be worth 2.
        PlayerPrefs.SetInt("wearing", 4);
        StartQuietGame();
        Run(0.3f);
        Assert.Equal(2, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("2", Shown("Score"));
        Assert.Equal("+2", GameObject.Find("CoinText").GetComponent<TextMesh>().text);
        // The collected coin is expected at y -3 afterwards.
        Assert.Equal(-3, GameObject.FindGameObjectWithTag("Coin").transform.position.y);
        // Pool entry 3 is a box, which adds three: the score goes from 2 to 5.
        HitBy(3);
        Assert.Equal("5", Shown("Score"));
    }

    [Fact]
    public void ObstaclesCrossFromBothSidesAndThePoolChangesAfterThirteen()
    {
        Load("Game");
        // Without its collider the player survives, so spawning continues for as long as the loop
        // needs.
        Object.Destroy(Player.GetComponent<Collider2D>());
        Tap();
        var spawns = new List<(GameObject bird, string name, float x)>();
        while (spawns.Count < 14)
        {
            // Records each new Obstacle or Box object once, with its name and starting x, until 14
            // have appeared.
            foreach (GameObject o in Live("Obstacle").Concat(Live("Box")).Where(o => !spawns.Any(s => s.bird == o)))
                spawns.Add((o, o.name, o.transform.position.x));
            Run(1 / 60f);
        }
        Assert.All(spawns.Take(13), s => Assert.Contains(s.name, new[] { "Bird0", "Bird1", "Bird2" }));
        // The first 13 spawns come only from Bird0 to Bird2; the 14th may also be Bird2 or a Box.
        Assert.Contains(spawns[13].name, new[] { "Bird2", "Box" });
        Assert.Contains(spawns, s => s.x == -9);
        Assert.Contains(spawns, s => s.x == 9);
        // Destroyed objects compare equal to null and are skipped. Every live spawn moves against
        // the sign of its start x, so it crosses toward the other side.
        Assert.All(spawns.Where(s => s.bird != null), s => Assert.True(s.bird.GetComponent<Rigidbody2D>().velocity.x * s.x < 0));
        Assert.True(spawns[0].bird == null);

        // With "wearing" set to 3, the spawn interval is expected to be 1.1.
        PlayerPrefs.SetInt("wearing", 3);
        Load("Game");
        Tap();
        Assert.Equal(1.1f, ObstacleSpawner.instance.spawnWait, 4);
    }

    [Fact]
    public void HitsSpendShieldLivesAndTheLastEndsTheRun()
    {
        PlayerPrefs.SetInt("wearing", 2);
        StartQuietGame();
        Run(0.3f);
        // The first hit spends a shield life, and the bird that hit is destroyed within the six
        // frames HitBy runs.
        Assert.True(HitBy(0) == null);
        Assert.Equal(0.75f, GameObject.Find("Player/shield").GetComponent<SpriteRenderer>().color.a);
        HitBy(1);
        Assert.Equal(0, GameObject.Find("Player/shield").GetComponent<SpriteRenderer>().color.a);
        // The second hit clears the shield but must not end the run; only the third does.
        Assert.Null(GameObject.Find("GameOver_Panel"));
        HitBy(2);
        // Two seconds pass before the game-over panel is read.
        Run(2);
        Assert.Equal("1", Shown("GameOver_Panel/Current"));
        Assert.Equal("1", Shown("GameOver_Panel/Best"));
    }

    [Fact]
    public void PauseStopsTimeAndBackResumesOnlyARunningGame()
    {
        Load("Game");
        Click("Game_Panel/PauseBtn");
        // Back pressed before the first touch closes the pause panel but leaves time stopped.
        Click("Pause_Panel/BackBtn");
        Run(0.5f);
        Assert.Equal(0, Time.timeScale);
        Assert.Null(GameObject.Find("Pause_Panel"));

        StartQuietGame();
        Click("Game_Panel/PauseBtn");
        float y = Player.transform.position.y;
        Run(1);
        // While paused, a whole second of frames must not move the bird.
        Assert.Equal(y, Player.transform.position.y);
        Click("Pause_Panel/MusicBtn");
        Assert.True(Manager_Sound.GetInstance().mute);
        Click("Pause_Panel/BackBtn");
        Assert.Equal(1, Time.timeScale);

        Click("Game_Panel/PauseBtn");
        Player player = Player;
        Click("Pause_Panel/ReplayBtn");
        // Replay does not reload at once: one frame later the old player still exists, and it is
        // gone after half a second.
        Assert.False(player == null);
        Run(0.5f);
        Assert.True(player == null);
        Assert.Equal("Tap to start", Shown("Hint"));
    }

    [Fact]
    public void ShopSellsSkinsAndWearsTheBoughtOnes()
    {
        PlayerPrefs.SetInt("Coin", 140);
        Load("Game");
        Click("Game_Panel/ShopBtn");
        // Good6 and Good7 cost 130 together, leaving 10 of the 140 coins; pref "7" set to 1 marks
        // Good7 as owned.
        Click("Good6/buy");
        Click("Good7/buy");
        Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("7"));
        Assert.Equal("Get It !", Shown("Panel_Tip/Text"));
        Assert.Equal("6", Shown("ShopPanel/Left"));
        // Good2 costs more than the 10 coins left, so the coins stay at 10.
        Click("Good2/buy");
        Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("Not Enough Money!", Shown("Panel_Tip/Text"));

        // Clicking an owned good wears it. Good7 gives speed 15 and Good6 gives 13.2, and the
        // choice survives a reload.
        Click("Good6/buy");
        Click("Good7/buy");
        Assert.Equal(15, Player.speed, 4);
        Click("Good6/buy");
        Assert.Equal(13.2f, Player.speed, 4);
        Assert.Equal("WEARING", Shown("Good6/buy/Text"));
        Load("Game");
        Assert.Equal("6", Player.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void VideoRewardAddsTheScoreOnce()
    {
        StartQuietGame();
        Run(0.3f);
        HitBy(0);
        Run(2);
        // A second click on VideoBtn must not pay again: coins end at 2, the run's 1 plus one
        // reward.
        Click("GameOver_Panel/VideoBtn");
        Click("GameOver_Panel/VideoBtn");
        Assert.Equal(2, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("1+1", Shown("GameOver_Panel/Current"));
        Assert.Equal("grey", GameObject.Find("GameOver_Panel/VideoBtn").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void HomeAndRestartLoadTheirScenesWithTimeRunning()
    {
        Load("Game");
        Player player = Player;
        // Restart sets timeScale to 1 at once, but the scene only changes on the next frame.
        GameObject.Find("Buttons").GetComponent<Game_ButtonFunctions>().Restart();
        Assert.Equal(1, Time.timeScale);
        Host.Frame(1 / 60f);
        Assert.True(player == null);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        GameObject.Find("Buttons").GetComponent<Game_ButtonFunctions>().Home();
        Assert.Equal(1, Time.timeScale);
        Host.Frame(1 / 60f);
        Assert.Equal("StartMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CoinChangesJumpUpAsTips()
    {
        Load("Game");
        GameController.instance.Coin += 5;
        GameController.instance.Coin -= 3;
        // A change of zero shows no tip, so only two "Num" tips exist: +5 in yellow and -3 in red.
        GameController.instance.Coin += 0;
        Text[] tips = Host.Objects.Where(o => o.name == "Num").Select(o => o.GetComponent<Text>()).ToArray();
        Assert.Equal(new[] { "+5", "-3" }, tips.Select(t => t.text));
        Assert.Equal(Color.yellow, tips[0].color);
        Assert.Equal(Color.red, tips[1].color);
    }

    [Fact]
    public void BackgroundScrollsWithTimeAndPutsItsOffsetBack()
    {
        Load("Game");
        Material material = GameObject.Find("Background").GetComponent<Renderer>().sharedMaterial;
        material.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
        Tap();
        // Sets the clock so that one frame ends exactly at time 12. There the x offset is expected
        // to be 0.2, while the y offset of 0.5 is left alone.
        Time.now = 12 - 1 / 60f;
        Run(1 / 60f);
        Assert.Equal(0.2f, material.GetTextureOffset("_MainTex").x, 3);
        Assert.Equal(0.5f, material.GetTextureOffset("_MainTex").y);
        // Deactivating the background resets the x offset to 0.
        GameObject.Find("Background").SetActive(false);
        Assert.Equal(0, material.GetTextureOffset("_MainTex").x);
    }

    [Fact]
    public void SmallBehaviours()
    {
        Load("StartMenu");
        Run(1 / 60f);
        Assert.Contains(GameObject.Find("Background").GetComponent<Image>().sprite.name, new[] { "day", "night" });

        StartQuietGame();
        Object.Destroy(Player.GetComponent<Collider2D>());
        Transform coin = GameObject.FindGameObjectWithTag("Coin").transform;
        var rotator = new GameObject("Rotator").AddComponent<ActRotatorExample>();
        GameObject explosion = Object.Instantiate(Player.explosion);
        Run(0.5f);
        // After half a second the coin is expected at 90 degrees and ActRotatorExample at 2.5
        // degrees.
        Assert.Equal(90, coin.eulerAngles.y, 2);
        Assert.Equal(2.5f, rotator.transform.eulerAngles.y, 2);
        Run(0.4f);
        // The explosion still exists at 0.9 s and has been destroyed by 1.1 s.
        Assert.False(explosion == null);
        Run(0.2f);
        Assert.True(explosion == null);
    }
}
