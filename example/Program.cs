// The host's part: builds the scenes, loads the start menu and plays from commands on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float frame = 1 / 60f;

    public static void Main()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("StartMenu");
        Host.Frame(0);
        Host.Frame(0);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        PlayerPrefs.Save();
    }

    static void Run(string[] words)
    {
        string command = string.Join(" ", words);
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (words.Length > 1 && words[0] != "wait" && target == null)
        {
            Console.WriteLine("no object named " + words[1]);
            return;
        }
        if (command == "tap")
            Host.PressTouch(false);
        else if (command == "back")
            Host.PressKey(KeyCode.Escape);
        else if (command == "look")
        {
            Look();
            return;
        }
        else if (words[0] == "click" && words.Length == 2)
            Host.Click(target);
        else if (words[0] == "send" && words.Length == 3)
        {
            var receivers = target.GetComponents<MonoBehaviour>()
                .Select(b => (b, method: b.GetType().GetMethod(words[2], BindingFlags.Public | BindingFlags.Instance)))
                .Where(r => r.method != null).ToList();
            if (receivers.Count == 0)
            {
                Console.WriteLine("no method " + words[2] + " on " + words[1]);
                return;
            }
            receivers.ForEach(r => r.method.Invoke(r.b, null));
        }
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            for (int i = 0; i < Math.Round(seconds / frame) - 1 && !Host.quit; i++)
                Host.Frame(frame);
        }
        else
        {
            Console.WriteLine("unknown command: " + command);
            return;
        }
        Host.Frame(frame);
    }

    static void Look()
    {
        foreach (GameObject go in Host.Objects)
        {
            string shown = go.GetComponent<Text>()?.text ?? go.GetComponent<TextMesh>()?.text
                ?? (go.GetComponent<SpriteRenderer>()?.sprite ?? go.GetComponent<Image>()?.sprite)?.name;
            if (shown != null || go.GetComponent<Image>() != null || go.GetComponent<SpriteRenderer>() != null)
                Console.WriteLine($"{go.name} ({go.transform.position.x:0.00}, {go.transform.position.y:0.00}) {shown}");
        }
    }
}
