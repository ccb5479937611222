using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalteVel.Tests
{
    // Test helper: a fresh stand-in server per test, the program's own start (Program.Setup) pointed at it,
    // one UI thread that runs the test bodies, and message boxes answered and recorded.
    static class Host
    {
        /// <summary>
        /// Replaced on every Run; earlier servers are stopped first, so only one listens at a time.
        /// </summary>
        public static StandInServer.Server Server;
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer = DialogResult.Yes;

        /// <summary>
        /// A control whose handle lives on the UI thread; Invoke on it runs code on that thread.
        /// </summary>
        static Control invoker;

        /// <summary>
        /// Blocks until the UI thread has a window handle, so the first Run can always Invoke.
        /// </summary>
        static Host()
        {
            var ready = new ManualResetEvent(false);
            Control created = null;
            var thread = new Thread(() =>
            {
                created = new Control();
                // Reading Handle creates the window on this thread; without it Invoke has no
                // thread to marshal to and throws.
                var handle = created.Handle;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                // Ticks on the UI thread even inside a modal message box loop, so boxes shown by a
                // test body get answered instead of hanging it.
                timer.Tick += (s, e) => AnswerMessageBoxes();
                timer.Start();
                // Signalled before Application.Run because Run never returns while the loop is
                // live.
                ready.Set();
                Application.Run();
            });
            // Windows Forms controls and message boxes need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread lets the test process exit with the message loop still running.
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            invoker = created;
        }

        // Runs the body on the UI thread against a fresh server and a fresh start of the program.
        public static void Run(Action body)
        {
            Exception error = null;
            invoker.Invoke((MethodInvoker)(() =>
            {
                try
                {
                    Start();
                    body();
                }
                catch (Exception ex)
                {
                    // Caught here because an exception must not escape into the message loop; it
                    // is rethrown on the test thread below.
                    error = ex;
                }
            }));
            if (error != null)
            {
                // The original stays as the inner exception, keeping its stack trace.
                throw new Exception(error.Message, error);
            }
        }

        static void Start()
        {
            Server?.Stop();
            Messages.Clear();
            Answer = DialogResult.Yes;
            // Port 0 asks the system for a free port; the listener is released so the server can
            // bind it. Another process could take it in between.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Server = StandInServer.Server.Start(port);

            // One directory per port, so a run does not read files left by a run on another port.
            string dir = Path.Combine(Path.GetTempPath(), "daltevel-tests-" + port);
            Directory.CreateDirectory(dir);
            string key = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "service-account-key.json"));
            // The key file names the server by address; rewriting it makes calls derived from the
            // key reach this test's server.
            File.WriteAllText(Path.Combine(dir, "service-account-key.json"), key.Replace("127.0.0.1:5000", "127.0.0.1:" + port));
            // Relative paths then resolve against the directory holding the rewritten key.
            Directory.SetCurrentDirectory(dir);

            string root = "http://127.0.0.1:" + port + "/";
            Program.Setup(new NameValueCollection
            {
                { "api_url", root + "api/" }, { "sap_url", root + "sap/" }, { "storage_url", root + "storage/v1/" },
                { "user_id", "1" }, { "name", "Juan Dela Cruz" }, { "branch", "Calamba" }, { "deptcode", "PMED" }, { "access", "User" },
                { "access_list", "PR Creation,PR Noted,PR Acknowledged,PR Revision,PR Declined,PR Review,PR For Approval,PR HO Approval,PR For PO,PR For PCF,PR Cancel" },
            });
        }

        // Pumps the UI thread until the condition holds (async handlers finish this way);
        // the condition is read under the server's lock, as the server thread may be changing its tables.
        public static void WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var watch = Stopwatch.StartNew();
            // The server thread changes its tables under Server.Sync, so the condition is read
            // under the same lock.
            Func<bool> met = () => { lock (Server.Sync) return condition(); };
            while (!met())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    throw new TimeoutException("Condition not reached in " + milliseconds + " ms");
                }
                // Lets posted continuations and timer ticks run; without pumping, async handlers
                // on this thread never finish.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Pumps the UI thread for a while, for work that has no visible end (fire-and-forget posts).
        public static void Pump(int milliseconds = 300)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // The rows of a stand-in server table, as the server holds them now.
        public static List<Newtonsoft.Json.Linq.JObject> Rows(string table)
        {
            return Server.Table(table);
        }

        // A row of a stand-in server table by its id.
        public static Newtonsoft.Json.Linq.JObject Row(string table, object id)
        {
            // Ids compare as strings, so an int or a string id matches. First throws when no row
            // has that id.
            return Server.Table(table).First(r => r["id"].ToString() == id.ToString());
        }

        // A form's private field (its controls and state), as a test reads it.
        public static T FieldOf<T>(object owner, string name)
        {
            // A misspelt field name makes GetField return null and this line throw a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void AnswerMessageBoxes()
        {
            // Copied first because answering a box closes it and changes OpenForms during the
            // loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Falls back to the window title when the box type has no msgbox_text field.
                    Messages.Add(text == null ? form.Text : (string)text.GetValue(form));
                    // Setting DialogResult closes the modal box and returns this value to its
                    // caller.
                    form.DialogResult = Answer;
                }
            }
        }
    }
}
