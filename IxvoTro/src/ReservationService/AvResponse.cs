using System;
using System.Collections.Generic;

namespace ReservationService
{
    /// <summary>
    /// One booking class of a segment and its status: a seat count digit or a status letter.
    /// </summary>
    public class Class
    {
        public string Name { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// The classes of an availability line, written as a class letter followed by its status and
    /// separated by blanks, e.g. "Y9 B4 ML".
    /// </summary>
    public class ClassLine
    {
        public List<Class> Classes { get; } = new List<Class>();

        public ClassLine(string text)
        {
            foreach (string item in text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Classes.Add(new Class { Name = item.Substring(0, 1), Status = item.Substring(1) });
            }
        }
    }

    /// <summary>
    /// An availability reply: each line that starts with a segment number begins a Flight, and the
    /// indented lines after it are its continuation lines.
    /// </summary>
    public class AvResponse
    {
        public List<Flight> Flights { get; } = new List<Flight>();

        public AvResponse(string text)
        {
            var segments = new List<string>();
            foreach (string line in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
            {
                if (line.Length > 0 && char.IsDigit(line[0]))
                    segments.Add(line);
                else if (segments.Count > 0 && line.Trim().Length > 0)
                    segments[segments.Count - 1] += "\r\n" + line;
            }
            foreach (string segment in segments)
            {
                try
                {
                    Flights.Add(new Flight(segment));
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Too short for either segment layout: not a segment.
                }
            }
        }
    }
}
