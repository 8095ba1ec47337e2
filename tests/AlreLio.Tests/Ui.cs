using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AlreLio.Tests
{
    /// <summary>
    /// Runs test bodies on one STA thread, the way the program runs its windows, and answers the
    /// modal windows the forms open by themselves: message boxes are recorded and answered with
    /// Answer; a dialog registered with OnDialog gets the test's action, then is closed.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly List<KeyValuePair<Type, Action<Form>>> dialogs = new List<KeyValuePair<Type, Action<Form>>>();
        static readonly HashSet<Form> seen = new HashSet<Form>();
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer = DialogResult.OK;
        static Exception dialogError;

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                // Two timers: a dialog's action may open message boxes, and a timer does not tick
                // again while its own tick runs.
                System.Windows.Forms.Timer boxes = new System.Windows.Forms.Timer { Interval = 50 };
                boxes.Tick += (s, e) => AnswerOpenWindows(true);
                boxes.Start();
                System.Windows.Forms.Timer windows = new System.Windows.Forms.Timer { Interval = 50 };
                windows.Tick += (s, e) => AnswerOpenWindows(false);
                windows.Start();
                foreach (Action action in work.GetConsumingEnumerable()) action();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        public static string SamplePst
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "sample.pst"); }
        }

        public static void Run(Action body)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                Messages.Clear();
                Answer = DialogResult.OK;
                dialogError = null;
                try { body(); } catch (Exception e) { error = e; }
                error = error ?? dialogError;
                dialogs.Clear();
                done.Set();
            });
            done.WaitOne();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static void OnDialog<T>(Action<T> action) where T : Form
        {
            dialogs.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => action((T)f)));
        }

        static void AnswerOpenWindows(bool messageBoxes)
        {
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                if (!form.Visible || (form.GetType().Name == "MessageBoxForm") != messageBoxes || !seen.Add(form)) continue;
                if (messageBoxes)
                {
                    Messages.Add((string)Get(form, "msgbox_text"));
                    form.DialogResult = Answer;
                    continue;
                }
                int index = dialogs.FindIndex(d => d.Key == form.GetType());
                if (index < 0) continue;
                Action<Form> action = dialogs[index].Value;
                dialogs.RemoveAt(index);
                try { action(form); } catch (Exception e) { dialogError = e; } finally { form.Close(); }
            }
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        /// <summary>Reads a field or property, public or not, of the object.</summary>
        public static object Get(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo field = t.GetField(name, all);
                if (field != null) return field.GetValue(target);
                PropertyInfo property = t.GetProperty(name, all);
                if (property != null) return property.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Get(target, name);
        }

        public static void Set(object target, string name, object value)
        {
            FieldInfo field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>Opens the main window with the sample file loaded, as a user would.</summary>
        public static AlbeZo.Form1 OpenSample()
        {
            AlbeZo.Form1 form = new AlbeZo.Form1();
            form.Show();
            form.OpenSourceFile(SamplePst);
            Application.DoEvents();
            return form;
        }

        /// <summary>Pumps the window's messages until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        public static TreeNode SelectFolder(AlbeZo.Form1 form, string path)
        {
            TreeView tree = Get<TreeView>(form, "folderTreeView");
            TreeNode node = tree.Nodes[0];
            foreach (string name in path.Split('/'))
            {
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == name);
            }
            tree.SelectedNode = node;
            Application.DoEvents();
            return node;
        }

        /// <summary>
        /// Opens the sample in the main window, lists the folder (if any) and opens the dialog
        /// with the toolbar button, then runs the action in it with an empty output folder set in
        /// the dialog's field, as its Browse button would.
        /// </summary>
        public static void InDialog<T>(string folder, string button, string outputField, Action<T, string> action, Action<AlbeZo.Form1> prepare = null) where T : Form
        {
            Run(() =>
            {
                var form = OpenSample();
                if (folder != null) SelectFolder(form, "Top of Personal Folders/" + folder);
                prepare?.Invoke(form);
                string output = NewFolder();
                OnDialog<T>(d =>
                {
                    Set(d, outputField, output);
                    action(d, output);
                });
                Get<ToolStripButton>(form, button).PerformClick();
                form.Close();
            });
        }

        /// <summary>Clicks the dialog's close button answering No, then Yes: only Yes closes it.</summary>
        public static void AssertClosesOnlyOnYes(Form dialog)
        {
            Answer = DialogResult.No;
            Get<Button>(dialog, "closeButton").PerformClick();
            Assert.True(dialog.Visible);
            Answer = DialogResult.Yes;
            Get<Button>(dialog, "closeButton").PerformClick();
            Assert.False(dialog.Visible);
        }

        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "alrelio-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
