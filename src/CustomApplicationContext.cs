/*
 * Runs a tray-icon program whose icon, balloons, sounds and DetailsForm reflect queue status
 * messages. The constructor builds the NotifyIcon and starts a background thread that creates a
 * TopicSubscriber. Each message it raises is parsed into fields of globals under globalsLock, then
 * compared with red and orange limits to pick green, orange, red or gray. Static helpers move
 * changes onto the UI thread: ChangeIcon posts through the saved context, and the DetailsForm
 * helpers use Invoke. The right-click menu is rebuilt from saved settings each time it opens, and
 * its toggles write straight back to those settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace QUAMEFEN
{
    /// <summary>
    /// Used as the context of the program's message loop. ExitThread, reached from the Afsluiten
    /// item, ends that loop after ExitThreadCore closes the open windows and hides the icon.
    /// </summary>
    public class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Logger named after this class. Setup failures and connection events are written here as
        /// well as to the console.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// InitializeContext loads this as a file path relative to the process's current directory,
        /// so a missing file makes construction throw. The constructor's first ChangeIcon call
        /// replaces it with the gray resource icon.
        /// </summary>
        private static readonly string IconFileName = "Q_gray_64x64.ico";

        /// <summary>
        /// Set as the tray tooltip through hostManager in the constructor.
        /// </summary>
        private static string DefaultTooltip = "QManager QUAMEFEN" + Environment.NewLine + "Klik voor statusvenster." + Environment.NewLine + "Rechtsklik voor menu.";
         
        /// <summary>
        /// Wraps the tray icon. It sets the tooltip and makes the menu items that
        /// ContextMenuStrip_Opening adds.
        /// </summary>
        private readonly HostManager hostManager;

        /// <summary>
        /// Non-null only while the settings window is open, because settingsForm_Closed clears it.
        /// ShowSettingsForm relies on this to activate the open window instead of opening a second
        /// one.
        /// </summary>
        private SettingsForm settingsForm;

        /// <summary>
        /// Static so that the static Update helpers, SetQSize and DoActions can reach it.
        /// detailsForm_Closed sets it to null, and each helper checks for null and visibility
        /// before touching it.
        /// </summary>
        public static DetailsForm detailsForm;

        /// <summary>
        /// Non-null only while the info window is open, because infoForm_Closed clears it.
        /// </summary>
        private InfoForm infoForm;

        /// <summary>
        /// Owns the NotifyIcon, so disposing this container in Dispose also disposes the icon.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Static and public so the static helpers and the subscriber thread share one icon.
        /// InitializeContext creates it, so it must run before any ChangeIcon or Balloon call.
        /// </summary>
        public static NotifyIcon NotifyIcon;

        /// <summary>
        /// The UI thread's context, where ChangeIcon makes each change of the tray icon.
        /// </summary>
        private static SynchronizationContext uiThread;

        /// <summary>
        /// Guards the message values in globals: the connection thread writes them while the UI
        /// thread reads them in SetQSize and DoActions.
        /// </summary>
        private static readonly object globalsLock = new object();

        /// <summary>
        /// Computed once, when the class is first used: the first IPv4 address of an Ethernet
        /// interface that is up. It is null when there is none, and the client id built from it
        /// then ends in a bare hyphen.
        /// </summary>
        public static string ip = GetAllLocalIPv4(NetworkInterfaceType.Ethernet).FirstOrDefault();

        /// <summary>
        /// The order matters. InitializeContext creates NotifyIcon and records uiThread, and
        /// HostManager and ChangeIcon use both straight after. The subscriber is created on its own
        /// thread so this constructor returns without waiting for it.
        /// </summary>
        public CustomApplicationContext()
        {
            InitializeContext();

            this.hostManager = new HostManager(NotifyIcon);
            hostManager.SetNotifyIconToolTip(DefaultTooltip);

            // The catch covers only the work done on this thread, up to starting the worker. An
            // exception raised inside the worker's lambda is not caught here.
            try
            {
                // Starts in the gray state until the worker has built its subscriber.
                // UpdateDetailsFormIcon does nothing while detailsForm is null or hidden.
                ChangeIcon("none", NotifyIcon);
                UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_gray_64x64);

                Thread connectionThread = new Thread(() =>
                {
                    // A background thread does not keep the process alive, so ending the message
                    // loop can end the program while the subscriber is still running.
                    Thread.CurrentThread.IsBackground = true;

                    // Appending the local IP ties the client id to this machine's address. With no
                    // Ethernet address, ip is null and the id becomes the base id followed by a
                    // hyphen.
                    string CLIENT_ID = globals.CLIENT_ID + "-" + ip;

                    // The lines below run only after the TopicSubscriber constructor returns, so
                    // the green icon and balloon after them mark a completed setup.
                    TopicSubscriber subscriber = new TopicSubscriber(globals.TOPIC_NAME, globals.BROKER, CLIENT_ID, globals.CONSUMER_ID, NotifyIcon);

                    // The handlers are attached after construction, so anything the connection
                    // raises during the subscriber's own construction does not reach them.
                    subscriber.connection.ConnectionInterruptedListener += OnConnectionInterruptedListener;
                    subscriber.connection.ConnectionResumedListener += OnConnectionResumedListener;
                    subscriber.connection.ExceptionListener += OnExceptionListener;

                    // Each message is passed to subscriber_OnMessageReceived, which parses it and
                    // redraws every indicator.
                    subscriber.OnMessageReceived += subscriber_OnMessageReceived;

                    // This runs on the worker thread. ChangeIcon makes the change on the UI
                    // thread.
                    ChangeIcon("info", NotifyIcon);
                    // Balloons for connection events are gated by systeemmeldingen. Status
                    // balloons in the message handler follow popupstatuswijziging instead.
                    if (QUAMEFEN.Properties.Settings.Default.systeemmeldingen)
                    {
                        Balloon("info", "Verbonden met server." + Environment.NewLine + "Wachten op berichten.", NotifyIcon);
                    }
                    // The green form icon matches the green tray icon set above. From this thread,
                    // UpdateDetailsFormIcon uses Invoke, which blocks until the UI thread has
                    // applied the icon.
                    UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_green_64x64);
                });
                // Start returns at once, so the constructor can finish before the subscriber
                // exists.
                connectionThread.Start();
            }
            catch (Exception ex)
            {
                // Falls back to the gray state and logs the exception. Nothing here tries to
                // connect again.
                ChangeIcon("none", NotifyIcon);
                UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_gray_64x64);
                if (QUAMEFEN.Properties.Settings.Default.systeemmeldingen)
                {
                    Balloon("none", "Geen informatie beschikbaar." + Environment.NewLine + "Verbinding met server verbroken.", NotifyIcon);
                    DefaultTooltip = "Verbinding met server verbroken.";
                }

                log.Error("Error", ex);
                Console.WriteLine(ex);
            }
        }
        /// <summary>
        /// http://stackoverflow.com/questions/1069103/how-to-get-my-own-ip-address-in-c
        /// </summary>
        public static string[] GetAllLocalIPv4(NetworkInterfaceType _type)
        {
            // Collects, in the order the system lists them, the IPv4 addresses of every interface
            // of the given type whose status is Up. IPv6 entries are skipped, and the array is
            // empty when nothing matches.
            List<string> ipAddrList = new List<string>();

            foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (item.NetworkInterfaceType == _type && item.OperationalStatus == OperationalStatus.Up)
                {
                    foreach (UnicastIPAddressInformation ip in item.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            ipAddrList.Add(ip.Address.ToString());
                        }
                    }
                }
            }

            return ipAddrList.ToArray();
        }

        /// <summary>
        /// When the connection is interrupted, the tray icon turns red but the form icon turns
        /// gray. An error balloon appears only if systeemmeldingen is set.
        /// </summary>
        public void OnConnectionInterruptedListener()
        {
            ChangeIcon("error", NotifyIcon);
            UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_gray_64x64);
            if (QUAMEFEN.Properties.Settings.Default.systeemmeldingen)
            {
                Balloon("error", "Verbinding met server verbroken.", NotifyIcon);
            }
            log.Error("Error");
            System.Console.WriteLine("Connection interrupted...");
        }

        /// <summary>
        /// Sets the green state again without re-checking the last message, so an earlier red or
        /// orange state shows green until the next message arrives.
        /// </summary>
        public void OnConnectionResumedListener()
        {
            ChangeIcon("info", NotifyIcon);
            UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_green_64x64);
            if (QUAMEFEN.Properties.Settings.Default.systeemmeldingen)
            {
                Balloon("info", "Verbinding met server hersteld.", NotifyIcon);
            }
            log.Error("Error");
            System.Console.WriteLine("Connection resumed...");
        }

        /// <summary>
        /// Any exception the connection reports sets the gray state, and the exception is logged in
        /// full.
        /// </summary>
        public void OnExceptionListener(Exception exception)
        {
            ChangeIcon("none", NotifyIcon);
            UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_gray_64x64);
            if (QUAMEFEN.Properties.Settings.Default.systeemmeldingen)
            {
                Balloon("none", "Geen informatie beschikbaar.", NotifyIcon);
            }
            log.Error("Error", exception);
            System.Console.WriteLine(exception);
        }
        /// <summary>
        /// https://stackoverflow.com/questions/2367718/automating-the-invokerequired-code-pattern
        /// </summary>
        public static bool ControlInvokeRequired(Control c, Action a)
        {
            // Returns true when the caller must stop, because c is null or the action has already
            // run on the UI thread. Returns false when the caller is already on the control's
            // thread and should do the work itself.
            if (c == null)
                // null controls are allowed, they just don't have invoking requirements.
                return true;
            // Invoke is synchronous: the calling thread waits while the UI thread runs the action.
            // Inside that action the same check takes the false path, so the work happens there.
            if (c.InvokeRequired)
                c.Invoke(new MethodInvoker(delegate { a(); }));
            else
                return false;

            return true;
        }

        /// <summary>
        /// Acts only while the form is visible. From another thread it calls itself again through
        /// Invoke and sets the icon on the UI thread. The thread check uses the static detailsForm,
        /// and every caller here passes that same form.
        /// </summary>
        public static void UpdateDetailsFormIcon(DetailsForm c, Icon i)
        {
            if (c != null && c.Visible)
            {
                if (ControlInvokeRequired(detailsForm, () => UpdateDetailsFormIcon(c, i))) return;
                c.Icon = i;
            }
        }

        /// <summary>
        /// Follows the same pattern as UpdateDetailsFormIcon for pictureBox1, which the status
        /// logic colors from taw.
        /// </summary>
        public static void UpdateDetailsFormPictureBox1(DetailsForm c, Image i)
        {
            if (c != null && c.Visible)
            {
                if (ControlInvokeRequired(detailsForm, () => UpdateDetailsFormPictureBox1(c, i))) return;
                c.pictureBox1.Image = i;
            }
        }

        /// <summary>
        /// Follows the same pattern for pictureBox6, which the status logic colors from awt.
        /// </summary>
        public static void UpdateDetailsFormPictureBox6(DetailsForm c, Image i)
        {
            if (c != null && c.Visible)
            {
                if (ControlInvokeRequired(detailsForm, () => UpdateDetailsFormPictureBox6(c, i))) return;
                c.pictureBox6.Image = i;
            }
        }

        private void RefreshDetailsForm(DetailsForm c)
        {
            if (c != null && c.Visible)
            {
                ControlInvokeRequired(detailsForm, () => RefreshDetailsForm(c));
            }
        }

        /// <summary>
        /// Looks up the control named label plus i anywhere in the form's control tree, so i = 12
        /// finds label12. If nothing matches, or the match is not a Label, nothing changes.
        /// </summary>
        public static void UpdateDetailsFormLabels(DetailsForm c, int i, string txt)
        {
            if (c != null && c.Visible)
            {
                if (ControlInvokeRequired(detailsForm, () => UpdateDetailsFormLabels(c, i, txt))) return;
                Control[] lbl = c.Controls.Find("label" + i, true);
                if (lbl.Length > 0)
                {
                    if (lbl[0] is Label)
                    {
                        Label l = (Label)lbl[0];
                        // The alarmnieuwticket sound plays only for label 8, which callers fill
                        // with taw, and only when its text changes, for example from 4 to 5 or
                        // from 5 to 4. A hidden or closed form never reaches this line, so no
                        // sound plays then.
                        if (QUAMEFEN.Properties.Settings.Default.signaalwachtrij && i == 8 && l.Text != txt)
                        {
                            playaudio(QUAMEFEN.Properties.Settings.Default.alarmnieuwticket);
                        }
                        l.Text = txt;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the size in globals.queueSize and in the queuesize setting, and saves the
        /// settings on every call.
        /// </summary>
        private static void UpdateQueueSize(int x, int y)
        {
            globals.queueSize = new Size(x, y);
            QUAMEFEN.Properties.Settings.Default.queuesize = globals.queueSize;
            QUAMEFEN.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Records the size in globals.windowSize and in the popup setting, and saves the settings
        /// on every call. The form passed in is not resized here.
        /// </summary>
        private static void UpdateFormSize(DetailsForm d, int x, int y)
        {
            globals.windowSize = new Size(x, y);
            QUAMEFEN.Properties.Settings.Default.popup = globals.windowSize;
            QUAMEFEN.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Handles one message in three steps. It sizes the window from the stored queue names,
        /// parses the XML into globals, and then sets the tray icon, balloon, sound, picture boxes
        /// and labels from the numbers. DoActions repeats the same status logic from globals when
        /// the details window opens.
        /// </summary>
        private void subscriber_OnMessageReceived(string message)
        {
            Console.WriteLine(message);

            // SetQSize runs before this message is parsed, so it works from the queue names that
            // the previous message stored.
            SetQSize();
            RefreshDetailsForm(detailsForm);

            lock (globalsLock)
            {
                // Descendants finds each element anywhere under the root, and casting an XElement
                // to string gives its text. First throws when a tag is missing, and int.Parse
                // throws on a value that is not an integer. Either way the handler stops before
                // any indicator changes, but fields parsed before the failing one keep their new
                // values.
                XElement data = XElement.Parse(message);
                globals.ActueelNummer = (String)data.Descendants("ActueelNummer").Select(el => el).First();
                globals.AantalWachtenden = (String)data.Descendants("AantalWachtenden").Select(el => el).First();
                globals.GemiddeldeWachttijd = (String)data.Descendants("GemiddeldeWachttijd").Select(el => el).First();
                globals.ActueleWachttijd = (String)data.Descendants("ActueleWachttijd").Select(el => el).First();
                globals.RedLightOnTAW = (String)data.Descendants("RedLightOnTAW").Select(el => el).First();
                globals.OrangeLightOnTAW = (String)data.Descendants("OrangeLightOnTAW").Select(el => el).First();
                globals.RedLightOnAWT = (String)data.Descendants("RedLightOnAWT").Select(el => el).First();
                globals.OrangeLightOnAWT = (String)data.Descendants("OrangeLightOnAWT").Select(el => el).First();

                globals.queue_q1_name = (String)data.Descendants("Q1Name").Select(el => el).First();
                globals.queue_q1_amount = (String)data.Descendants("Q1Amount").Select(el => el).First();
                globals.queue_q2_name = (String)data.Descendants("Q2Name").Select(el => el).First();
                globals.queue_q2_amount = (String)data.Descendants("Q2Amount").Select(el => el).First();
                globals.queue_q3_name = (String)data.Descendants("Q3Name").Select(el => el).First();
                globals.queue_q3_amount = (String)data.Descendants("Q3Amount").Select(el => el).First();
                globals.queue_q4_name = (String)data.Descendants("Q4Name").Select(el => el).First();
                globals.queue_q4_amount = (String)data.Descendants("Q4Amount").Select(el => el).First();
                globals.queue_q5_name = (String)data.Descendants("Q5Name").Select(el => el).First();
                globals.queue_q5_amount = (String)data.Descendants("Q5Amount").Select(el => el).First();
                globals.queue_q6_name = (String)data.Descendants("Q6Name").Select(el => el).First();
                globals.queue_q6_amount = (String)data.Descendants("Q6Amount").Select(el => el).First();

                // The numbers are parsed only after all strings are stored. The lock keeps
                // SetQSize and DoActions from reading while these fields are being written.
                globals.anr = int.Parse(globals.ActueelNummer);
                globals.taw = int.Parse(globals.AantalWachtenden);
                globals.gwt = int.Parse(globals.GemiddeldeWachttijd);
                globals.awt = int.Parse(globals.ActueleWachttijd);
                globals.rtaw = int.Parse(globals.RedLightOnTAW);
                globals.otaw = int.Parse(globals.OrangeLightOnTAW);
                globals.rawt = int.Parse(globals.RedLightOnAWT);
                globals.oawt = int.Parse(globals.OrangeLightOnAWT);
            }

            // The status is chosen in this order. Red if either value reaches its red limit; else
            // orange if either lies between its orange limit inclusive and its red limit; else
            // green if both are under their orange limits; else gray. Example with rawt 20, oawt
            // 10, rtaw 8 and otaw 5: awt 12 and taw 3 give orange.
            if (globals.awt >= globals.rawt || globals.taw >= globals.rtaw)
            {
                ChangeIcon("error", NotifyIcon);
                UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_red_64x64);

                if(QUAMEFEN.Properties.Settings.Default.popupstatuswijziging)
                {
                    Balloon("error", "Alarm" + Environment.NewLine + "Wachttijd bedraagt " + globals.awt + " minuten." + Environment.NewLine + globals.taw + " wachtenden.", NotifyIcon);
                }

                if (QUAMEFEN.Properties.Settings.Default.signaalstoplicht == true)
                {
                                playaudio(QUAMEFEN.Properties.Settings.Default.alarmrood);
                }
            }
            else if ((globals.awt >= globals.oawt && globals.awt < globals.rawt) || (globals.taw >= globals.otaw && globals.taw < globals.rtaw))
            {
                ChangeIcon("warning", NotifyIcon);
                UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_orange_64x64);

                if (QUAMEFEN.Properties.Settings.Default.popupstatuswijziging)
                {
                    Balloon("warning", "Waarschuwing" + Environment.NewLine + "Wachttijd bedraagt " + globals.awt + " minuten." + Environment.NewLine + globals.taw + " wachtenden.", NotifyIcon);
                }

                if (QUAMEFEN.Properties.Settings.Default.signaalstoplicht == true)
                {
                    playaudio(QUAMEFEN.Properties.Settings.Default.alarmoranje);
                }
            }
            else if (globals.awt < globals.oawt && globals.taw < globals.otaw)
            {
                ChangeIcon("info", NotifyIcon);
                UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_green_64x64);

                if (QUAMEFEN.Properties.Settings.Default.popupstatuswijziging)
                {
                    Balloon("info", "Info" + Environment.NewLine + "Wachttijd bedraagt " + globals.awt + " minuten." + Environment.NewLine + globals.taw + " wachtenden.", NotifyIcon);
                }
            }
            else
            {
                ChangeIcon("none", NotifyIcon);
                UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_gray_64x64);

                if (QUAMEFEN.Properties.Settings.Default.popupstatuswijziging)
                {
                    Balloon("none", "Geen informatie beschikbaar." + Environment.NewLine + "Verbinding met server verbroken.", NotifyIcon);
                }
            }

            // Each picture box is set on its own: pictureBox6 follows awt and pictureBox1 follows
            // taw. In the example above, pictureBox6 turns yellow and pictureBox1 green while the
            // tray icon is orange.
            if(globals.awt >= globals.rawt)
            {
                UpdateDetailsFormPictureBox6(detailsForm, QUAMEFEN.Properties.Resources.red);
            }

            if (globals.taw >= globals.rtaw)
            {
                UpdateDetailsFormPictureBox1(detailsForm, QUAMEFEN.Properties.Resources.red);
            }

            if ((globals.awt >= globals.oawt && globals.awt < globals.rawt))
            {
                UpdateDetailsFormPictureBox6(detailsForm, QUAMEFEN.Properties.Resources.yellow);
            }

            if (globals.taw >= globals.otaw && globals.taw < globals.rtaw)
            {
                UpdateDetailsFormPictureBox1(detailsForm, QUAMEFEN.Properties.Resources.yellow);
            }

            if (globals.awt < globals.oawt)
            {
                UpdateDetailsFormPictureBox6(detailsForm, QUAMEFEN.Properties.Resources.green);
            }

            if (globals.taw < globals.otaw)
            {
                UpdateDetailsFormPictureBox1(detailsForm, QUAMEFEN.Properties.Resources.green);
            }

            // Label 8 gets taw, so a change in that count can play the alarmnieuwticket sound
            // inside UpdateDetailsFormLabels.
            UpdateDetailsFormLabels(detailsForm, 7, globals.anr.ToString());
            UpdateDetailsFormLabels(detailsForm, 8, globals.taw.ToString());
            UpdateDetailsFormLabels(detailsForm, 9, globals.awt.ToString());
            UpdateDetailsFormLabels(detailsForm, 10, globals.gwt.ToString());
            //Names and values
            UpdateDetailsFormLabels(detailsForm, 12, globals.queue_q1_name);
            // Name and amount labels are paired out of numeric order. For example, queue 1 uses
            // labels 12 and 21, and queue 5 uses labels 17 and 23.
            UpdateDetailsFormLabels(detailsForm, 21, globals.queue_q1_amount);
            UpdateDetailsFormLabels(detailsForm, 13, globals.queue_q2_name);
            UpdateDetailsFormLabels(detailsForm, 20, globals.queue_q2_amount);
            UpdateDetailsFormLabels(detailsForm, 15, globals.queue_q3_name);
            UpdateDetailsFormLabels(detailsForm, 19, globals.queue_q3_amount);
            UpdateDetailsFormLabels(detailsForm, 14, globals.queue_q4_name);
            UpdateDetailsFormLabels(detailsForm, 18, globals.queue_q4_amount);
            UpdateDetailsFormLabels(detailsForm, 17, globals.queue_q5_name);
            UpdateDetailsFormLabels(detailsForm, 23, globals.queue_q5_amount);
            UpdateDetailsFormLabels(detailsForm, 16, globals.queue_q6_name);
            UpdateDetailsFormLabels(detailsForm, 22, globals.queue_q6_amount);
        }

        /// <summary>
        /// Picks the window and queue-area sizes from how many leading queue names are filled. The
        /// first empty name among q2 to q6 decides, and six filled names give the largest size.
        /// Example: q1 to q3 named and q4 empty give 399 by 394 and 136 by 83. A null q1 also
        /// counts as empty, but q2 to q6 are compared only with the empty string.
        /// </summary>
        public static void SetQSize()
        {
            lock (globalsLock)
            {
                // d is passed on to UpdateFormSize only.
                var d = detailsForm;

                if (globals.queue_q1_name == "" || globals.queue_q1_name == null)
                {
                    UpdateFormSize(d, 399, 285);
                    UpdateQueueSize(136, 10);
                }
                else if (globals.queue_q2_name == "")
                {
                    UpdateFormSize(d, 399, 341);
                    UpdateQueueSize(136, 33);
                }
                else if (globals.queue_q3_name == "")
                {
                    UpdateFormSize(d, 399, 369);
                    UpdateQueueSize(136, 59);
                }
                else if (globals.queue_q4_name == "")
                {
                    UpdateFormSize(d, 399, 394);
                    UpdateQueueSize(136, 83);
                }
                else if (globals.queue_q5_name == "")
                {
                    UpdateFormSize(d, 399, 418);
                    UpdateQueueSize(136, 111);
                }
                else if (globals.queue_q6_name == "")
                {
                    UpdateFormSize(d, 399, 444);
                    UpdateQueueSize(136, 137);
                }
                else
                {
                    UpdateFormSize(d, 399, 474);
                    UpdateQueueSize(136, 163);
                }
            }
        }

        /// <summary>
        /// Redraws every indicator from the values already in globals and holds globalsLock the
        /// whole time. ShowDetailsForm calls it so that a new window is filled at once instead of
        /// waiting for the next message.
        /// </summary>
        public static void DoActions()
        {
            lock (globalsLock)
            {
                // Once a message has been fully parsed, the queue names are non-null strings, so
                // this branch matches only before that. It shows gray and fills only the four
                // number labels.
                if (globals.anr == 0 && globals.awt == 0 &&
                    globals.taw == 0 && globals.gwt == 0 &&
                    globals.rtaw == 0 && globals.otaw == 0 && globals.rawt == 0 && globals.oawt == 0
                    && globals.queue_q1_name == null && globals.queue_q2_name == null && globals.queue_q3_name == null &&
                    globals.queue_q4_name == null && globals.queue_q5_name == null && globals.queue_q6_name == null)
                {
                    ChangeIcon("none", NotifyIcon);
                    UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_gray_64x64);

                    if (QUAMEFEN.Properties.Settings.Default.popupstatuswijziging == true)
                    {
                        Balloon("none", "Nog geen informatie beschikbaar.", NotifyIcon);
                    }
                    // Both picture boxes turn gray, a state that the message handler never sets.
                    UpdateDetailsFormPictureBox6(detailsForm, QUAMEFEN.Properties.Resources.gray);
                    UpdateDetailsFormPictureBox1(detailsForm, QUAMEFEN.Properties.Resources.gray);

                    UpdateDetailsFormLabels(detailsForm, 7, globals.anr.ToString());
                    UpdateDetailsFormLabels(detailsForm, 8, globals.taw.ToString());
                    UpdateDetailsFormLabels(detailsForm, 9, globals.awt.ToString());
                    UpdateDetailsFormLabels(detailsForm, 10, globals.gwt.ToString());
                }
                else
                {
                    //Names and values
                    UpdateDetailsFormLabels(detailsForm, 12, globals.queue_q1_name);
                    UpdateDetailsFormLabels(detailsForm, 21, globals.queue_q1_amount);
                    UpdateDetailsFormLabels(detailsForm, 13, globals.queue_q2_name);
                    UpdateDetailsFormLabels(detailsForm, 20, globals.queue_q2_amount);
                    UpdateDetailsFormLabels(detailsForm, 15, globals.queue_q3_name);
                    UpdateDetailsFormLabels(detailsForm, 19, globals.queue_q3_amount);
                    UpdateDetailsFormLabels(detailsForm, 14, globals.queue_q4_name);
                    UpdateDetailsFormLabels(detailsForm, 18, globals.queue_q4_amount);
                    UpdateDetailsFormLabels(detailsForm, 17, globals.queue_q5_name);
                    UpdateDetailsFormLabels(detailsForm, 23, globals.queue_q5_amount);
                    UpdateDetailsFormLabels(detailsForm, 16, globals.queue_q6_name);
                    UpdateDetailsFormLabels(detailsForm, 22, globals.queue_q6_amount);

                    // This is the same decision as in subscriber_OnMessageReceived; the worked
                    // example is there.
                    if (globals.awt >= globals.rawt || globals.taw >= globals.rtaw)
                    {
                        ChangeIcon("error", NotifyIcon);
                        UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_red_64x64);

                        if (QUAMEFEN.Properties.Settings.Default.popupstatuswijziging)
                        {
                            Balloon("error", "Alarm" + Environment.NewLine + "Wachttijd bedraagt " + globals.awt + " minuten." + Environment.NewLine + globals.taw + " wachtenden.", NotifyIcon);
                        }

                        if (QUAMEFEN.Properties.Settings.Default.signaalstoplicht)
                        {
                            playaudio(QUAMEFEN.Properties.Settings.Default.alarmrood);
                        }
                    }
                    else if ((globals.awt >= globals.oawt && globals.awt < globals.rawt) || (globals.taw >= globals.otaw && globals.taw < globals.rtaw))
                    {
                        ChangeIcon("warning", NotifyIcon);
                        UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_orange_64x64);

                        if (QUAMEFEN.Properties.Settings.Default.popupstatuswijziging)
                        {
                            Balloon("warning", "Waarschuwing" + Environment.NewLine + "Wachttijd bedraagt " + globals.awt + " minuten." + Environment.NewLine + globals.taw + " wachtenden.", NotifyIcon);
                        }

                        if (QUAMEFEN.Properties.Settings.Default.signaalstoplicht)
                        {
                            playaudio(QUAMEFEN.Properties.Settings.Default.alarmoranje);
                        }
                    }
                    else if (globals.awt < globals.oawt && globals.taw < globals.otaw)
                    {
                        ChangeIcon("info", NotifyIcon);
                        UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_green_64x64);

                        if (QUAMEFEN.Properties.Settings.Default.popupstatuswijziging == true)
                        {
                            Balloon("info", "Info" + Environment.NewLine + "Wachttijd bedraagt " + globals.awt + " minuten." + Environment.NewLine + globals.taw + " wachtenden.", NotifyIcon);
                        }
                    }
                    else
                    {
                        ChangeIcon("none", NotifyIcon);
                        UpdateDetailsFormIcon(detailsForm, QUAMEFEN.Properties.Resources.Q_gray_64x64);

                        // Unlike the message handler, this gray balloon also requires
                        // systeemmeldingen.
                        if (QUAMEFEN.Properties.Settings.Default.popupstatuswijziging && QUAMEFEN.Properties.Settings.Default.systeemmeldingen)
                        {
                            Balloon("none", "Geen informatie beschikbaar." + Environment.NewLine + "Verbinding met server verbroken.", NotifyIcon);
                        }
                    }


                    if (globals.awt >= globals.rawt)
                    {
                        UpdateDetailsFormPictureBox6(detailsForm, QUAMEFEN.Properties.Resources.red);
                    }

                    if (globals.taw >= globals.rtaw)
                    {
                        UpdateDetailsFormPictureBox1(detailsForm, QUAMEFEN.Properties.Resources.red);
                    }

                    if ((globals.awt >= globals.oawt && globals.awt < globals.rawt))
                    {
                        UpdateDetailsFormPictureBox6(detailsForm, QUAMEFEN.Properties.Resources.yellow);
                    }

                    if (globals.taw >= globals.otaw && globals.taw < globals.rtaw)
                    {
                        UpdateDetailsFormPictureBox1(detailsForm, QUAMEFEN.Properties.Resources.yellow);
                    }

                    if (globals.awt < globals.oawt)
                    {
                        UpdateDetailsFormPictureBox6(detailsForm, QUAMEFEN.Properties.Resources.green);
                    }

                    if (globals.taw < globals.otaw)
                    {
                        UpdateDetailsFormPictureBox1(detailsForm, QUAMEFEN.Properties.Resources.green);
                    }

                    UpdateDetailsFormLabels(detailsForm, 7, globals.anr.ToString());
                    UpdateDetailsFormLabels(detailsForm, 8, globals.taw.ToString());
                    UpdateDetailsFormLabels(detailsForm, 9, globals.awt.ToString());
                    UpdateDetailsFormLabels(detailsForm, 10, globals.gwt.ToString());
                }
            }
        }

        /// <summary>
        /// Plays the embedded alarm whose number equals the setting value, from 1 to 27. Any other
        /// value, including 0 or a fraction, plays nothing. SoundPlayer.Play does not wait for the
        /// sound to finish, so the caller carries on at once.
        /// </summary>
        private static void playaudio(decimal alarmNumber)
        {
            switch (alarmNumber)
            {
                case 1:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm1).Play();
                        break;
                    }
                case 2:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm2).Play();
                        break;
                    }
                case 3:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm3).Play();
                        break;
                    }
                case 4:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm4).Play();
                        break;
                    }
                case 5:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm5).Play();
                        break;
                    }
                case 6:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm6).Play();
                        break;
                    }
                case 7:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm7).Play();
                        break;
                    }
                case 8:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm8).Play();
                        break;
                    }
                case 9:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm9).Play();
                        break;
                    }
                case 10:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm10).Play();
                        break;
                    }
                case 11:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm11).Play();
                        break;
                    }
                case 12:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm12).Play();
                        break;
                    }
                case 13:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm13).Play();
                        break;
                    }
                case 14:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm14).Play();
                        break;
                    }
                case 15:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm15).Play();
                        break;
                    }
                case 16:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm16).Play();
                        break;
                    }
                case 17:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm17).Play();
                        break;
                    }
                case 18:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm18).Play();
                        break;
                    }
                case 19:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm19).Play();
                        break;
                    }
                case 20:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm20).Play();
                        break;
                    }
                case 21:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm21).Play();
                        break;
                    }
                case 22:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm22).Play();
                        break;
                    }
                case 23:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm23).Play();
                        break;
                    }
                case 24:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm24).Play();
                        break;
                    }
                case 25:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm25).Play();
                        break;
                    }
                case 26:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm26).Play();
                        break;
                    }
                case 27:
                    {
                        new System.Media.SoundPlayer(QUAMEFEN.Properties.Resources.alarm27).Play();
                        break;
                    }
                // Values outside 1 to 27 end here with no sound and no error.
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a status word to the colored tray icon. An unknown word leaves the icon unchanged.
        /// A call from another thread is made on the UI thread: Mono's NotifyIcon is not safe to
        /// change while the UI thread draws it. The caller does not wait for it, since the UI
        /// thread no longer answers once the program ends.
        /// </summary>
        public static void ChangeIcon(string status, NotifyIcon notifyIcon)
        {
            // uiThread must already be set by InitializeContext. A call from a thread with a
            // different context posts through it, and would throw if uiThread were null. On the UI
            // thread the icon changes at once.
            if (SynchronizationContext.Current != uiThread)
            {
                uiThread.Post(state => ChangeIcon(status, notifyIcon), null);
                return;
            }
            switch (status)
            {
                case "info":
                    {
                        notifyIcon.Icon = QUAMEFEN.Properties.Resources.Q_green_64x64;
                        break;
                    }
                case "warning":
                    {
                        notifyIcon.Icon = QUAMEFEN.Properties.Resources.Q_orange_64x64;
                        break;
                    }
                case "error":
                    {
                        notifyIcon.Icon = QUAMEFEN.Properties.Resources.Q_red_64x64;
                        break;
                    }
                case "none":
                    {
                        notifyIcon.Icon = QUAMEFEN.Properties.Resources.Q_gray_64x64;
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the balloon icon, the fixed title and the text, then shows the balloon with a
        /// timeout argument of 1000 milliseconds. Unlike ChangeIcon, it runs on the caller's
        /// thread, and an unknown status shows no balloon at all.
        /// </summary>
        public static void Balloon(string status, string bericht, NotifyIcon notifyIcon)
        {
            switch (status)
            {
                case "info":
                    {
                        notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                        notifyIcon.BalloonTipTitle = "QManager QUAMEFEN";
                        notifyIcon.BalloonTipText = bericht;
                        notifyIcon.ShowBalloonTip(1000);
                        break;
                    }
                case "warning":
                    {
                        notifyIcon.BalloonTipIcon = ToolTipIcon.Warning;
                        notifyIcon.BalloonTipTitle = "QManager QUAMEFEN";
                        notifyIcon.BalloonTipText = bericht;
                        notifyIcon.ShowBalloonTip(1000);
                        break;
                    }
                case "error":
                    {
                        notifyIcon.BalloonTipIcon = ToolTipIcon.Error;
                        notifyIcon.BalloonTipTitle = "QManager QUAMEFEN";
                        notifyIcon.BalloonTipText = bericht;
                        notifyIcon.ShowBalloonTip(1000);
                        break;
                    }
                case "none":
                    {
                        notifyIcon.BalloonTipIcon = ToolTipIcon.None;
                        notifyIcon.BalloonTipTitle = "QManager QUAMEFEN";
                        notifyIcon.BalloonTipText = bericht;
                        notifyIcon.ShowBalloonTip(1000);
                        break;
                    }
            }
        }

        /// <summary>
        /// Rebuilds the whole menu each time it opens, so every check mark matches the current
        /// settings. The indexes 0 to 6 below depend on the add order: the seven toggles come
        /// first, then the separators at 8 and 11. Placing a separator among the first seven would
        /// make the casts throw.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The menu is empty until this handler fills it. Resetting Cancel lets it open with
            // the items added here.
            e.Cancel = false;

            NotifyIcon.ContextMenuStrip.Items.Clear();
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("&Geluidsignaal stoplicht", new EventHandler(this.SignaalStoplicht_Click)));
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("Geluidsignaal nieuw &ticket", new EventHandler(this.SignaalOplopendeWachtrij_Click)));
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("&Bericht bij statuswijziging", new EventHandler(this.PopupBijStatuswijziging_Click)));
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("&Klein stoplicht venster", new EventHandler(this.PopupStoplicht_Click)));
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("&Stoplichtvenster altijd zichtbaar", new EventHandler(this.AlwaysOnTop_Click)));
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("Systeem&meldingen", new EventHandler(this.SystemMessages_Click)));
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("A&utomatisch starten bij login", new EventHandler(this.AutoStart_Click)));
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("&Dashboard login", new EventHandler(this.Dashboard_Click)));

            NotifyIcon.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("&Instellingen", new EventHandler(this.Instellingen_Click)));
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("I&nformatie", new EventHandler(this.showHelpItem_Click)));
            NotifyIcon.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            NotifyIcon.ContextMenuStrip.Items.Add(this.hostManager.ToolStripMenuItemWithHandler("&Afsluiten", new EventHandler(this.exitItem_Click)));

            ((ToolStripMenuItem)NotifyIcon.ContextMenuStrip.Items[0]).Checked = QUAMEFEN.Properties.Settings.Default.signaalstoplicht;
            ((ToolStripMenuItem)NotifyIcon.ContextMenuStrip.Items[1]).Checked = QUAMEFEN.Properties.Settings.Default.signaalwachtrij;
            ((ToolStripMenuItem)NotifyIcon.ContextMenuStrip.Items[2]).Checked = QUAMEFEN.Properties.Settings.Default.popupstatuswijziging;
            ((ToolStripMenuItem)NotifyIcon.ContextMenuStrip.Items[3]).Checked = QUAMEFEN.Properties.Settings.Default.popupstoplicht;
            ((ToolStripMenuItem)NotifyIcon.ContextMenuStrip.Items[4]).Checked = QUAMEFEN.Properties.Settings.Default.alwaysontop;
            ((ToolStripMenuItem)NotifyIcon.ContextMenuStrip.Items[5]).Checked = QUAMEFEN.Properties.Settings.Default.systeemmeldingen;
            ((ToolStripMenuItem) NotifyIcon.ContextMenuStrip.Items[6]).Checked = QUAMEFEN.Properties.Settings.Default.autostart;
        }

        /// <summary>
        /// Keeps a single info window: the first call creates and shows it, and later calls only
        /// bring it to the front until infoForm_Closed clears the field.
        /// </summary>
        private void ShowInfoForm()
        {
            if (this.infoForm == null)
            {
                this.infoForm = new InfoForm();
                this.infoForm.Closed += this.infoForm_Closed;
                this.infoForm.Show();
            }
            else
            {
                this.infoForm.Activate();
            }
        }

        /// <summary>
        /// Follows the same single-window rule for the settings window, using settingsForm_Closed.
        /// </summary>
        private void ShowSettingsForm()
        {
            if (this.settingsForm == null)
            {
                this.settingsForm = new SettingsForm();
                this.settingsForm.Closed += this.settingsForm_Closed;
                this.settingsForm.Show();
            }
            else
            {
                this.settingsForm.Activate();
            }
        }

        /// <summary>
        /// With popupstoplicht set, the popup setting becomes 399 by 145 and SetQSize is skipped.
        /// Otherwise the 279 height is replaced at once by SetQSize, because each of its branches
        /// saves its own popup size, between 285 and 474 high.
        /// </summary>
        private void ShowDetailsForm()
        {
            if (QUAMEFEN.Properties.Settings.Default.popupstoplicht == true)
            {
                globals.windowSize = new Size(399, 145);
                QUAMEFEN.Properties.Settings.Default.popup = globals.windowSize;
                QUAMEFEN.Properties.Settings.Default.Save();
            }
            else
            {
                globals.windowSize = new Size(399, 279);
                QUAMEFEN.Properties.Settings.Default.popup = globals.windowSize;
                QUAMEFEN.Properties.Settings.Default.Save();
                
                SetQSize();
            }

            // A closed window has been nulled by detailsForm_Closed, and a hidden one is replaced,
            // so a fresh form always takes the newly saved size.
            if (detailsForm == null || !detailsForm.Visible)
            {
                // Subscribing to Closed lets detailsForm_Closed set the static field to null, and
                // both this method and the helpers rely on that.
                detailsForm = new DetailsForm();

                detailsForm.Closed += detailsForm_Closed;

                detailsForm.Show();
            }
            else
            {
                // A form that is already visible is shown again as it is, without being recreated.
                detailsForm.Show();
            }
            // Fills the window at once from the values stored in globals.
            DoActions();
        }

        /// <summary>
        /// A double click has the same effect as a left click.
        /// </summary>
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowDetailsForm();
        }

        private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // NotifyIcon shows its menu itself only in its own handling. Calling its
                // non-public ShowContextMenu through reflection opens the menu on right mouse-up.
                // Mono has no such method and opens the menu itself, so the call is made only
                // where the method is found.
                var mi = typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);
                mi?.Invoke(NotifyIcon, null);
            }
            // A left click opens the details window, or shows it again.
            if (e.Button == MouseButtons.Left)
            {
                ShowDetailsForm();
            }
        }

        /// <summary>
        /// Flips the check mark, stores the new value in signaalstoplicht and saves at once. The
        /// menu is rebuilt from settings the next time it opens, so the check mark and the setting
        /// stay the same. A sender that is not a ToolStripMenuItem is ignored.
        /// </summary>
        private void SignaalStoplicht_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = !item.Checked;
                QUAMEFEN.Properties.Settings.Default.signaalstoplicht = item.Checked;
                QUAMEFEN.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// signaalwachtrij gates the alarmnieuwticket sound in UpdateDetailsFormLabels.
        /// </summary>
        private void SignaalOplopendeWachtrij_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = !item.Checked;
                QUAMEFEN.Properties.Settings.Default.signaalwachtrij = item.Checked;
                QUAMEFEN.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// popupstatuswijziging gates the status balloons in the message handler and in DoActions.
        /// </summary>
        private void PopupBijStatuswijziging_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = !item.Checked;
                QUAMEFEN.Properties.Settings.Default.popupstatuswijziging = item.Checked;
                QUAMEFEN.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// ShowDetailsForm reads popupstoplicht the next time it runs to choose between the small
        /// size and the queue-based size.
        /// </summary>
        private void PopupStoplicht_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = !item.Checked;
                QUAMEFEN.Properties.Settings.Default.popupstoplicht = item.Checked;
                QUAMEFEN.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// This class only stores and shows alwaysontop; the setting is saved at once.
        /// </summary>
        private void AlwaysOnTop_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = !item.Checked;
                QUAMEFEN.Properties.Settings.Default.alwaysontop = item.Checked;
                QUAMEFEN.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Writes or removes the Run entry right away, so the start at login follows the check mark
        /// without a restart.
        /// </summary>
        private void AutoStart_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = !item.Checked;
                QUAMEFEN.Properties.Settings.Default.autostart = item.Checked;
                QUAMEFEN.Properties.Settings.Default.Save();

                if (QUAMEFEN.Properties.Settings.Default.autostart == true)
                {
                    string startuploc = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                    startuploc = startuploc.Remove(0, 6);

                    // The entry points to a shortcut named QManager QUAMEFEN.lnk in the program's
                    // folder, so that file must exist there for the start at login to work.
                    AddStartup("QManager QUAMEFEN", startuploc + "\\QManager QUAMEFEN.lnk");
                }
                else
                {
                    RemoveStartup("QManager QUAMEFEN");
                }
            }
        }

        /// <summary>
        /// Passes the http URL built from serveradres to Process.Start, which opens it with the
        /// system's handler for web links.
        /// </summary>
        private void Dashboard_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                Process.Start("http://" + QUAMEFEN.Properties.Settings.Default.serveradres);
            }
        }

        private void SystemMessages_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = !item.Checked;
                QUAMEFEN.Properties.Settings.Default.systeemmeldingen = item.Checked;
                QUAMEFEN.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Windows starts the values under the current user's Run key when that user logs in.
        /// Double quotes keep a path with spaces as one argument, and a value with the same name is
        /// overwritten, so repeated calls leave one entry. OpenSubKey returns null if the key is
        /// missing, and SetValue would then throw.
        /// </summary>
        public static void AddStartup(string appName, string path)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                key.SetValue(appName, '"' + path + '"');
            }
        }

        /// <summary>
        /// Passing false to DeleteValue means no exception when the value is absent, so this can be
        /// called whether or not the entry exists.
        /// </summary>
        public static void RemoveStartup(string appName)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                key.DeleteValue(appName, false);
            }
        }

        private void Instellingen_Click(object sender, EventArgs e)
        {
            ShowSettingsForm();
        }

        private void showHelpItem_Click(object sender, EventArgs e)
        {
            ShowInfoForm();
        }

        /// <summary>
        /// Clearing the field lets the next ShowInfoForm create a new window, since a closed form
        /// cannot be shown again.
        /// </summary>
        private void infoForm_Closed(object sender, EventArgs e)
        {
            this.infoForm = null;
        }

        /// <summary>
        /// Static because detailsForm is static. The helpers and ShowDetailsForm treat null as
        /// having no window.
        /// </summary>
        private static void detailsForm_Closed(object sender, EventArgs e)
        {
            detailsForm = null;
        }

        /// <summary>
        /// Clearing the field lets the next ShowSettingsForm create a new window.
        /// </summary>
        private void settingsForm_Closed(object sender, EventArgs e)
        {
            this.settingsForm = null;
        }

        /// <summary>
        /// Creates the tray icon with a menu that starts empty and is filled each time it opens. It
        /// records the current synchronization context as uiThread, hooks the mouse and menu
        /// events, and sets the Run registry entry to match the autostart setting on every start.
        /// </summary>
        private void InitializeContext()
        {
            components = new System.ComponentModel.Container();
            NotifyIcon = new NotifyIcon(components)
            {
                ContextMenuStrip = new ContextMenuStrip(),
                Icon = new Icon(IconFileName),
                Visible = true
            };

            // This runs on the thread that builds the context, and ChangeIcon posts every change
            // made from other threads to this context.
            uiThread = SynchronizationContext.Current;
            NotifyIcon.ContextMenuStrip.Opening += this.ContextMenuStrip_Opening;
            NotifyIcon.DoubleClick += this.notifyIcon_DoubleClick;
            NotifyIcon.MouseUp += this.notifyIcon_MouseUp;

            // Rewriting the entry on every start keeps its path current if the program folder has
            // moved.
            if (QUAMEFEN.Properties.Settings.Default.autostart == true)
            {
                string startuploc = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                startuploc = startuploc.Remove(0, 6);

                AddStartup("QManager QUAMEFEN", startuploc + "\\QManager QUAMEFEN.lnk");
            }
            else
            {
                RemoveStartup("QManager QUAMEFEN");
            }
        }

        /// <summary>
        /// Disposing the container also disposes the NotifyIcon created inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Hides the icon before exiting, so it does not stay in the tray. ExitThread then calls
        /// ExitThreadCore.
        /// </summary>
        private void exitItem_Click(object sender, EventArgs e)
        {
            NotifyIcon.Visible = false;
            this.ExitThread();
        }

        /// <summary>
        /// Closes the info and details windows and hides the icon again for calls to ExitThread
        /// that do not come through exitItem_Click. The base class then ends the message loop.
        /// </summary>
        protected override void ExitThreadCore()
        {
            if (this.infoForm != null)
            {
                this.infoForm.Close();
            }
            if (detailsForm != null)
            {
                detailsForm.Close();
            }

            NotifyIcon.Visible = false;
            base.ExitThreadCore();
        }
    }
}
