// Plays the engine's part: builds the scene, runs frames in real time and runs the commands read from
// standard input between frames: show, click PATH, type PATH TEXT, wait SECONDS, quit.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
    static readonly ConcurrentQueue<string> input = new ConcurrentQueue<string>();
    static volatile bool inputEnded;

    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) input.Enqueue(line);
            inputEnded = true;
        }) { IsBackground = true }.Start();

        Scene.Register();
        Scene.Build();
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (true)
        {
            while (clock.Elapsed.TotalSeconds >= waitUntil && input.TryDequeue(out string line))
            {
                double wait = Run(line.Trim());
                if (wait < 0) return;
                waitUntil = clock.Elapsed.TotalSeconds + wait;
            }
            if (inputEnded && input.IsEmpty && clock.Elapsed.TotalSeconds >= waitUntil) return;
            Thread.Sleep(20);
            double now = clock.Elapsed.TotalSeconds;
            EngineHost.Frame((float)(now - last));
            last = now;
        }
    }

    // Runs one command; returns the seconds to keep running frames before the next one, or -1 to stop.
    static double Run(string line)
    {
        if (line == "") return 0;
        Console.WriteLine("> " + line);
        string[] parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (parts[0])
            {
                case "quit": return -1;
                case "show": foreach (string s in Commands.Show()) Console.WriteLine(s); break;
                case "click": Commands.Click(parts[1]); break;
                case "type": Commands.Type(parts[1], parts.Length > 2 ? parts[2] : ""); break;
                case "wait": return double.Parse(parts[1], CultureInfo.InvariantCulture);
                default: Console.WriteLine("commands: show, click PATH, type PATH TEXT, wait SECONDS, quit"); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        return 0;
    }
}
