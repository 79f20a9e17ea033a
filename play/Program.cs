/*
 * The console host, standing in for the engine's player: it builds SampleScene, then reads commands
 * from standard input, one a line, until end of input or quit, and prints the screen as text after
 * each: click NAME, down X Y, drag X Y, up (a touch on the joystick in screen pixels), wait SECONDS.
 * As in the engine, input is taken within a frame and the screen shows that frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        SampleScene.Load();
        Engine.Frame();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var touch = new PointerEventData { position = words.Length > 2 ? new Vector2(Number(words[1]), Number(words[2])) : Vector2.zero };
            switch (words.FirstOrDefault())
            {
                case "click" when words.Length > 1:
                    if (!SampleScene.Click(words[1]))
                    {
                        Console.WriteLine("no active button " + words[1]);
                    }
                    break;
                case "down" or "drag" or "up" when !SampleScene.joystick.gameObject.activeInHierarchy:
                    Console.WriteLine("the joystick shows in a game only");
                    break;
                case "down":
                    SampleScene.joystick.OnPointerDown(touch);
                    break;
                case "drag":
                    SampleScene.joystick.OnDrag(touch);
                    break;
                case "up":
                    SampleScene.joystick.OnPointerUp(touch);
                    break;
                case "wait" when words.Length > 1:
                    Engine.Run(Number(words[1]) - Time.fixedDeltaTime);
                    break;
                default:
                    Console.WriteLine("commands: click NAME, down X Y, drag X Y, up, wait SECONDS, quit");
                    continue;
            }
            Engine.Frame();
            Show();
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Active texts, clickable buttons, the HP and EXP bars and the sprites on the field.</summary>
    static void Show()
    {
        var shown = Engine.GameObjects.Where(g => g.activeInHierarchy).ToList();
        Console.WriteLine($"--- {Time.time:0.00} s");
        foreach (var text in shown.Select(g => g.GetComponent<Text>()).Where(t => t != null && t.text != ""))
        {
            Console.WriteLine($"{text.name}: {text.text}");
        }
        Console.WriteLine("buttons: " + string.Join(", ", shown.Where(g => g.GetComponent<Button>() != null).Select(g => g.name)));
        foreach (var bar in new[] { SampleScene.gc.player.HPImage, SampleScene.gc.gamePanel.expImage }.Where(b => b.gameObject.activeInHierarchy))
        {
            Console.WriteLine($"{bar.name} {bar.fillAmount:0.00}");
        }
        Console.WriteLine("field: " + string.Join(", ", shown.Where(g => g.GetComponent<SpriteRenderer>() != null).GroupBy(g => g.name).Select(n => n.Key + " " + n.Count())));
    }
}
