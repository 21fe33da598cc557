// Test helper: runs WaveBank's forms on one UI thread and answers the modal dialogs the program
// opens (FormDialog, FormIoConfig, FormSelectBank, the Open/Save file dialogs, any other form).
// The tests share the one UI thread and the registry, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WaveBank.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>Every Windows Forms step of the tests runs on this one thread (Mono wants one UI thread).</summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static Exception uncaught;

        static Ui()
        {
            var thread = new Thread(() =>
            {
                // An exception in an event handler would only show Windows Forms' error dialog:
                // keep it and fail the step instead.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += (s, e) => uncaught = uncaught ?? e.Exception;
                foreach (Action a in work.GetConsumingEnumerable()) a();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs the action on the UI thread and waits for it; its exception is thrown here.</summary>
        public static void Run(Action action)
        {
            ExceptionDispatchInfo failure = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    uncaught = null;
                    try
                    {
                        action();
                        if (uncaught != null) failure = ExceptionDispatchInfo.Capture(uncaught);
                    }
                    catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (failure != null) failure.Throw();
        }

        /// <summary>The program's registry key, removed so that each test starts like a first run.</summary>
        public const string RegKey = @"Software\Dorvatix\Wave Bank Memory";

        public static void ClearRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(RegKey, false);
        }

        /// <summary>Builds FormMain as Program.Main does and shows it; Load's dialogs go to the answerer.</summary>
        public static FormMain Start()
        {
            var main = new FormMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Clicks a menu or toolbar item of the main window, found by its designer name, then lets
        /// the queued messages run (not for a click that should end Application.Run: Mono's
        /// DoEvents would take its quit message).
        /// </summary>
        public static void Click(Form main, string itemName)
        {
            Item(main, itemName).PerformClick();
            Application.DoEvents();
        }

        public static ToolStripItem Item(Form main, string itemName)
        {
            foreach (ToolStrip strip in main.Controls.OfType<ToolStrip>())
            {
                ToolStripItem found = Find(strip.Items, itemName);
                if (found != null) return found;
            }
            throw new ArgumentException("no menu or toolbar item " + itemName);
        }

        private static ToolStripItem Find(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name) return item;
                var drop = item as ToolStripDropDownItem;
                ToolStripItem inner = drop == null ? null : Find(drop.DropDownItems, name);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>A designer control of a form, by name (most are private fields).</summary>
        public static T Control<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>A text of the program's string table (WaveBank.uni).</summary>
        public static string Text(string key)
        {
            return new ResourceManager("WaveBank.uni", typeof(FormMain).Assembly).GetString(key);
        }
    }

    /// <summary>
    /// While alive, answers each modal form that the program opens, from a timer on the UI thread.
    /// Create it on the UI thread before the step that opens the dialogs.
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 30 };
        private readonly HashSet<Form> answered = new HashSet<Form>();

        /// <summary>Text of every FormDialog and FormMultiInstance shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>Type name of every form answered, in order.</summary>
        public readonly List<string> Forms = new List<string>();

        /// <summary>FormDialog: true presses OK/Yes, false Cancel/No. A dialog without buttons is closed.</summary>
        public Func<string, bool> Accept = text => true;

        /// <summary>FormIoConfig: by default ticks Simulation and presses OK.</summary>
        public Action<Form> IoConfig = io =>
        {
            Ui.Control<CheckBox>(io, "checkSimulation").Checked = true;
            Ui.Control<Button>(io, "buttonOK").PerformClick();
        };

        /// <summary>FormSelectBank: the bank chosen before OK.</summary>
        public int Bank = 1;

        /// <summary>Open/Save file dialogs: the path typed as the file name, or null to cancel.</summary>
        public string FileName;

        /// <summary>
        /// Any other form (FormAbout, FormPcrVset, FormMultiInstance...): by default presses its OK,
        /// and a form without one (not the program's) is closed so that no test hangs on it.
        /// </summary>
        public Action<Form> Other = f =>
        {
            var ok = f.Controls.Find("buttonOK", true).FirstOrDefault() as Button;
            if (ok != null) ok.PerformClick();
            else f.Close();
        };

        public DialogAnswerer()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            answered.RemoveWhere(f => f.IsDisposed || !f.Visible);
            Form top = Application.OpenForms.Cast<Form>()
                .LastOrDefault(f => f.Visible && f.IsHandleCreated && !(f is FormMain) && !answered.Contains(f));
            if (top == null) return;
            answered.Add(top);
            // A dialog shown again soon after it closed (the same form object) is answered again.
            EventHandler gone = null;
            gone = (s, a) => { if (!top.Visible) { answered.Remove(top); top.VisibleChanged -= gone; } };
            top.VisibleChanged += gone;
            Forms.Add(top.GetType().Name);
            // The answer runs from the message loop, not inside the tick, so a dialog it opens is
            // answered by later ticks.
            top.BeginInvoke((Action)(() => Answer(top)));
        }

        private void Answer(Form f)
        {
            if (f is FormDialog)
            {
                Messages.Add(Ui.Control<Label>(f, "labelMsg").Text);
                Button ok = Ui.Control<Button>(f, "button1"), cancel = Ui.Control<Button>(f, "button2");
                if (!ok.Visible) f.Close();
                else if (Accept(Messages.Last()) || !cancel.Visible) ok.PerformClick();
                else cancel.PerformClick();
            }
            else if (f is FormIoConfig) IoConfig(f);
            else if (f is FormSelectBank)
            {
                ((FormSelectBank)f).comboBank.Text = Bank.ToString();
                Ui.Control<Button>(f, "buttonOK").PerformClick();
            }
            else if (FileDialogOf(f) != null)
            {
                // Set the name and close, rather than typing into a dialog that may still be
                // moving to its start folder; Mono's dialog takes a close as Cancel unless told.
                FileDialog d = FileDialogOf(f);
                if (FileName != null) d.FileName = FileName;
                typeof(FileDialog).GetField("disable_form_closed_event", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(d, true);
                f.DialogResult = FileName != null ? DialogResult.OK : DialogResult.Cancel;
            }
            else
            {
                if (f is FormMultiInstance) Messages.Add(Ui.Control<Label>(f, "labelMsg").Text);
                Other(f);
            }
        }

        // Mono shows a FileDialog in a form of its own whose "owner" field is the dialog.
        private static FileDialog FileDialogOf(Form f)
        {
            FieldInfo owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
            return owner == null ? null : owner.GetValue(f) as FileDialog;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
