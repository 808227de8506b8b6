/*
 * Runs each test body on its own STA thread against a shown Form1 and pumps messages by hand with
 * DoEvents, because no Application.Run loop runs there. A WinForms timer on that thread answers
 * modal dialogs and, once a RegionSelectForm is visible, plays the queued xdotool input.
 * Exceptions are caught on the test thread and rethrown on the caller's thread with their stack.
 * Form1's private fields are read and written by name through reflection. Parallelization is off
 * for the assembly, so no two tests use the screen, pointer or hotkey at the same time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SaaS.OfficialWebSite.ScreenGif;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScreenGif.Tests
{
    /// <summary>
    /// Runs a test on its own UI thread against a shown Form1, as Program.Main starts it. Modal
    /// dialogs (message boxes) are answered with Answer and their captions kept in Dialogs.
    /// </summary>
    internal sealed class FormSession
    {
        public Form1 Form { get; private set; }
        public List<string> Dialogs { get; } = new List<string>();
        public DialogResult Answer { get; set; } = DialogResult.OK;

        /// <summary>xdotool arguments played once the region selector is on the screen.</summary>
        public string SelectorInput { get; set; }

        public static void Run(Action<FormSession> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var session = new FormSession();
                // The timer ticks whenever messages are pumped, including inside a modal dialog's
                // own loop, so it can answer a dialog that blocks a PerformClick call in the body.
                using var answerer = new System.Windows.Forms.Timer { Interval = 100 };
                answerer.Tick += (_, _) => session.AnswerDialogs();
                answerer.Start();
                try
                {
                    session.Form = new Form1();
                    session.Form.Show();
                    Application.DoEvents();
                    body(session);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    session.Form?.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // After 60 seconds the assertion fails, while the thread may still be running.
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "test thread timed out");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public T Get<T>(string field)
        {
            return Get<T>(Form, field);
        }

        public static T Get<T>(Form1 form, string field)
        {
            // An unknown field name gives a null FieldInfo and so a NullReferenceException here.
            return (T)Field(field).GetValue(form);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Form, value);
        }

        public void PumpUntil(Func<bool> condition, double seconds = 5)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition() && DateTime.UtcNow < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            // The condition is checked once more after the loop, so a condition met during the
            // last pump still passes.
            Assert.True(condition(), "condition not met in time");
        }

        public void Pump(double seconds)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Records the given area (in 自定义区 mode) without the mouse pointer.</summary>
        public void StartRecording(Rectangle region, string outputPath)
        {
            Get<TextBox>("txtOutputPath").Text = outputPath;
            Get<CheckBox>("chkIncludeCursor").Checked = false;
            Get<RadioButton>("rbRegion").Checked = true;
            // Setting the field directly skips the selector, so the area is used exactly as given.
            Set("_captureRegion", region);
            Get<Button>("btnStart").PerformClick();
            Assert.True(Get<bool>("_recording"));
        }

        public static string TempGifPath()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gif");
        }

        public static void Xdotool(string args)
        {
            Process.Start("xdotool", args).WaitForExit();
        }

        private void AnswerDialogs()
        {
            if (SelectorInput != null && Application.OpenForms.OfType<RegionSelectForm>().Any(f => f.Visible))
            {
                var input = SelectorInput;
                // Cleared first, so later ticks while the selector stays open do not replay the
                // input.
                SelectorInput = null;
                Task.Run(() =>
                {
                    // Runs on the thread pool, because waiting for xdotool on the UI thread would
                    // stop the selector from handling the input xdotool sends.
                    Thread.Sleep(300);
                    Xdotool(input);
                });
            }

            // ToList takes a snapshot, because setting DialogResult closes each dialog and changes
            // OpenForms; the selector is left to the injected input.
            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is RegionSelectForm)).ToList())
            {
                Dialogs.Add(dialog.Text);
                dialog.DialogResult = Answer;
            }
        }

        private static FieldInfo Field(string name)
        {
            // Only non-public instance fields of Form1 are found.
            return typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }
    }
}
