using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Torvoza.Eip.Tests
{
    /// <summary>
    /// Starts the program as a user does and runs each step on a timer tick, one after another.
    /// A step may open a modal window; the next step then runs inside it. The program is closed
    /// if it is still open a second after the last step. Every run is on one thread, as Mono's
    /// Windows Forms need.
    /// </summary>
    internal static class FormRunner
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static int busy;

        static FormRunner()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action action in Work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static AssignScalarListImportForm Form { get; private set; }

        /// <summary>
        /// Returns true when the program ended by itself.
        /// </summary>
        public static bool Run(string user, params Action[] steps)
        {
            TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
            Work.Add(() =>
            {
                try
                {
                    done.SetResult(RunHere(user, steps));
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        private static bool RunHere(string user, Action[] steps)
        {
            System.Windows.Forms.Timer current = null;
            Queue<Action> queue = new Queue<Action>(steps);
            Exception error = null;
            bool closedByRunner = false;
            Action schedule = null;
            schedule = delegate
            {
                int idleTicks = 0;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                current = timer;
                timer.Tick += delegate
                {
                    if (busy > 0 && !OpenForms().Any(form => form.Modal))
                        return;
                    if (queue.Count == 0 && ++idleTicks < 5)
                        return;
                    timer.Dispose();
                    if (queue.Count == 0)
                    {
                        closedByRunner = true;
                        foreach (Form form in OpenForms().Reverse())
                            form.Close();
                        return;
                    }
                    Form = OpenForms().OfType<AssignScalarListImportForm>().FirstOrDefault() ?? Form;
                    Action step = queue.Dequeue();
                    schedule();
                    busy++;
                    try
                    {
                        step();
                    }
                    catch (Exception e)
                    {
                        error = error ?? e;
                        queue.Clear();
                    }
                    busy--;
                };
                timer.Start();
            };
            schedule();
            Program.Main(new[] { user });
            current.Dispose();
            if (error != null)
                throw new Exception("A step failed", error);
            return !closedByRunner;
        }

        public static Form[] OpenForms()
        {
            return Application.OpenForms.Cast<Form>().ToArray();
        }

        public static T Field<T>(string name)
        {
            return (T)typeof(AssignScalarListImportForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in Controls(control))
                    yield return child;
            }
        }

        /// <summary>
        /// Types the path into the open file dialog's file-name box and presses Open.
        /// </summary>
        public static void AnswerFileDialog(string path)
        {
            Form dialog = OpenForms().Last(form => form.Modal);
            Controls(dialog).OfType<ComboBox>().Single(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
            Controls(dialog).OfType<Button>().Single(button => button.Text.Replace("&", string.Empty) == "Open").PerformClick();
        }

        /// <summary>
        /// Reads the text of the open message box and closes it.
        /// </summary>
        public static string ReadMessage()
        {
            Form box = OpenForms().Last(form => form.Modal);
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            box.Close();
            return text;
        }
    }
}
