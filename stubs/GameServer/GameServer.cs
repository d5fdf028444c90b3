// Stands in for the game's own server, in process and without a network: its clock, the settings
// (Resources/ServerSettings.xml, or a ServerSettings.xml in Application.persistentDataPath, which
// stands for settings changed on the server), the party quest (the settings' GlobalGoal, with the progress all
// players added), and the metrics, leaderboard entries, logins and progress it is sent, appended to
// GameServer.log under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

public static class GameServer
{
    static string LogPath
    {
        get { return Path.Combine(Application.persistentDataPath, "GameServer.log"); }
    }

    /// <summary>
    /// Answers a request: the action is the last part of the url. An unknown action, or settings
    /// that are missing, throw, and the caller's WWW reports the error.
    /// </summary>
    public static string Handle(string url, Dictionary<string, string> fields)
    {
        string action = url.Substring(url.LastIndexOf('/') + 1);
        switch (action)
        {
            case "time":
                return DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
            case "ping":
                return "pong";
            case "settings":
                return Settings().ToString();
            case "goal":
                XElement goal = new XElement(Settings().Element("GlobalGoal"));
                goal.SetElementValue("Current", Progress(goal.Element("Id").Value));
                return goal.ToString();
            case "goalprogress":
                Record(action, fields);
                return Progress(fields["id"]).ToString(CultureInfo.InvariantCulture);
            case "metric":
            case "metrics":
            case "lbentry":
            case "login":
                Record(action, fields);
                return "ok";
        }
        throw new ArgumentException("unknown request " + action);
    }

    static XElement Settings()
    {
        string changed = Path.Combine(Application.persistentDataPath, "ServerSettings.xml");
        if (File.Exists(changed))
            return XElement.Parse(File.ReadAllText(changed));
        TextAsset asset = Resources.Load<TextAsset>("ServerSettings");
        if (asset == null)
            throw new FileNotFoundException("Resources/ServerSettings.xml");
        return XElement.Parse(asset.text);
    }

    static void Record(string action, Dictionary<string, string> fields)
    {
        var parts = new List<string> { action };
        foreach (var pair in fields)
            parts.Add(pair.Key + "=" + pair.Value);
        string line = string.Join(" ", parts);
        File.AppendAllText(LogPath, line + "\n");
    }

    /// <summary>
    /// The goal's total: the amounts of every progress line for its id in the log.
    /// </summary>
    static int Progress(string goalId)
    {
        int total = 0;
        if (!File.Exists(LogPath))
            return total;
        string prefix = "goalprogress id=" + goalId + " amount=";
        foreach (string line in File.ReadAllLines(LogPath))
        {
            if (line.StartsWith(prefix, StringComparison.Ordinal))
                total += int.Parse(line.Substring(prefix.Length), CultureInfo.InvariantCulture);
        }
        return total;
    }
}
