using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests
{
    /// <summary>
    /// Runs a piece of the program on a UI thread of its own (STA, WinForms synchronization context, as the program's
    /// main thread) and answers the windows it opens, in the order given, as a user would.
    /// </summary>
    internal sealed class UiThread
    {
        private readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> _steps = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();

        public List<string> Messages { get; } = new List<string>();

        /// <summary>Acts on the next shown window of that type.</summary>
        public UiThread On<T>(Action<T> act) where T : Form
        {
            _steps.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
            return this;
        }

        /// <summary>Acts on the next shown window whose type has that name (Mono's own dialogs are internal).</summary>
        public UiThread On(string typeName, Action<Form> act)
        {
            _steps.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == typeName, act));
            return this;
        }

        /// <summary>Notes the text of the next message box (Mono draws its own) and presses its first button.</summary>
        public UiThread OnMessageBox()
        {
            _steps.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                Messages.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
                All(f).OfType<Button>().First().PerformClick();
            }));
            return this;
        }

        public void Run(Action body)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // Mono's WindowsFormsSynchronizationContext posts through one control, made on the thread that made the
                // first context (an earlier test's): it is made again on this thread, so that what a BackgroundWorker
                // hands back to the window runs.
                var invokeControl = new Control();
                invokeControl.CreateControl();
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                    ?.SetValue(null, invokeControl);
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                var timer = new System.Windows.Forms.Timer { Interval = 150 };
                timer.Tick += (s, e) =>
                {
                    if (_steps.Count == 0)
                        return;
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && _steps[0].Key(f));
                    if (form == null)
                        return;
                    Action<Form> act = _steps[0].Value;
                    _steps.RemoveAt(0);
                    // Acted on from the message loop, not inside the timer: a dialog the action opens gets its own turn.
                    form.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            act(form);
                        }
                        catch (Exception ex)
                        {
                            failure = failure ?? ex;
                            form.Close();
                        }
                    }));
                };
                timer.Start();
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2)))
            {
                throw new TimeoutException("The program's windows did not close; steps left: " + _steps.Count);
            }
            if (failure != null)
            {
                throw new Exception("The run failed", failure);
            }
            if (_steps.Count > 0)
            {
                throw new Exception(_steps.Count + " expected window(s) did not open");
            }
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return All(root).OfType<T>().First(c => c.Name == name);
        }
    }
}
