/*
 * Drives the main window against the in-process service controller, reading the stored state back
 * through a ClientCommunicator after each action. xUnit builds a new instance of the class for
 * every test. So the constructor starts the controller, sends a new SitePermissions so each test
 * begins from that default, and shows a fresh MainApplicationForm, while Dispose closes the form
 * and stops the controller. Buttons are pressed by invoking the form's private event handlers by
 * name, and its controls are read by field name. The class shares the installed-client collection,
 * whose fixture restores the options and site permission files afterwards.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ACProtector.Controllers;
using DorneBex;
using FBLimiterShared.Source;
using SoltaLor.SharedNet20.Forms;
using Xunit;

namespace FBLimiter.Tests
{
    /// <summary>The main window against the real service controller, serving on its pipe.</summary>
    [Collection(InstalledClient.Name)]
    public class MainWindowTests : IDisposable
    {
        private readonly MainApplicationForm form;

        public MainWindowTests()
        {
            MainServiceController.Instance.Start();
            // Overwrites whatever options earlier tests left with a new SitePermissions. The send
            // must succeed or the test stops here.
            Assert.True(new ClientCommunicator().SendOptions(new SitePermissions()));
            form = new MainApplicationForm(false);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            MainServiceController.Instance.Stop();
        }

        private void Click(string handler)
        {
            // Handlers are called with a null sender and empty event arguments.
            Ui.Call(form, handler, null, EventArgs.Empty);
        }

        private T Get<T>(string field)
        {
            return Ui.Field<T>(form, field);
        }

        private void ClickBarItem(int index)
        {
            // Uses the bar's row layout: a row starts at 19 + 62 × index, so index 1 is clicked at
            // y = 91.
            Ui.Call(Get<AxiomButtonBar>("buttonBar"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 30, 19 + index * 62 + 10, 0));
        }

        private static SitePermissions Service()
        {
            // A new communicator each time, so every call reads the state the service currently
            // holds.
            return new ClientCommunicator().GetOptions();
        }

        [Fact]
        public void SiteLockTogglesTheCurrentSitesSimpleLock()
        {
            Click("siteLock_Click");
            Assert.True(Get<AxiomButton>("siteLock").Checked);
            Assert.Equal("Site Lock", Get<Label>("siteTabTitle").Text);
            // Facebook is the current site, so only its simple lock is set.
            Assert.True(Service().GetLockState("facebook.com", PermissionType.Simple));
            Assert.False(Service().GetLockState("youtube.com", PermissionType.Simple));
            Click("siteLock_Click");
            Assert.False(Service().GetLockState("facebook.com", PermissionType.Simple));
            // A second press releases the lock and blanks the tab title.
            Assert.Equal("", Get<Label>("siteTabTitle").Text);
        }

        [Fact]
        public void TimeLockOkStoresTheChartAndCancelDiscardsIt()
        {
            DateTime now = DateTime.Now;
            // Shifts DayOfWeek so Monday is day 0 and Sunday day 6, and splits the day into
            // half-hour slots. Sunday 14:45 gives day 6, slot 29.
            int day = ((int)now.DayOfWeek + 6) % 7, slot = now.Hour * 2 + now.Minute / 30;
            AxiomTimeSelector selector = Get<AxiomTimeSelector>("axiomTimeSelector");
            Click("timeLock_Click");
            Assert.True(selector.Visible);
            Assert.True(Get<AxiomScrollBar>("axiomVScroll").Visible);
            // While the chart is being edited the site bar is disabled.
            Assert.False(Get<AxiomButtonBar>("buttonBar").Enabled);
            // Writes straight into the selector's array, which it returns without copying.
            selector.GetAllTimeBlockage()[day, slot] = AxiomBool.True;
            Click("buttonOk_Click");
            Assert.False(selector.Visible);
            Assert.True(Service().GetPermissionForSite("facebook.com", PermissionType.Time).TimeChart[day, slot]);
            Assert.True(Get<AxiomButton>("timeLock").Checked);
            Assert.Equal("Time Lock", Get<Label>("siteTabTitle").Text);

            Click("timeLock_Click");
            selector.GetAllTimeBlockage()[day, slot] = AxiomBool.False;
            selector.GetAllTimeBlockage()[0, 0] = AxiomBool.True;
            Click("buttonCancel_Click");
            Assert.True(Get<AxiomButtonBar>("buttonBar").Enabled);
            // Reloads the form from the service, so the selector shows what was stored rather than
            // what was edited before Cancel.
            Ui.Call(form, "RefreshOptions", new object[] { null });
            Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(day, slot));
            // Slot (0, 0) is set only if the current slot is itself Monday 00:00 to 00:30, the one
            // stored with OK. The edit made before Cancel is gone.
            Assert.Equal(now.Hour == 0 && now.Minute < 30 && day == 0, selector.GetBlockageForItem(0, 0) == AxiomBool.True);
        }

        [Fact]
        public void TotalLockStoresTheChosenDurationAndRunsDown()
        {
            // Cancelling the duration dialog stores no total lock.
            using (Ui.Answer(Ui.Close(DialogResult.Cancel)))
                Click("totalLock_Click");
            Assert.False(Service().GetLockState("facebook.com", PermissionType.Total));

            string question = null;
            using (Ui.Answer(f =>
            {
                TotalLockTimeSelectForm select = (TotalLockTimeSelectForm)f;
                question = Ui.Field<Label>(select, "question1").Text;
                // Chooses 120, which the tab title shows as 2.00.
                select.Duration = 120;
                Ui.Field<AxiomButton>(select, "buttonOk").PerformClick();
            }))
                Click("totalLock_Click");
            Assert.Equal(Strings.TotalLockQuestion1, question);
            Assert.Equal(120, TotalLockTimeSelectForm.blockedTime);
            Assert.Equal("Total Lock: 2.00", Get<Label>("siteTabTitle").Text);
            Assert.False(Get<AxiomButton>("totalLock").Enabled);
            Assert.True(Get<AxiomButtonBar>("buttonBar").Enabled);
            SitePermissionOptions total = Service().GetPermissionForSite("facebook.com", PermissionType.Total);
            Assert.True(total.LockedState);
            // The remaining time already counts down from 120, so a little may be gone by the time
            // it is read.
            Assert.InRange(total.TotalLockRemainingTime, 115, 120);
        }

        [Fact]
        public void SiteItemsSwitchTheSiteAndItsState()
        {
            Click("siteLock_Click");
            ClickBarItem(1);
            // Switching to item 1 colours the tab and shows the lock off, since it was set only
            // for Facebook.
            Assert.Equal(Color.FromArgb(216, 34, 38), Get<Label>("siteTabTitle").BackColor);
            Assert.Equal("Youtube", Ui.Field<string>(form, "siteTitle"));
            Assert.False(Get<AxiomButton>("siteLock").Checked);
            Click("siteLock_Click");
            Assert.True(Service().GetLockState("youtube.com", PermissionType.Simple));
            ClickBarItem(0);
            Assert.Equal("facebook.com", Ui.Field<string>(form, "currentSite"));
            // Back on Facebook, its lock is still on.
            Assert.Equal(Color.FromArgb(60, 90, 153), Get<Label>("siteTabTitle").BackColor);
            Assert.True(Get<AxiomButton>("siteLock").Checked);
        }

        [Fact]
        public void AboutShowsTheClientsVersionAndCopyright()
        {
            string version = null, copyright = null;
            using (Ui.Answer(f =>
            {
                Assert.IsType<formAbout>(f);
                version = f.Controls.Find("lblApplicationVersion", true).Single().Text;
                copyright = f.Controls.Find("lblCopyright", true).Single().Text;
                f.DialogResult = DialogResult.OK;
            }))
                ClickBarItem(3);
            // The version label ends with the client assembly's version.
            Assert.EndsWith("Version " + typeof(MainApplicationForm).Assembly.GetName().Version, version);
            Assert.Equal("Copyright © SoltaLor", copyright);
        }

        [Fact]
        public void TaskbarMenuMinimizesAndRestores()
        {
            // Xvfb has no window manager to minimize a shown window, so the menu acts on one not shown.
            using (MainApplicationForm hidden = new MainApplicationForm(true))
            {
                AxiomContextMenuStrip menu = Ui.Field<AxiomContextMenuStrip>(hidden, "axiomContextMenuStrip1");
                menu.Show(new Point(10, 10));
                Func<string, MouseEventArgs> at = text =>
                {
                    // Builds a click 5 px inside the item whose text matches.
                    Rectangle bounds = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == text).Bounds;
                    return new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 5, bounds.Y + 5, 0);
                };
                // The form's click handler is called with the menu as sender and a point on the
                // chosen item.
                Ui.Call(hidden, "axiomContextMenuStrip1_Click", menu, at("Minimize"));
                Assert.Equal(FormWindowState.Minimized, hidden.WindowState);
                Ui.Call(hidden, "axiomContextMenuStrip1_Click", menu, at("Restore"));
                Assert.Equal(FormWindowState.Normal, hidden.WindowState);
                menu.Close();
            }
        }

        [Fact]
        public void HelpTextsFollowThePointerAndALostServiceClosesTheWindow()
        {
            // Entering a control sets the help box title and text for that control.
            Click("timeLock_MouseEnter");
            Assert.Equal(Strings.TimeLockTitle, Get<AxiomGroupBox>("helpGroup").Text);
            Assert.Equal(Strings.TimeLockDescription, Get<Label>("helpText").Text);
            Click("buttonBar_MouseEnter");
            Assert.Equal("Forbidden Actions", Get<AxiomGroupBox>("helpGroup").Text);
            Assert.Equal(Strings.MouseOverButtonBar, Get<Label>("helpText").Text);
            Click("buttonItemYT_MouseEnter");
            Assert.Equal(Strings.Youtube, Get<Label>("helpText").Text);

            // Once the service is stopped, the next action shows a fatal error box and hides the
            // main window.
            MainServiceController.Instance.Stop();
            AxiomMessageBox box = null;
            using (Ui.Answer(f => { box = (AxiomMessageBox)f; f.DialogResult = DialogResult.OK; }))
                Click("siteLock_Click");
            Assert.Equal(Strings.ServiceIsNotRunning, box.Message);
            Assert.Equal(Strings.FatalError, box.Title);
            Assert.False(form.Visible);
        }
    }
}
