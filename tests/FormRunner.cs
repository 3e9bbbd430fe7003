using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Torvoza.Eip.Tests
{
    /// <summary>
    /// Starts the program as a user does and runs each step on a timer tick, one after another.
    /// A step may open a modal window; the next step then runs inside it. The program is closed
    /// if it is still open a second after the last step.
    /// </summary>
    internal static class FormRunner
    {
        public static AssignScalarListImportForm Form { get; private set; }

        /// <summary>
        /// Returns true when the program ended by itself.
        /// </summary>
        public static bool Run(string user, params Action[] steps)
        {
            Queue<Action> queue = new Queue<Action>(steps);
            Exception error = null;
            bool running = false;
            bool closedByRunner = false;
            int idleTicks = 0;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                if (running && !OpenForms().Any(form => form.Modal))
                    return;
                if (queue.Count == 0)
                {
                    if (++idleTicks < 5)
                        return;
                    closedByRunner = true;
                    foreach (Form form in OpenForms().Reverse())
                        form.Close();
                    return;
                }
                Form = OpenForms().OfType<AssignScalarListImportForm>().FirstOrDefault() ?? Form;
                Action step = queue.Dequeue();
                running = true;
                try
                {
                    step();
                }
                catch (Exception e)
                {
                    error = error ?? e;
                    queue.Clear();
                }
                running = false;
            };
            timer.Start();
            Program.Main(new[] { user });
            timer.Dispose();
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
    }
}
