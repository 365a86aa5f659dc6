using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the engine's part for the game: makes the scene, steps frames and turns typed commands
/// into the input and messages the engine would deliver. The tests drive the game through it too.
/// </summary>
public static class Host
{
    /// <summary>Length of one frame, in seconds.</summary>
    public const float Frame = 0.05f;

    /// <summary>One line that lists the commands.</summary>
    public const string Usage = "commands: tap NAME | drag DX | wait SECONDS | show | pause | resume | quit";

    /// <summary>
    /// Makes the scene on a device in that language: a main camera and the object holding the
    /// start, then one frame so that Start runs.
    /// </summary>
    public static void CreateScene(SystemLanguage language)
    {
        Application.systemLanguage = language;
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("Game").AddComponent<GameMain>();
        EngineHost.Step(Frame);
    }

    /// <summary>
    /// Runs one command line and returns what to print: empty when there is nothing to say, null
    /// after quit.
    /// </summary>
    public static string Execute(string line)
    {
        string[] words = (line ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string argument = words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : null;
        float number;
        bool hasNumber = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        switch (command)
        {
            case "tap":
                if (argument == null) break;
                return Send(argument, "OnClick", null);
            case "drag":
                if (!hasNumber) break;
                return Send("DragArea", "OnDrag", new Vector2(number, 0));
            case "wait":
                if (!hasNumber || number < 0) break;
                EngineHost.Run(number, Frame);
                return "";
            case "show":
                return Show();
            case "pause":
                EngineHost.Broadcast("OnApplicationPause", true);
                return "";
            case "resume":
                EngineHost.Broadcast("OnApplicationPause", false);
                return "";
            case "quit":
                EngineHost.Broadcast("OnApplicationQuit");
                return null;
        }
        return Usage;
    }

    static string Send(string name, string message, object argument)
    {
        List<GameObject> found = EngineHost.FindActive(name);
        if (found.Count == 0) return "no active " + name;
        found[0].SendMessage(message, argument);
        EngineHost.Step(Frame);
        return "";
    }

    static string Show()
    {
        var roots = new List<Transform>();
        foreach (Component c in EngineHost.FindComponents<UILabel>().Cast<Component>().Concat(EngineHost.FindComponents<UIEventListener>()))
        {
            Transform root = c.transform;
            while (root.parent != null) root = root.parent;
            if (!roots.Contains(root)) roots.Add(root);
        }
        var text = new StringBuilder();
        foreach (Transform root in roots)
        {
            text.AppendLine(root.name.Replace("(Clone)", ""));
            foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
                text.AppendLine("  " + label.name + ": " + label.text);
            foreach (UIEventListener button in root.GetComponentsInChildren<UIEventListener>())
                text.AppendLine("  [" + button.name + "]");
        }
        SelectRoleBehaviourScript carousel = EngineHost.FindComponents<SelectRoleBehaviourScript>().FirstOrDefault();
        foreach (RoleStateBehaviourScript role in EngineHost.FindComponents<RoleStateBehaviourScript>().OrderBy(r => r.m_roleId))
        {
            bool selected = carousel != null && carousel.m_selectId == role.m_roleId;
            text.AppendLine("role " + role.m_roleId + " " + role.m_roleLockType + (selected ? " selected" : ""));
        }
        return text.ToString().TrimEnd();
    }
}
