// The host's part of Unity: it loads the scenes that Scenes builds and lets a user type, click,
// wait and shoot, one command a line, until the input ends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    // What the scene's UI wires: fields, buttons with their On Click, VerifyInputs, each weapon's shot.
    public static readonly Dictionary<string, TMP_InputField> fields = new Dictionary<string, TMP_InputField>();
    public static readonly Dictionary<string, (Button button, Action onClick)> buttons = new Dictionary<string, (Button, Action)>();
    public static readonly Dictionary<string, GameObject> projectiles = new Dictionary<string, GameObject>();
    public static Action verifyInputs;

    static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Do(line);
        }
    }

    public static void Start()
    {
        Engine.scenes[0] = Scenes.Menu;
        Engine.scenes[1] = Scenes.Login;
        Engine.scenes[2] = Scenes.Register;
        Engine.scenes[3] = Engine.scenes[4] = Scenes.Game;
        Engine.Load(0);
    }

    public static void Do(string line)
    {
        var words = line.Trim().Split(' ', 3);
        string first = words.Length > 1 ? words[1] : "", rest = words.Length > 2 ? words[2] : "";
        if (words[0] == "type" && fields.TryGetValue(first, out var field))
        {
            field.text = rest;
            verifyInputs();
        }
        else if (words[0] == "click" && buttons.TryGetValue(first, out var button))
        {
            if (!button.button.interactable)
                Console.WriteLine(first + " is not interactable");
            else
            {
                // The click's frame and the next, so that a scene it loads has started.
                button.onClick();
                Engine.Run(2 * Time.deltaTime);
            }
        }
        else if (words[0] == "wait" && float.TryParse(first, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            Engine.Run(seconds);
        else if (words[0] == "shoot" && projectiles.ContainsKey(first) && Target(rest) != null)
            Shoot(first, Target(rest));
        else if (words[0] == "show")
            Show();
        else if (words[0] != "")
            Console.WriteLine("Not in this scene: " + line);
    }

    // An object by its name, or a copy of a prefab by the prefab's name.
    static Collider Target(string name)
    {
        return (GameObject.Find(name) ?? GameObject.Find(name + "(Clone)"))?.GetComponent<Collider>();
    }

    // The projectile flies a frame; then the hit is delivered as physics would, and a frame ends it.
    static void Shoot(string weapon, Collider target)
    {
        var from = GameObject.Find("Player").transform.position;
        var shot = UnityEngine.Object.Instantiate(projectiles[weapon], from, Quaternion.LookRotation(target.transform.position - from));
        Engine.Step();
        if (target.isTrigger)
            target.gameObject.SendMessage("OnTriggerEnter", shot.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
        else
            shot.SendMessage("OnCollisionEnter", new Collision(target.gameObject), SendMessageOptions.DontRequireReceiver);
        Engine.Step();
    }

    static void Show()
    {
        var active = Engine.Active();
        Console.WriteLine("scene " + Engine.scene + ": " + string.Join(", ", active.Select(o => o.name)));
        foreach (var component in active.SelectMany(o => o.GetComponents<Component>()))
        {
            string shown = component is Text text ? "\"" + text.text + "\""
                : component is TMP_Text tmpText ? "\"" + tmpText.text + "\""
                : component is Button button ? "button " + (button.interactable ? "on" : "off")
                : component is Image image ? "bar " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture)
                : component is Animator animator ? component.transform.position + " " + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value))
                : null;
            if (shown != null) Console.WriteLine("  " + component.name + ": " + shown);
        }
        foreach (var ray in Engine.rays) Console.WriteLine("  ray from " + ray.origin + " towards " + ray.direction);
    }
}
