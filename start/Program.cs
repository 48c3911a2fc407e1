/*
 * Drives the game without a screen: it registers the scene builders, loads Logo, then hands each
 * line read from standard input to Commands.Run until input ends, so a script of commands can be
 * piped in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Host.Load("Logo");
string line;
while ((line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}

/// <summary>The start's commands: wait S, tap X Y, click NAME and look.</summary>
public static class Commands
{
    public static void Run(string line)
    {
        // RemoveEmptyEntries leaves a blank or all-space line with no words, so FirstOrDefault
        // gives null and the null case ignores it.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                Host.Run(Number(words[1]));
                break;
            case "tap":
                // Host.Touch only queues the touch for the next frame, so the single Step right
                // after it lets the scripts see it in exactly that frame.
                Host.Touch(Number(words[1]), Number(words[2]));
                Host.Step();
                break;
            case "click":
                // Find returns only active objects and both lookups are null-conditional, so a
                // hidden or unknown name, or an object without a Button, does nothing.
                GameObject.Find(words[1])?.GetComponent<Button>()?.onClick.Invoke();
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("commands: wait S, tap X Y, click NAME, look");
                break;
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>Each active object: name, position, animator parameters, text and sprite.</summary>
    static void Look()
    {
        // Animator parameters appear only once a script has set them, e.g. "Player (0, 0)
        // Player_jumpup=True".
        foreach (var gameObject in Host.Objects.Where(o => o.activeInHierarchy))
        {
            var position = gameObject.transform.position;
            var parts = new List<string> { string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##})", gameObject.name, position.x, position.y) };
            var animator = gameObject.GetComponent<Animator>();
            if (animator != null) parts.AddRange(animator.Parameters.Select(p => p.Key + "=" + p.Value));
            var text = gameObject.GetComponent<Text>();
            if (text != null) parts.Add("text=\"" + text.text + "\"");
            var sprite = gameObject.GetComponent<SpriteRenderer>();
            if (sprite != null) parts.Add("sprite=" + sprite.sprite.name);
            Console.WriteLine(string.Join(" ", parts));
        }
    }
}
