using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUAMEFEN.Tests
{
    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<RunningProgram> { }

    /// <summary>
    /// The program as Program.Main runs it: one CustomApplicationContext in Application.Run on
    /// its own UI thread, with the broker that .ci/run starts. Tests act on the UI thread through
    /// Do. That thread is the first to use Windows Forms, so that under Mono the "Afsluiten" quit
    /// message reaches its loop.
    /// </summary>
    public class RunningProgram
    {
        public static readonly Color Red = Color.FromArgb(255, 0, 0), Orange = Color.FromArgb(255, 165, 0),
            Green = Color.FromArgb(0, 128, 0), Gray = Color.FromArgb(128, 128, 128), Yellow = Color.FromArgb(255, 255, 0);

        public CustomApplicationContext Context { get; private set; }
        public readonly ManualResetEventSlim Exited = new ManualResetEventSlim();
        private Control ui;
        private int messageNumber;

        public RunningProgram()
        {
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(RunningProgram).Assembly.Location));
            // Mono keeps the saved settings under XDG_DATA_HOME: each run starts from the defaults.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "QUAMEFEN.Tests-" + Guid.NewGuid())).FullName);
            var started = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                Context = new CustomApplicationContext();
                ui = new Control();
                ui.CreateControl();
                started.Set();
                Application.Run(Context);
                Exited.Set();
                // The tests that follow "Afsluiten" go on with the same tray icon and windows.
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            started.Wait();
        }

        public static NotifyIcon TrayIcon => CustomApplicationContext.NotifyIcon;

        public static Color IconColor => ColorOf(TrayIcon.Icon.ToBitmap());

        public static Color ColorOf(Image image) => ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);

        public T Do<T>(Func<T> action)
        {
            try
            {
                return (T)ui.Invoke(action);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public void Do(Action action) => Do(() => { action(); return 0; });

        /// <summary>Calls one of the context's event handlers, as its event does.</summary>
        public void Raise(string handler, EventArgs e)
            => Do(() => typeof(CustomApplicationContext).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Context, new object[] { TrayIcon, e }));

        /// <summary>Opens the tray menu as a right-click does and returns its items.</summary>
        public ToolStripItemCollection OpenMenu() => Do(() =>
        {
            TrayIcon.ContextMenuStrip.Show(Point.Empty);
            return TrayIcon.ContextMenuStrip.Items;
        });

        public void Click(string menuItem) => Do(() => OpenMenu().Cast<ToolStripItem>().First(i => i.Text == menuItem).PerformClick());

        public T Find<T>(Form form, string name) where T : Control => Do(() => (T)form.Controls.Find(name, true)[0]);

        public TForm OpenForm<TForm>() where TForm : Form => Do(() => Application.OpenForms.OfType<TForm>().SingleOrDefault());

        /// <summary>Checks that a restart reads every setting as the program holds it now.</summary>
        public static void AssertSaved()
        {
            var saved = new Properties.Settings();
            foreach (SettingsProperty setting in Properties.Settings.Default.Properties)
            {
                Assert.Equal(Properties.Settings.Default[setting.Name], saved[setting.Name]);
            }
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(40), "Timed out waiting for " + what);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// A status message as the queue server sends it, with a new current number, red at 10
        /// waiting or 15 minutes and orange at 5 waiting or 10 minutes.
        /// </summary>
        public string Status(int waiting, int waitTime, params string[] queueNames)
        {
            string queues = string.Concat(Enumerable.Range(1, 6).Select(q =>
                $"<Q{q}Name>{queueNames.ElementAtOrDefault(q - 1)}</Q{q}Name><Q{q}Amount>{q}</Q{q}Amount>"));
            return $"<Status><ActueelNummer>{++messageNumber}</ActueelNummer><AantalWachtenden>{waiting}</AantalWachtenden>" +
                $"<GemiddeldeWachttijd>3</GemiddeldeWachttijd><ActueleWachttijd>{waitTime}</ActueleWachttijd>" +
                "<RedLightOnTAW>10</RedLightOnTAW><OrangeLightOnTAW>5</OrangeLightOnTAW>" +
                $"<RedLightOnAWT>15</RedLightOnAWT><OrangeLightOnAWT>10</OrangeLightOnAWT>{queues}</Status>";
        }

        /// <summary>Sends a status message and waits until the program has read its numbers.</summary>
        public void Publish(int waiting, int waitTime, params string[] queueNames)
        {
            Publish(Status(waiting, waitTime, queueNames));
            WaitFor(() => globals.anr == messageNumber, "message " + messageNumber);
        }

        public static void Publish(string text)
            => Run("java", "-Dactivemq.home=/usr/share/activemq -jar /usr/share/activemq/bin/activemq.jar producer " +
                "--brokerUrl tcp://127.0.0.1:61616 --destination topic://" + Properties.Settings.Default.servertopic +
                " --messageCount 1 --message \"" + text + "\"");

        public static void Run(string file, string arguments)
        {
            var start = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, file + " " + arguments + Environment.NewLine + output);
            }
        }
    }
}
