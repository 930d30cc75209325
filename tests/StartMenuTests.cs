/*
 * Checks the StartMenu scene: Play switches to Game, the sound toggle mutes every AudioSource and
 * keeps that in the "volume" pref, the day counter rises once per later day, and Escape sets
 * Host.quit.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartMenuTests : Play
{
    [Fact]
    public void PlayOpensTheGame()
    {
        Load("StartMenu");
        Click("PlayBtn");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void SoundButtonMutesUnmutesAndIsRemembered()
    {
        Load("StartMenu");
        AudioSource[] sources = GameObject.Find("SoundManager").GetComponents<AudioSource>();
        Click("SoundBtn");
        // The stored "volume" value is 1 when muted and 0 when unmuted, the reverse of the
        // sources' volume.
        Assert.Equal(1, PlayerPrefs.GetFloat("volume"));
        Assert.All(sources, s => Assert.Equal(0, s.volume));
        Assert.NotNull(GameObject.Find("SoundBtn/no"));
        Assert.True(Manager_Sound.GetInstance().mute);

        Click("SoundBtn");
        Assert.Equal(0, PlayerPrefs.GetFloat("volume"));
        Assert.All(sources, s => Assert.Equal(1, s.volume));
        Assert.Null(GameObject.Find("SoundBtn/no"));
        Assert.False(Manager_Sound.GetInstance().mute);

        Click("SoundBtn");
        // Clearing mute in memory before reloading shows that the muted state is restored from the
        // pref.
        Manager_Sound.GetInstance().mute = false;
        Load("StartMenu");
        Assert.True(Manager_Sound.GetInstance().mute);
        Assert.All(GameObject.Find("SoundManager").GetComponents<AudioSource>(), s => Assert.Equal(0, s.volume));
        Assert.NotNull(GameObject.Find("SoundBtn/no"));
    }

    [Fact]
    public void DaysAreCountedOncePerLaterDay()
    {
        PlayerPrefs.SetInt("first", 1);
        PlayerPrefs.SetInt("day", 4);
        // The stored date is three days old, yet "day" rises by exactly one, from 4 to 5, and the
        // date becomes today.
        PlayerPrefs.SetString("date", DateTime.Now.AddDays(-3).ToShortDateString());
        Load("StartMenu");
        Assert.Equal(5, PlayerPrefs.GetInt("day"));
        Assert.Equal(DateTime.Now.ToShortDateString(), PlayerPrefs.GetString("date"));
        // A second load on the same day must leave the count at 5.
        Load("StartMenu");
        Assert.Equal(5, PlayerPrefs.GetInt("day"));
    }

    [Fact]
    public void BackKeyQuits()
    {
        Load("StartMenu");
        Host.PressKey(KeyCode.Escape);
        // The Escape press is only acted on during the following frame.
        Host.Frame(1 / 60f);
        Assert.True(Host.quit);
    }
}
