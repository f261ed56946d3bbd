/*
 * Loads an event file into Events by trying each event type on every line that is not blank or a
 * comment, and writes the list back sorted by time. Load builds one prototype per event type and
 * lets the first prototype whose Parse accepts the line fill itself. It then stores a clone,
 * because the same prototype is reused for later lines.
 */
using System;
using System.Collections.Generic;

using FilesSimple = WelleVia.Utils.FileHelpers.FilesSimple;

namespace WelleVia.Editors.Events

{
public class GsgEventsManager
{
    public readonly List<GsgEvent> Events = new List<GsgEvent>();

    public void Load(string path)
    {
        // The list is emptied first, so a failed read or a bad line leaves it empty or only partly
        // filled.
        Events.Clear();

        var lines = FilesSimple.ReadLines(path);

        if (lines == null)
            throw new FormatException($"Bad file data: {path}");

        List<GsgEvent> events = new List<GsgEvent>();

        foreach (GsgEventType type in Enum.GetValues(typeof(GsgEventType)))
            events.Add(GsgEventFactory.Create(type));

        for (int i = 0; i < lines.Length; i++)
        {
            string text = lines[i].Trim();

            // Everything from the first # onward is dropped, and lines that end up empty are
            // skipped.
            int comment = text.IndexOf('#');

            if (comment >= 0)
                text = text.Substring(0, comment).Trim();

            if (!string.IsNullOrEmpty(text))
            {
                bool parsed = false;

                foreach (var @event in events)
                {
                    if (@event.Parse(text))
                    {
                        Events.Add(@event.Clone());
                        parsed = true;
                        break;
                    }
                }

                // The line number in the message is 1-based, and any line that no event type
                // accepts stops the whole load.
                if (!parsed)
                    throw new FormatException($"Line: {i + 1}\nFile: {path}\nEvent string: {text}");
            }
        }
    }

    public bool Save(string path)
    {
        string text = ToText();

        // With no events nothing is written and false is returned.
        if (string.IsNullOrEmpty(text))
            return false;

        return FilesSimple.WriteText(path, text);
    }

    public string ToText()
    {
        string text = string.Empty;

        var events = new List<GsgEvent>(Events);

        // The time difference is scaled by 100 and truncated to int, so events less than 0.01
        // apart compare equal; for example, 1.004 against 1.0 gives 0.4, which becomes 0.
        events.Sort((e1, e2) => (int)((e1.Time - e2.Time) * 100.0));

        foreach (var @event in events)
        {
            if (!string.IsNullOrEmpty(text))
                text += Environment.NewLine;

            text += @event.ToString();
        }

        return text;
    }
}

}
