using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using PriviMex;

// The tests share the serial links, the card and the configuration files
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TGAS12.Tests
{
    /// <summary>
    /// Reaches the program's private handlers and fields the way the user's clicks do.
    /// </summary>
    static class Panel
    {
        public const string Card = "\\Storage Card\\";
        public const string Config = "\\FFSDISK\\TGAS12\\Config\\";
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Calls a private method; an event handler gets (null, EventArgs.Empty).</summary>
        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            MethodInfo m = t.GetMethods(All).First(x => x.Name == name && (args.Length == 0 || x.GetParameters().Length == args.Length));
            if (args.Length == 0 && m.GetParameters().Length == 2) { args = new object[] { null, EventArgs.Empty }; }
            try { return m.Invoke(o is Type ? null : o, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, All).SetValue(o, value);
        }

        /// <summary>Runs the message loop until done() or the timeout; returns done().</summary>
        public static bool Pump(Func<bool> done, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            return done();
        }

        public static string[] Lines(string path)
        {
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }
    }

    /// <summary>
    /// A working folder laid out like the panel's (host programs, card, brightness device), the
    /// device stand-in on its COM3/COM1 when asked, and the shared files saved and restored.
    /// </summary>
    sealed class Bench : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "tgas-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        readonly string oldDir = Environment.CurrentDirectory;
        readonly Process device;
        readonly List<string> sites = new List<string>();
        readonly Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();

        public Bench(string deviceArgs = null)
        {
            Directory.CreateDirectory(Dir);
            string run = Environment.GetEnvironmentVariable("RUN_DIR");
            Sh("cp -P \"$0\"/'\\Windows\\ndcucfg.exe' \"$0\"/'\\FFSDISK\\sm.exe' \"$0\"/'Storage Card' \"$1\" && touch \"$1/PWM4:\"", run, Dir);
            foreach (string f in new[] { "Settings.cfg", "Lng.cfg", "About.cfg" })
            {
                if (File.Exists(Panel.Config + f)) { saved[f] = File.ReadAllBytes(Panel.Config + f); }
            }
            Environment.CurrentDirectory = Dir;
            if (deviceArgs != null)
            {
                string stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/device.py");
                device = Process.Start(new ProcessStartInfo("python3", "'" + stubs + "' --dir " + Dir + " " + deviceArgs)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                });
                device.StandardOutput.ReadLine();
            }
            Dati.Language = 0;
            Dati.dataRaw.Qc = 0;
        }

        public static void Sh(string script, params string[] args)
        {
            Process p = Process.Start(new ProcessStartInfo("sh", "-c '" + script.Replace("'", "'\\''") + "' " + string.Join(" ", args.Select(a => "'" + a + "'"))) { UseShellExecute = false });
            p.WaitForExit();
        }

        public string HostLog
        {
            get { return File.Exists(Path.Combine(Dir, "host.log")) ? File.ReadAllText(Path.Combine(Dir, "host.log")) : ""; }
        }

        /// <summary>A site folder of its own on the card, removed at the end.</summary>
        public string NewSite(bool make = true)
        {
            string site = "zz" + Guid.NewGuid().ToString("N").Substring(0, 8);
            if (make) { Directory.CreateDirectory(Panel.Card + site); }
            sites.Add(site);
            return site;
        }

        public const string Pen = "\\Hard Disk\\";
        bool penMade;
        string penKey;

        /// <summary>The USB pen drive: \Hard Disk and its DSK2: driver in the registry.</summary>
        public void PlugPen()
        {
            penMade = !Directory.Exists(Pen);
            Directory.CreateDirectory(Pen);
            if (File.Exists(Pen + "Cfgupdate.dat")) { saved[Pen + "Cfgupdate.dat"] = File.ReadAllBytes(Pen + "Cfgupdate.dat"); }
            penKey = "Drivers\\Active\\zz" + Path.GetFileName(Dir);
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(penKey).SetValue("NAME", "DSK2:");
        }

        public void Settings(string line)
        {
            File.WriteAllText(Panel.Config + "Settings.cfg", line + "\n");
        }

        public void Dispose()
        {
            // Forms a failed test left open stop reading the links before these go
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                foreach (FieldInfo t in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.FieldType == typeof(System.Windows.Forms.Timer)))
                {
                    ((System.Windows.Forms.Timer)t.GetValue(f)).Enabled = false;
                }
                f.Dispose();
            }
            if (device != null && !device.HasExited) { device.Kill(); device.WaitForExit(); }
            Environment.CurrentDirectory = oldDir;
            if (penKey != null) { File.Delete(Pen + "Cfgupdate.dat"); }
            foreach (var f in saved) { File.WriteAllBytes(f.Key.StartsWith(Pen) ? f.Key : Panel.Config + f.Key, f.Value); }
            foreach (string s in sites)
            {
                if (Directory.Exists(Panel.Card + s)) { Directory.Delete(Panel.Card + s, true); }
                if (penKey != null && Directory.Exists(Pen + s)) { Directory.Delete(Pen + s, true); }
            }
            if (penKey != null)
            {
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(penKey);
                if (penMade) { Directory.Delete(Pen, true); }
            }
            Directory.Delete(Dir, true);
            Dati.Language = 0;
            Dati.SSett.baudrate = 9600;
            Dati.SSett.Geophone = 0;
            Dati.NonStRods = false;
        }
    }

    /// <summary>
    /// Answers the modal dialogs a job path shows, from a timer of the message loop. An answer
    /// returns null while its dialog is not ready, else the action run on it; message boxes are
    /// answered Yes and their texts kept.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public DialogResult MessageAnswer = DialogResult.Yes;
        readonly Dictionary<Type, Func<Form, Action>> answers = new Dictionary<Type, Func<Form, Action>>();
        readonly HashSet<Form> busy = new HashSet<Form>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Dialogs()
        {
            On<MsgPP>(m => m.Modal ? () =>
            {
                Messages.Add(Panel.Get<Label>(m, "lbMsg").Text);
                m.DialogResult = MessageAnswer;
            } : (Action)null);
            timer.Tick += Tick;
            timer.Start();
        }

        public Dialogs On<T>(Func<T, Action> answer) where T : Form
        {
            answers[typeof(T)] = f => answer((T)f);
            return this;
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                Func<Form, Action> answer;
                if (!f.Visible || busy.Contains(f) || !answers.TryGetValue(f.GetType(), out answer)) { continue; }
                Action act = answer(f);
                if (act == null) { continue; }
                // Run from the loop, not the tick, so a dialog it opens is answered in turn
                busy.Add(f);
                f.BeginInvoke((Action)(() => { try { act(); } finally { busy.Remove(f); } }));
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
