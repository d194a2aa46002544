/*
 * Opens the details window with a left click on the tray icon and checks its size, its two lights
 * and its labels against the status message published last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static QUAMEFEN.Tests.RunningProgram;

namespace QUAMEFEN.Tests
{
    [Collection("program")]
    public class DetailsFormTests
    {
        private readonly RunningProgram program;

        public DetailsFormTests(RunningProgram program) => this.program = program;

        private DetailsForm Open()
        {
            // Any details window left open by an earlier test is closed first, so the form
            // returned is the one this click opened.
            program.Do(() => CustomApplicationContext.detailsForm?.Close());
            program.Raise("notifyIcon_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            return CustomApplicationContext.detailsForm;
        }

        private string Label(DetailsForm form, int number) => program.Find<Label>(form, "label" + number).Text;

        [Fact]
        public void The_window_shows_the_message_and_follows_the_next_one()
        {
            program.Publish(7, 12, "Balie", "Kassa");
            DetailsForm form = Open();

            Assert.Equal(new Size(399, 369), program.Do(() => form.Size));
            AssertSaved();
            // 7 waiting and 12 minutes both lie between the orange and red thresholds of Status,
            // and both lights show yellow. After 11 waiting and 3 minutes the first light is red
            // and the sixth green, so pictureBox1 follows the waiting count and pictureBox6
            // follows the wait time.
            Assert.Equal(Yellow, ColorOf(program.Do(() => form.pictureBox1.Image)));
            Assert.Equal(Yellow, ColorOf(program.Do(() => form.pictureBox6.Image)));
            // The last value, 3, is the average wait that Status always writes. Each queue amount
            // equals its queue number, so Balie shows 1 and Kassa shows 2.
            Assert.Equal(new[] { globals.anr.ToString(), "7", "12", "3" }, new[] { Label(form, 7), Label(form, 8), Label(form, 9), Label(form, 10) });
            Assert.Equal(new[] { "Balie", "1", "Kassa", "2", "" }, new[] { Label(form, 12), Label(form, 21), Label(form, 13), Label(form, 20), Label(form, 15) });

            program.Publish(11, 3, "Balie", "Kassa");
            // Publish waits only for globals.anr, so the label is polled.
            WaitFor(() => Label(form, 8) == "11", "the waiting count");
            Assert.Equal(Red, ColorOf(program.Do(() => form.pictureBox1.Image)));
            Assert.Equal(Green, ColorOf(program.Do(() => form.pictureBox6.Image)));
            program.Do(() => form.Close());
        }

        [Fact]
        public void The_small_window_shows_just_the_two_lights()
        {
            program.Click("&Klein stoplicht venster");
            try
            {
                DetailsForm form = Open();
                Assert.Equal(new Size(399, 145), program.Do(() => form.Size));
                program.Do(() => form.Close());
            }
            finally
            {
                // The finally restores the large window for the other tests that share the
                // program.
                program.Click("&Klein stoplicht venster");
            }
        }
    }
}
