/*
 * Gives every test a shared base that registers the scenes once, resets PlayerPrefs, sound and
 * host flags before each test, and drives the game frame by frame at 60 fps. Parallel runs are
 * turned off because all tests share this static state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes and plays them through the stand-in's host calls.</summary>
public abstract class Play
{
    static bool registered;

    protected Play()
    {
        // The static flag limits scene registration to the first test constructed in the process.
        if (!registered)
            Scenes.Register();
        registered = true;
        PlayerPrefs.DeleteAll();
        Manager_Sound.GetInstance().mute = false;
        Host.quit = false;
        Host.mobile = true;
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // A zero-length frame applies the load without letting game time pass.
        Host.Frame(0);
    }

    protected static void Run(float seconds)
    {
        // The 0.5 absorbs float error: 0.5 s gives 30 frames, 1/60 s gives one frame and 0 gives
        // none.
        for (int i = 0; i < seconds * 60 - 0.5f; i++)
            Host.Frame(1 / 60f);
    }

    protected static void Tap()
    {
        Host.PressTouch(false);
        Run(1 / 60f);
    }

    protected static void Click(string path)
    {
        Host.Click(GameObject.Find(path));
        Run(1 / 60f);
    }

    protected static string Shown(string path) => GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text;

    protected static Player Player => GameObject.Find("Player").GetComponent<Player>();

    /// <summary>A game with no obstacles spawned, started by a touch.</summary>
    protected static void StartQuietGame()
    {
        Load("Game");
        GameObject.Find("ObstacleSpawner").SetActive(false);
        Tap();
    }

    /// <summary>Sends a bird from the spawner's pool into the player.</summary>
    protected static GameObject HitBy(int index)
    {
        // The returned bird may already be destroyed after the six frames run here, and then
        // compares equal to null.
        GameObject bird = Object.Instantiate(ObstacleSpawner.instance.obstacle[index], Player.transform.position, Quaternion.identity);
        Run(0.1f);
        return bird;
    }

    protected static GameObject[] Live(string tag) => Host.Objects.Where(o => o.tag == tag).ToArray();
}
