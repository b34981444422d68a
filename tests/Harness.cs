// Plays the game in tests as ./start does: the scene from example/, frames in real time, and the server stand-in
// (started once for the whole run by ServerFixture). Accounts stay on the server for the run: use fresh names.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<ServerFixture>
{
}

public class ServerFixture : IDisposable
{
    readonly Process server;

    public ServerFixture()
    {
        string dir = RepoDir();
        var info = new ProcessStartInfo("node", "server.js")
        {
            WorkingDirectory = Path.Combine(dir, "stubs", "gameserver"),
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        server = Process.Start(info);
        server.OutputDataReceived += (s, e) => { };
        server.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("gameserver: " + e.Data); };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        foreach (int port in new[] { 3003, 3001 })
            for (int i = 0; !Open(port); i++)
            {
                if (server.HasExited || i > 150) throw new Exception("the server stand-in did not start on port " + port);
                Thread.Sleep(100);
            }
        if (server.WaitForExit(300)) throw new Exception("the server stand-in stopped (ports 3003/3001 already in use?)");
        Scene.Register();
    }

    // The repository: above the test binaries, or else above this source file.
    static string RepoDir([System.Runtime.CompilerServices.CallerFilePath] string source = null)
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "stubs", "gameserver", "server.js"))) dir = Path.GetDirectoryName(dir);
        return dir ?? Path.GetDirectoryName(Path.GetDirectoryName(source));
    }

    static bool Open(int port)
    {
        try { using (new TcpClient("127.0.0.1", port)) return true; }
        catch (SocketException) { return false; }
    }

    public void Dispose()
    {
        if (!server.HasExited) server.Kill(true);
        server.Dispose();
    }
}

public class Player
{
    const string Menu = "GameMenu_Panel/";

    // What a new process starts with: the game scripts' static fields as they were before any test ran.
    static readonly List<(FieldInfo field, object value)> initialStatics = new List<(FieldInfo, object)>();

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void SaveInitialStatics()
    {
        foreach (Type t in typeof(GameDataManager).Assembly.GetTypes())
            if (!t.ContainsGenericParameters)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) initialStatics.Add((f, f.GetValue(null)));
    }

    // A fresh scene; with freshPrefs (the default) also a new prefs file, else the saves of the last start stay.
    public static Player Start(bool freshPrefs = true)
    {
        if (freshPrefs)
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".prefs"));
        EngineHost.Reset();
        foreach (var (field, value) in initialStatics) field.SetValue(null, value);
        Scene.Build();
        var p = new Player();
        if (!p.WaitFor(() => GameDataManager.gameData_serverName != null && GameDataManager.gameData_serverName.Count > 0))
            throw new Exception("the server list did not come");
        return p;
    }

    public void Wait(double seconds)
    {
        WaitFor(() => false, seconds);
    }

    public bool WaitFor(Func<bool> cond, double timeout = 10)
    {
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        while (!cond())
        {
            if (clock.Elapsed.TotalSeconds >= timeout) return false;
            Thread.Sleep(15);
            double now = clock.Elapsed.TotalSeconds;
            EngineHost.Frame((float)(now - last));
            last = now;
        }
        return true;
    }

    public List<string> Show() { return Commands.Show(); }

    public string Label(string path)
    {
        GameObject g = Commands.Find(path) ?? throw new ArgumentException("nothing at " + path);
        UIInput input = g.GetComponent<UIInput>();
        return input != null ? input.value : g.GetComponent<UILabel>().text;
    }

    public bool Shows(string text) { return Show().Any(l => l.Contains(text)); }

    public void Click(string path) { Commands.Click(path); }

    public void Type(string path, string text) { Commands.Type(path, text); }

    // A name no account has yet.
    public static string NewName() { return "t" + Guid.NewGuid().ToString("N").Substring(0, 8); }

    // A fresh scene with a new account (a fresh name unless given) of class row cls, on the battle screen.
    public static Player New(string name = null, int cls = 0)
    {
        Player p = Start();
        p.Register(name ?? NewName(), "pw", cls);
        return p;
    }

    // Registers a new account on the first server, chooses the class of row cls (0 剑修, 1 体修) and waits for the battle screen.
    public void Register(string name, string pass = "pw", int cls = 0)
    {
        Type(Menu + "Obj_userInfo/account_Input", name);
        Type(Menu + "Obj_userInfo/password_Input", pass);
        Click(Menu + "Obj_userInfo/btn_Register");
        Click(Menu + "Obj_serverInfo/server_1");
        const string roles = "Panel_ui_17_roleChoose(Clone)/";
        Open(roles + "btn_choose");
        Click(roles + "scroll_prefab_parent/Panel_ui_17_roleChooseElement(Clone)" + (cls > 0 ? "#" + cls : "") + "/btn_choose");
        Click(roles + "btn_choose");
        ReachBattle();
    }

    // Logs an existing account in on the first server and waits for the battle screen.
    public void Login(string name, string pass = "pw")
    {
        Type(Menu + "Obj_userInfo/account_Input", name);
        Type(Menu + "Obj_userInfo/password_Input", pass);
        Click(Menu + "Obj_userInfo/btn_Login");
        Click(Menu + "Obj_serverInfo/server_1");
        ReachBattle();
    }

    void ReachBattle()
    {
        const string level = "Panel_ui_2_Battle(Clone)/label_level";
        Assert.True(WaitFor(() => Shown(level) && Label(level) != ""), "no battle screen");
        Wait(0.2);
    }

    public static bool Shown(string path)
    {
        GameObject g = Commands.Find(path);
        return g != null && g.activeInHierarchy;
    }

    // Waits until path is shown, then one more moment so that its Start has wired the buttons.
    public void Open(string path)
    {
        Assert.True(WaitFor(() => Shown(path)), "not shown: " + path);
        Wait(0.2);
    }

    // Waits until a pop-up's text holds text (with timeout 0: whether one holds it now).
    public bool Popped(string text, double timeout = 10)
    {
        const string info = "/label_info = \"";
        return WaitFor(() => Show().Any(l => l.StartsWith("PopUI/Panel_ui_popInfo(Clone)") && l.Contains(info)
            && l.Substring(l.IndexOf(info)).Contains(text)), timeout);
    }

    // The battle news.
    public static string News { get { return Buluo_News_Label.GetText(); } }
}
