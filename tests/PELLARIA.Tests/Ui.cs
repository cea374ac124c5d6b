using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

// The program keeps its state in static classes, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PELLARIA.Tests
{
    /// <summary>
    /// Runs test code on one thread that owns every control, as the program's UI thread does. The
    /// main window is started there once, from the output folder, as a user starts the program.
    /// </summary>
    static class Ui
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        public static Form1 MainWindow;

        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (Action action in queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try
                    {
                        if (MainWindow == null)
                        {
                            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                            MainWindow = new Form1();
                            MainWindow.Show();
                        }
                        body();
                    }
                    catch (Exception e)
                    {
                        error = ExceptionDispatchInfo.Capture(e);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            error?.Throw();
        }

        /// <summary>
        /// A control or component of a window, by its field name.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Pumps the window messages until the condition holds, as the program's message loop does.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime limit = DateTime.Now.AddMinutes(3);
            while (!condition())
            {
                if (DateTime.Now > limit)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }
    }
}
