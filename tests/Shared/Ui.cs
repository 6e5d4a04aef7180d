/*
 * Gives the tests a single-threaded apartment thread for their forms, a message pump that waits on
 * a condition, fresh temporary folders, and reflection access to the forms' private fields and
 * methods. Each test calls Run as its outer step, and Pump, Get, Set and Call are used inside the
 * body on that same thread. The assembly attribute stops tests from running in parallel, because
 * they share the XYFD_DEVICES environment variable and the application's list of open forms.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorlaNia.Tests
{
    /// <summary>
    /// Runs a test's forms on a thread of their own and reaches the forms' private members.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Runs body on a new STA thread, which Windows Forms needs, and catches whatever it
        /// throws. The exception is then rethrown here with its original stack trace, so xUnit
        /// reports the real failure.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Waits up to two minutes, so a hung form fails the test instead of blocking the run.
            Assert.True(t.Join(120000), "the test's UI thread did not finish");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Pumps messages until done() holds; false if it never did.</summary>
        public static bool Pump(Func<bool> done, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                // DoEvents lets this thread's timers, Invoke calls and other queued messages run
                // while the loop waits. The 10 ms sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int ms)
        {
            // A condition that never holds turns this into a plain pump for the full ms.
            Pump(() => false, ms);
        }

        public static string TempDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "torlania-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        static FieldInfo FieldOf(object o, string name)
        {
            // Walks up through the base types, because GetField with NonPublic finds no private
            // field declared in a base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f;
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static T Get<T>(object o, string name)
        {
            return (T)FieldOf(o, name).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            FieldOf(o, name).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // Finds the method by its name alone, so that name must not be overloaded on the type.
            MethodInfo m = o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return m.Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the exception the invoked method raised, instead of the reflection
                // wrapper around it. The throw after it is never reached and only closes the
                // catch.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
