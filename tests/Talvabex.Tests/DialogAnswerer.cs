// Test helper: runs Talvabex's forms on one UI thread and answers the modal dialogs the program
// opens (FormDialog, FormIoConfiguration, the file dialogs and the option dialogs, any other form).
// The tests share the one UI thread and the registry, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Talvabex.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;
    using Ivi.Visa.Interop;
    using Microsoft.Win32;

    /// <summary>Every Windows Forms step of the tests runs on this one thread (Mono wants one UI thread).</summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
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
                    try { action(); }
                    catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (failure != null) failure.Throw();
        }

        /// <summary>The program's registry key, removed so that each test starts like a first run.</summary>
        public const string RegKey = @"Software\Dorvatix\Quick Immunity Sequencer 2";

        public const string PcrAdrs = "TCPIP0::localhost::inst0::INSTR";

        /// <summary>
        /// The simulated PCR with the wiring and the other units given (lines of the simulator's
        /// settings file conf); the registry holds the PCR's address and the name/value pairs given.
        /// </summary>
        public static SimPcr Instruments(string conf, string wiring, string units, params string[] registry)
        {
            File.WriteAllText(conf, PcrAdrs + " PCR wiring=" + wiring + "\n" + units);
            Environment.SetEnvironmentVariable("VISA_SIM_CONFIG", conf);
            SimBus.Reset();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegKey))
            {
                key.SetValue("PcrVisaAdrs", PcrAdrs);
                for (int i = 0; i + 1 < registry.Length; i += 2)
                {
                    key.SetValue(registry[i], registry[i + 1]);
                }
            }
            return (SimPcr)SimBus.Find(PcrAdrs);
        }

        public static void ClearRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(RegKey, false);
        }

        public static object RegValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegKey))
            {
                return key == null ? null : key.GetValue(name);
            }
        }

        /// <summary>Builds FormMain as Program.Main does and shows it; Load's dialogs go to the answerer.</summary>
        public static FormMain Start()
        {
            var main = new FormMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>A click as the user gives it: Click handlers run and check boxes and radios toggle.</summary>
        public static void ClickOn(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        public static void PressEnter(Control c)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(Keys.Return) });
            Application.DoEvents();
        }

        /// <summary>Clicks a menu item of the main window, found by its designer name.</summary>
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

        /// <summary>A designer control of a form, by name (many are private fields).</summary>
        public static T Control<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>A field of the program's object, public or not.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new ArgumentException("no field " + name);
        }

        /// <summary>A text of the program's string table (Talvabex.uni).</summary>
        public static string Text(string key)
        {
            return new ResourceManager("Talvabex.uni", typeof(FormMain).Assembly).GetString(key);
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

        /// <summary>The wiring chosen in the I/O dialog's simulation: "1P2W", "1P3W" or "3P".</summary>
        public string Wiring = "3P";

        /// <summary>FormIoConfiguration: by default ticks Simulation with the wiring and presses OK.</summary>
        public Action<Form> IoConfig;

        /// <summary>Mono's open and save file dialogs: the path typed in and accepted; null cancels.</summary>
        public string File;

        /// <summary>Any other form (FormAbout, FormColor, FormMultiInstance...): by default presses its OK.</summary>
        public Action<Form> Other = f => Ui.Control<Button>(f, "buttonOK").PerformClick();

        public DialogAnswerer()
        {
            IoConfig = io =>
            {
                Ui.Control<CheckBox>(io, "checkSimulation").Checked = true;
                Ui.Control<RadioButton>(io, "radioSimu" + Wiring).Checked = true;
                Ui.Control<Button>(io, "buttonOK").PerformClick();
            };
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            answered.RemoveWhere(f => f.IsDisposed || !f.Visible);
            // The start-up splash (FormStart) is not modal: the program closes it itself.
            Form top = Application.OpenForms.Cast<Form>()
                .LastOrDefault(f => f.Visible && f.IsHandleCreated && !(f is FormMain) && !(f is FormStart) && !answered.Contains(f));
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
                Button ok = Ui.Control<Button>(f, "buttonOK"), no = Ui.Control<Button>(f, "buttonNo"), cancel = Ui.Control<Button>(f, "buttonCa");
                if (!ok.Visible) f.Close();
                else if (Accept(Messages.Last()) || (!cancel.Visible && !no.Visible)) ok.PerformClick();
                else (no.Visible ? no : cancel).PerformClick();
            }
            else if (f is FormIoConfiguration) IoConfig(f);
            else if (f.GetType().DeclaringType == typeof(CommonDialog))
            {
                if (File == null) ((Button)f.CancelButton).PerformClick();
                else
                {
                    // The dialog refuses any name while the folder it remembers is gone (a removed
                    // test folder), so it is first sent to the home folder ("Personal").
                    Ui.ClickOn(Descendants(f).First(c => c.Text == "Personal"));
                    // The file name box is the plain editable combo box of the dialog.
                    f.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = File;
                    ((Button)f.AcceptButton).PerformClick();
                }
            }
            else
            {
                if (f is FormMultiInstance) Messages.Add(Ui.Control<Label>(f, "labelMsg").Text);
                Other(f);
            }
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Descendants(c)) yield return d;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
