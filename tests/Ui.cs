using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FBLimiter.Tests
{
    /// <summary>
    /// Answers the modal windows a call opens, as a user would: each new window that shows is
    /// handed to the next step, in order. Dispose stops answering.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private readonly Queue<Action<Form>> steps;
        private readonly HashSet<Form> seen;
        private readonly Timer timer = new Timer { Interval = 100 };

        public List<string> Seen = new List<string>();

        private Ui(Action<Form>[] steps)
        {
            this.steps = new Queue<Action<Form>>(steps);
            seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => !seen.Contains(f) && f.Visible);
                if (form == null || this.steps.Count == 0)
                    return;
                seen.Add(form);
                Seen.Add(form.Text);
                // Run after this tick, so that a window the step opens is answered too.
                Action<Form> step = this.steps.Dequeue();
                form.BeginInvoke(new Action(() => step(form)));
            };
            timer.Start();
        }

        public static Ui Answer(params Action<Form>[] steps)
        {
            return new Ui(steps);
        }

        /// <summary>A step that closes the window with the given result.</summary>
        public static Action<Form> Close(DialogResult result)
        {
            return f => f.DialogResult = result;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            Assert.Empty(steps);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Lets the window's pending messages and timers run.</summary>
        public static void Pump(int milliseconds = 200)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
