/*
 * Lets xUnit tests drive the WinForms main window in-process, through reflection and a loopback
 * UDP link. Ui finds private fields and handlers by walking up the type hierarchy, pumps the
 * message loop while waiting, and arms timers that act on modal dialogs as they open, keeping any
 * failure in shared static state. Display makes a temporary working folder with an optional
 * settings file, picks a port pair and starts the form. It then plays the sending side: it writes
 * encoded frames to the port and reads the replies on port + 1. Disposing a Display stops the
 * armed timers, closes the form and sockets, restores the working folder and rethrows a failure
 * caught inside a dialog. Tests run one at a time because the working directory and Ui's static
 * fields are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrineNex;
using PDALib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrineNex.Tests
{
    /// <summary>Reaches the forms' private handlers and fields, as a click or a look would.</summary>
    static class Ui
    {
        /// <summary>
        /// DeclaredOnly limits each lookup to a single type. The loops in Get and Call climb
        /// BaseType themselves, so private members declared in base classes are still found.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// The first field of that name wins, searching from the most derived type upward. The cast
        /// throws InvalidCastException if the field's value is not a T.
        /// </summary>
        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// The first method of that name wins, searching from the most derived type upward.
        /// GetMethod throws AmbiguousMatchException if one type declares overloads of the name, and
        /// exceptions thrown by the handler arrive wrapped in TargetInvocationException.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, All);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(name);
        }

        public static void Click(object o, string handler)
        {
            // A null sender and empty arguments fit the (object, EventArgs) shape of a click or
            // tick handler.
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> until, int ms = 5000)
        {
            // The condition is checked once more after the loop, so the result reflects the final
            // state even if the deadline passed during the last sleep. With until returning false,
            // this simply pumps messages for ms milliseconds.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!until() && DateTime.Now < end)
            {
                // DoEvents runs queued window messages, WinForms timer ticks and calls marshalled
                // from other threads on this test thread.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return until();
        }

        /// <summary>When a matching form opens (a modal dialog), acts on it as the user would.</summary>
        public static System.Windows.Forms.Timer Answer(Predicate<Form> match, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, so it keeps firing inside the modal loop
            // that ShowDialog runs while the test's click call is blocked.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                // The open forms are copied first because act may close a form, which would change
                // the collection during enumeration.
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (f.Visible && match(f))
                    {
                        // Stopping first lets each armed timer answer a single dialog; a test arms
                        // one timer per dialog it expects.
                        t.Stop();
                        // A failed check inside a dialog closes it and fails the test afterwards.
                        try { act(f); }
                        catch (Exception e)
                        {
                            Failed = e;
                            // Setting DialogResult on a modal form ends its ShowDialog, so a
                            // failed check does not leave the test waiting forever.
                            f.DialogResult = DialogResult.Cancel;
                        }
                        return;
                    }
                }
            };
            t.Start();
            // Listed so Display.Dispose can dispose timers whose dialog never appeared.
            Waiting.Add(t);
            return t;
        }

        /// <summary>
        /// Holds only the latest exception from an act; Display.Dispose clears it and rethrows it.
        /// </summary>
        public static Exception Failed;
        public static readonly List<System.Windows.Forms.Timer> Waiting = new List<System.Windows.Forms.Timer>();

        public static System.Windows.Forms.Timer Answer<T>(Action<T> act) where T : Form
        {
            // The match uses the runtime type, so a form of a class derived from T is answered
            // too.
            return Answer(f => f is T, f => act((T)f));
        }

        /// <summary>
        /// Turns the non-generic FormCollection into IEnumerable&lt;Form&gt; so it can be copied
        /// into a List&lt;Form&gt;.
        /// </summary>
        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }

    /// <summary>
    /// FormMain started as a user starts it, in a folder of its own with a settings file (or
    /// none), reading UDP on a free port; the test stands in for the Engine on that port and
    /// hears the display's replies on port + 1.
    /// </summary>
    sealed class Display : IDisposable
    {
        /// <summary>
        /// The sender name used in every frame the test builds, unless a call passes another host.
        /// </summary>
        public const string Host = "ENGINE";
        public readonly FormMain FM;
        public readonly string Dir;
        public readonly int Port;
        /// <summary>
        /// Bound to Port + 1 and held for the whole test, to hear the display's replies.
        /// </summary>
        readonly UdpClient myReply;
        readonly UdpClient mySend = new UdpClient();
        /// <summary>
        /// Saved because the constructor changes the process's current directory; Dispose restores
        /// it.
        /// </summary>
        readonly string myOldDir = Directory.GetCurrentDirectory();
        /// <summary>
        /// Encodes frames on the server side, as the real sender would build them.
        /// </summary>
        public readonly PDACommunication Comm = new PDACommunication(DeviceType.SERVER);

        /// <summary>
        /// Names and Values are parallel lists: the value at each index belongs to the name at the
        /// same index.
        /// </summary>
        public static readonly List<string> Names = new List<string> { "Temperature", "Clock", "Uptime", "Pressure", "Level", "Mode", "Setpoint", "Alarms", "Message", "SystemTime_Local" };
        public static readonly List<string> Values = new List<string> { "21.5", "123456", "3725", "1.25", "63", "2", "40", "3725-12.5-HighTemp-80-95", "Pump started", "134502" };

        /// <summary>xml null starts with no settings file; "Pages" starts with Pages.xml.</summary>
        public Display(string xml, bool show = true)
        {
            Random r = new Random();
            while (true)
            {
                // Draws ports until Port + 1 can be bound and kept and Port can be bound once.
                // Port is then closed again so the form can bind it. On a clash, the reply socket
                // already opened is closed and a new number is drawn.
                Port = r.Next(20000, 60000);
                try
                {
                    myReply = new UdpClient(Port + 1);
                    new UdpClient(Port).Close();
                    break;
                }
                catch (SocketException)
                {
                    if (myReply != null) myReply.Close();
                    myReply = null;
                }
            }
            // With a 200 ms receive timeout, Received ends with a SocketException once no more
            // datagrams arrive.
            myReply.Client.ReceiveTimeout = 200;

            // A fresh folder for each display keeps one test's settings file from reaching the
            // next.
            Dir = Path.Combine(Path.GetTempPath(), "brinenex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            if (xml == "Pages")
                xml = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pages.xml"));
            if (xml != null)
                File.WriteAllText(Path.Combine(Dir, "VELNONOR Display PPC.xml"), xml.Replace("50005", "" + Port));
            // The form is created after the working directory points at Dir, and the tests read
            // the settings file it writes there.
            Directory.SetCurrentDirectory(Dir);

            FM = new FormMain();
            if (show)
            {
                FM.Show();
                // Waits up to one second for the form to become visible; the result is not
                // checked.
                Ui.Pump(() => FM.Visible, 1000);
            }
        }

        public string Settings
        {
            get { return File.ReadAllText(Path.Combine(Dir, "VELNONOR Display PPC.xml")); }
        }

        public List<ucPage> Pages
        {
            get { return Ui.Get<List<ucPage>>(FM, "myPages"); }
        }

        public ucVar Tile(int page, int row, int index)
        {
            // The indices are the page in the private list, the row in its PageStruct, then the
            // position in that row's Vars.
            return Pages[page].PageStruct[row].Vars[index];
        }

        public void Send(byte[] frame)
        {
            mySend.Send(frame, frame.Length, new IPEndPoint(IPAddress.Loopback, Port));
        }

        /// <summary>Sends the names and values as the Engine does, and lets the display take them.</summary>
        public void Feed(List<string> values = null, string host = Host)
        {
            // Names go first; ProtocolTests show that values arriving before their names are
            // dropped.
            Send(Comm.CodeOutNames(host, Names));
            Send(Comm.CodeOutValues(host, values ?? Values));
            // Pumps for 300 ms so the form can act on the frames on the UI thread before the test
            // checks the tiles.
            Ui.Pump(() => false, 300);
        }

        /// <summary>The frames the display sent to port + 1 since the last call.</summary>
        public List<string> Received()
        {
            // Pumps first so replies the form has queued are sent before reading.
            Ui.Pump(() => false, 200);
            List<string> frames = new List<string>();
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    // One datagram may hold several frames separated by NUL characters. Each
                    // non-empty frame is cut at its last '*', so "A*1\0B*2" yields "A" and "B".
                    foreach (string f in Encoding.ASCII.GetString(myReply.Receive(ref from)).Split('\0'))
                        if (f != "") frames.Add(f.Substring(0, f.LastIndexOf('*')));
                }
            }
            catch (SocketException) { }
            // The loop is left only through the receive timeout's SocketException, so this returns
            // every frame heard before 200 ms of silence.
            return frames;
        }

        /// <summary>The writes among them, without the registration checks.</summary>
        public List<string> Writes()
        {
            return Received().FindAll(f => !f.StartsWith("$FRCHK"));
        }

        public void Dispose()
        {
            // Timers are disposed first so none acts on a dialog during teardown.
            foreach (System.Windows.Forms.Timer t in Ui.Waiting) t.Dispose();
            Ui.Waiting.Clear();
            // The test may already have closed the form, as the exit test does.
            if (!FM.IsDisposed)
            {
                FM.Close();
                FM.Dispose();
            }
            myReply.Close();
            mySend.Close();
            // The working directory is restored before the folder is deleted, and any failure to
            // delete is ignored.
            Directory.SetCurrentDirectory(myOldDir);
            try { Directory.Delete(Dir, true); } catch { }
            Exception failed = Ui.Failed;
            Ui.Failed = null;
            // Rethrown last, so a check that failed inside a dialog fails the test only after
            // cleanup has finished.
            if (failed != null) throw failed;
        }
    }
}
