using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TSFileTransfer;
using Xunit;

// The device stand-in keeps one connection for the whole process, and the forms share it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs test bodies on their own STA thread and answers the modal dialogs they open.
    /// </summary>
    static class Ui
    {
        public static void Run(Action body)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    PostToThisThread();
                    body();
                }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the test body hung");
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts (a BackgroundWorker's completion, as in
        /// the transfer dialog) to one control made on the first UI thread of the process; each test
        /// body has its own thread, so that control is made anew on it.
        /// </summary>
        static void PostToThisThread()
        {
            var invoker = new Control();
            invoker.CreateControl();
            var field = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            if (field != null)
                field.SetValue(null, invoker);
        }

        /// <summary>
        /// Once a visible form of type T opens on this thread, answer is called on it, from a timer
        /// that the modal loop keeps ticking. Returns what was answered, for assertions.
        /// </summary>
        public static List<string> Answer<T>(Action<T> answer) where T : Form
        {
            return Answer(f => f is T, f => answer((T)f));
        }

        /// <summary>
        /// Answers the next message boxes in turn with the given results; their texts are returned.
        /// </summary>
        public static List<string> AnswerMessages(params DialogResult[] results)
        {
            int next = 0;
            var texts = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible && next < results.Length)
                    {
                        texts.Add((string)Field(f, "msgbox_text"));
                        f.DialogResult = results[next++];
                        if (next == results.Length)
                            timer.Stop();
                        return;
                    }
                }
            };
            timer.Start();
            return texts;
        }

        static List<string> Answer(Func<Form, bool> match, Action<Form> answer)
        {
            var seen = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (match(f) && f.Visible)
                    {
                        timer.Stop();
                        seen.Add(f.Text);
                        answer(f);
                        return;
                    }
                }
            };
            timer.Start();
            return seen;
        }

        /// <summary>
        /// Pumps messages until the condition holds or the time runs out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        public static object Call(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            var flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var m in type.GetMethods(flags))
            {
                if (m.Name == method && m.GetParameters().Length == args.Length)
                {
                    try { return m.Invoke(target is Type ? null : target, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new MissingMethodException(type.Name, method);
        }

        public static object Field(object target, string name)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)Field(target, name);
        }
    }

    /// <summary>
    /// A TSFILEIO_DEVICES folder for the device stand-in, with one subfolder per device; disposing
    /// it ends the connection and removes the folder.
    /// </summary>
    class Devices : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "devices-" + Guid.NewGuid().ToString("N"));
        public readonly string Pc = Path.Combine(Path.GetTempPath(), "pc-" + Guid.NewGuid().ToString("N"));

        public Devices(params string[] names)
        {
            Directory.CreateDirectory(Root);
            Directory.CreateDirectory(Pc);
            foreach (var name in names)
                Directory.CreateDirectory(Path.Combine(Root, name));
            Environment.SetEnvironmentVariable("TSFILEIO_DEVICES", Root);
            new TSFileIOInterface().StopComm();
        }

        /// <summary>
        /// Connects to the only device, as Form1 does with a single device.
        /// </summary>
        public TSFileIOInterface Connect()
        {
            var device = new TSFileIOInterface();
            Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.StartComm());
            return device;
        }

        /// <summary>
        /// The real path of a device path ("\a\b.txt") of the named device.
        /// </summary>
        public string On(string device, string path)
        {
            return Path.Combine(Root, device, path.Replace('\\', '/').TrimStart('/'));
        }

        public string Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            new TSFileIOInterface().StopComm();
            Directory.Delete(Root, true);
            Directory.Delete(Pc, true);
        }
    }
}
