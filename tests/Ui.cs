using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace µLeechDotNet.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: their own handlers, called by name, and the
    /// modal dialogs and message boxes answered from inside their loops.
    /// </summary>
    static class Ui
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private static readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> Answers = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private static Timer timer;

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, All).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, All).SetValue(target, value);
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        /// <summary>The next dialog of type T gets act, which closes it (OK, Cancel...).</summary>
        public static void Answer<T>(Action<T> act) where T : Form
        {
            Answer(f => f.GetType() == typeof(T), f => act((T)f));
        }

        /// <summary>The next message box is closed with this button.</summary>
        public static void AnswerMessageBox(DialogResult result)
        {
            Answer(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = result);
        }

        private static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            Answers.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
            Watch();
        }

        /// <summary>
        /// Answers the dialogs in order; a modal window that no answer expects is closed after five
        /// seconds and reported by AssertAnswered, so a test fails instead of waiting for ever.
        /// </summary>
        public static void Watch()
        {
            if (timer == null)
            {
                timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    Form[] modal = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray();
                    Form form = Answers.Count == 0 ? null : modal.LastOrDefault(f => Answers.Peek().Key(f));
                    if (form != null)
                    {
                        // The answer may open a dialog of its own, and this timer does not tick
                        // again until it returns: a new one watches meanwhile.
                        ((Timer)sender).Stop();
                        timer = null;
                        Watch();
                        Answers.Dequeue().Value(form);
                    }
                    else if (modal.Length == 0)
                        waited = 0;
                    else if (++waited > 100)
                    {
                        Unexpected.Add(modal.Last().Text + ": " + string.Join(" ", modal.Last().Controls.Cast<Control>().Select(c => c.Text)));
                        modal.Last().DialogResult = DialogResult.Cancel;
                        waited = 0;
                    }
                };
            }
            timer.Start();
        }

        private static int waited;
        private static readonly List<string> Unexpected = new List<string>();

        public static void AssertAnswered()
        {
            int left = Answers.Count;
            Answers.Clear();
            string[] unexpected = Unexpected.ToArray();
            Unexpected.Clear();
            Xunit.Assert.Empty(unexpected);
            Xunit.Assert.Equal(0, left);
        }

        public static void Pump(int milliseconds = 0)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        public static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        public static ListViewItem Item(ListView list, string name)
        {
            return list.Items.Cast<ListViewItem>().Single(i => i.Text == name);
        }

        public static void Select(ListView list, params string[] names)
        {
            foreach (ListViewItem item in list.Items)
                item.Selected = names.Contains(item.Text);
        }
    }
}
