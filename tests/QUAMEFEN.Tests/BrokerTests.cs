/*
 * Checks how broker messages reach the tray icon: each test publishes status messages with the
 * ActiveMQ command-line producer, or stops and restarts the broker, then polls the icon's center
 * pixel and balloon text until they match.
 */
using System.Drawing;
using Xunit;
using static QUAMEFEN.Tests.RunningProgram;

namespace QUAMEFEN.Tests
{
    [Collection("program")]
    public class BrokerTests
    {
        private readonly RunningProgram program;

        public BrokerTests(RunningProgram program) => this.program = program;

        /// <summary>
        /// Status sets red at 10 waiting or 15 minutes and orange at 5 waiting or 10 minutes, so 10
        /// waiting gives red, a 10 minute wait gives orange, and 4 waiting with 9 minutes stays
        /// green.
        /// </summary>
        public static TheoryData<int, int, string, Color> Lights => new TheoryData<int, int, string, Color>
        {
            { 10, 0, "Alarm", Red },
            { 0, 10, "Waarschuwing", Orange },
            { 4, 9, "Info", Green },
        };

        [Theory]
        [MemberData(nameof(Lights))]
        public void A_status_message_sets_the_traffic_light(int waiting, int waitTime, string balloon, Color light)
        {
            program.Publish(waiting, waitTime);
            WaitFor(() => IconColor == light && TrayIcon.BalloonTipText.StartsWith(balloon), balloon);
        }

        [Fact]
        public void A_broken_message_turns_the_icon_gray_and_the_next_good_one_shows_again()
        {
            // One message holds only a current number; the other turns its zero waiting count and
            // wait time into text. A good message before each one makes the change to gray
            // visible.
            foreach (string broken in new[] { "<Status><ActueelNummer>1</ActueelNummer></Status>", program.Status(0, 0).Replace(">0<", ">nul<") })
            {
                program.Publish(0, 0);
                WaitFor(() => IconColor == Green, "green");
                Publish(broken);
                WaitFor(() => IconColor == Gray && TrayIcon.BalloonTipText == "Geen informatie beschikbaar.", "gray");
            }
        }

        [Fact]
        public void Losing_the_broker_turns_the_icon_red_until_it_is_back()
        {
            program.Publish(0, 0);
            Run("pkill", "-f \"activemq.jar start\"");
            WaitFor(() => IconColor == Red && TrayIcon.BalloonTipText == "Verbinding met server verbroken.", "interruption");
            Run("bash", "../../../../../.ci/broker");
            WaitFor(() => IconColor == Green && TrayIcon.BalloonTipText.StartsWith("Verbinding met server hersteld."), "resumption");
            // An orange message after the restart shows that messages are delivered again.
            program.Publish(0, 10);
            WaitFor(() => IconColor == Orange, "orange");
        }
    }
}
