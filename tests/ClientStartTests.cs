/*
 * Checks the client's start-up steps by calling Program's private static methods through Ui.Call
 * instead of launching the program. These are the single-instance check in Main, the search for
 * the service process, and the activation check that shows TrialForm. A last test checks how
 * Shared.GetRegion turns a bitmap into a window shape by leaving out the pixels of a key colour.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DorneBex;
using FBLimiterShared.Source;
using Xunit;

namespace FBLimiter.Tests
{
    [Collection(InstalledClient.Name)]
    public class ClientStartTests
    {
        [Fact]
        public void ASecondCopyShowsAlreadyRunningAndEnds()
        {
            bool created;
            // Holding this named mutex in the test process makes Main find it already owned, as a
            // running client would.
            using (Mutex first = new Mutex(true, "{xf50e3c1-8a3a-4afd-a28b-11fadbc8bb63}", out created))
            {
                AxiomMessageBox box = null;
                using (Ui.Answer(f => { box = (AxiomMessageBox)f; f.DialogResult = DialogResult.OK; }))
                    Ui.Call(typeof(Program), "Main");
                Assert.Equal("An instance of this application is already running.", box.Message);
                Assert.Equal("Error", box.Title);
            }
        }

        [Fact]
        public void ServiceCheckFindsTheServiceProcessOrFailsToStartIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "service-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string fake = Path.Combine(folder, "ACProtector");
            // A copy of the sleep program named like the service gives a process whose name
            // matches. Its 30 second run outlasts the check, and the finally block kills it and
            // waits for it so none is left behind.
            File.Copy("/bin/sleep", fake);
            using (Process service = Process.Start(fake, "30"))
            {
                try
                {
                    Assert.True((bool)Ui.Call(typeof(Program), "IsProcessOpen", "ACProtector"));
                }
                finally
                {
                    service.Kill();
                    service.WaitForExit();
                }
            }
            Assert.False((bool)Ui.Call(typeof(Program), "IsProcessOpen", "NoSuchServiceProcess"));
        }

        [Fact]
        public void RefusedLicenceStopsAtTheLicenceWindowWithNoWayOn()
        {
            // Main is skipped, so the private static splash field is filled by reflection before
            // ValidateActivation runs.
            typeof(Program).GetField("frmSplash", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, new SplashForm());
            bool offeredOk = true;
            string message = null;
            bool validated;
            using (Ui.Answer(f =>
            {
                Assert.IsType<TrialForm>(f);
                // Records whether the licence window offers any visible OK button. The test
                // expects none, so Cancel is the only way out.
                offeredOk = f.Controls.OfType<AxiomButton>().Any(b => b.Visible && b.DialogResult == DialogResult.OK);
                message = f.Controls.OfType<Label>().Select(l => l.Text).FirstOrDefault(t => t == Strings.ActivationFailed);
                f.DialogResult = DialogResult.Cancel;
            }))
                validated = (bool)Ui.Call(typeof(Program), "ValidateActivation");
            Assert.False(validated);
            Assert.False(offeredOk);
            Assert.Equal(Strings.ActivationFailed, message);
        }

        [Fact]
        public void WindowShapeCutsOutTheKeyColour()
        {
            Bitmap background = new Bitmap(4, 3);
            using (Graphics g = Graphics.FromImage(background))
                g.Clear(Color.DimGray);
            background.SetPixel(0, 0, Color.Lime);
            background.SetPixel(2, 1, Color.Lime);
            background.SetPixel(3, 1, Color.Lime);
            // The key colour equals Lime, so the three Lime pixels are cut out and every other
            // pixel of the 4 by 3 bitmap stays. The point (4, 2) lies outside the bitmap and so is
            // not in the shape.
            Region shape = Shared.GetRegion(background, Color.FromArgb(0, 255, 0));
            Assert.False(shape.IsVisible(0, 0));
            Assert.True(shape.IsVisible(1, 0));
            Assert.True(shape.IsVisible(1, 1));
            Assert.False(shape.IsVisible(2, 1));
            Assert.False(shape.IsVisible(3, 1));
            Assert.True(shape.IsVisible(3, 2));
            Assert.False(shape.IsVisible(4, 2));
        }
    }
}
