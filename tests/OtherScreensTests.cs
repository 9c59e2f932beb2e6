/*
 * Drives the client's screens and options storage through their private fields, as a user would.
 * Each control is hosted in a shown form, its buttons are fetched with Ui.Field and clicked, and
 * the events they raise are recorded in order and compared with an expected list. Modal message
 * boxes are answered through Ui.Answer. The shared OptionsManager.Instance pro flag is set before
 * each initialisation and reset to false at the end, so later tests see a non-pro state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorneBex;
using FBLimiter.Controls;
using FBLimiter.Forms;
using FBLimiterShared.Controllers;
using FBLimiterShared.Helpers;
using FBLimiterShared.Models;
using FBLimiterShared.Models.Permission;
using OptionsPersistence;
using Xunit;

namespace FBLimiter.Tests
{
    /// <summary>
    /// Puts the class in the xUnit collection with this name; xUnit never runs tests of one
    /// collection in parallel, so they do not touch the shared options and service state at the
    /// same time.
    /// </summary>
    [Collection(InstalledClient.Name)]
    public class OtherScreensTests
    {
        /// <summary>
        /// Shows the control inside a new form so it has window handles and can raise click events;
        /// disposing the returned form also disposes the control it holds.
        /// </summary>
        private static Form Host(Control control)
        {
            Form host = new Form();
            host.Controls.Add(control);
            host.Show();
            return host;
        }

        [Fact]
        public void CategoryControlRaisesEachButtonsEventAndHidesPurchaseOncePro()
        {
            CategoryControl control = new CategoryControl();
            using (Host(control))
            {
                List<string> raised = new List<string>();
                control.FacebookClick += delegate { raised.Add("Facebook"); };
                control.YoutubeClick += delegate { raised.Add("Youtube"); };
                control.AboutClick += delegate { raised.Add("About"); };
                control.PurchaseClick += delegate { raised.Add("Purchase"); };
                control.ActivateProClick += delegate { raised.Add("ActivatePro"); };
                control.ChangeAdminSettingsClick += delegate { raised.Add("AdminSettings"); };
                // Set before ControlInitialize so the control starts in a non-pro state; the
                // purchase button is then expected to be visible.
                OptionsManager.Instance.Options.ProVersionActivated = false;
                control.ControlInitialize(false, CategoryType.Music);
                Assert.True(Ui.Field<AxiomButton>(control, "btnCategoryMusic").Checked);
                Assert.False(Ui.Field<AxiomButton>(control, "btnCategorySocial").Checked);
                // Clicks the six buttons in a fixed order; the expected list pairs the social
                // button with FacebookClick and the music button with YoutubeClick, so any changed
                // wiring shows as a reordered or missing entry.
                foreach (string button in new[] { "btnCategorySocial", "btnCategoryMusic", "btnAbout", "btnPurchase", "btnActivatePro", "btnAdminSettings" })
                    Ui.Field<AxiomButton>(control, button).PerformClick();
                Assert.Equal(new[] { "Facebook", "Youtube", "About", "Purchase", "ActivatePro", "AdminSettings" }, raised);
                Assert.True(Ui.Field<AxiomButton>(control, "btnPurchase").Visible);

                OptionsManager.Instance.Options.ProVersionActivated = true;
                control.ControlInitialize(true, CategoryType.Social);
                Assert.False(Ui.Field<AxiomButton>(control, "btnPurchase").Visible);
                Assert.False(Ui.Field<AxiomButton>(control, "btnActivatePro").Visible);
                // Resets the shared singleton for tests that run later.
                OptionsManager.Instance.Options.ProVersionActivated = false;
            }
        }

        [Fact]
        public void TimeLockControlShowsAndReturnsAPermissionsWeek()
        {
            CategoryPermission permission = new CategoryPermission();
            // Two cells are set in the stored week; 255 shows that any nonzero value, not only 1,
            // reads back as True.
            permission.TimeLockPermissions.TimeSettings[2][5] = 1;
            permission.TimeLockPermissions.TimeSettings[6][47] = 255;
            TimeLockControl control = new TimeLockControl();
            using (Host(control))
            {
                control.ControlInitialize(permission);
                List<AxiomBool[]> week = control.TimeLockSettings;
                Assert.Equal(7, week.Count);
                Assert.Equal(AxiomBool.True, week[2][5]);
                Assert.Equal(AxiomBool.True, week[6][47]);
                // Exactly two True slots in the whole week proves that no other cell was set on
                // the way through the control.
                Assert.Equal(2, week.SelectMany(d => d).Count(b => b == AxiomBool.True));
            }
        }

        [Fact]
        public void DurationControlShowsTheUsageAndOkReturnsTheSlidersValue()
        {
            CategoryPermission permission = new CategoryPermission();
            permission.DurationPermissions.DailyAllowedUsage = 120;
            permission.DurationPermissions.DailySpent = 150;
            DurationControl control = new DurationControl();
            using (Host(control))
            {
                control.ControlInitialize(permission);
                // The expected text carries the 120-minute allowance, not the 150 minutes spent.
                Assert.Equal("Used today: 120 minutes", Ui.Field<Label>(control, "lblCurrentUsage").Text);
                Assert.Equal(120, control.DailyAllowedUsage);
                List<string> raised = new List<string>();
                control.OKClick += delegate { raised.Add("OK " + control.DailyAllowedUsage); };
                control.CancelClick += delegate { raised.Add("Cancel"); };
                // A slider value of 3 is expected to give 180 minutes, so each step is 60 minutes;
                // the OK handler reads the property at click time and so records the new value.
                Ui.Field<AxiomSlider>(control, "sldAllowedUsage").Value = 3;
                Ui.Field<Button>(control, "btnOK").PerformClick();
                // button1 is the cancel button and must raise CancelClick.
                Ui.Field<Button>(control, "button1").PerformClick();
                Assert.Equal(new[] { "OK 180", "Cancel" }, raised);

                // With a zero allowance, re-initialising switches the label to the no-limit text.
                permission.DurationPermissions.DailyAllowedUsage = 0;
                control.ControlInitialize(permission);
                Assert.Equal("No daily limit is set.", Ui.Field<Label>(control, "lblCurrentUsage").Text);
            }
        }

        [Fact]
        public void LoginScreenAsksForAPasswordAndClosesOnlyWhenItIsAccepted()
        {
            using (Forms.LoginForm form = new Forms.LoginForm())
            {
                form.Show();
                List<string> asked = new List<string>();
                bool accept = false;
                form.LoginRequired += (s, password) => { asked.Add(password); return accept; };
                AxiomButton ok = Ui.Field<AxiomButton>(form, "okButton");
                AxiomMessageBox box = null;
                // With the password box empty, OK must open a message box; the step records the
                // box and closes it, and Ui's Dispose asserts that the step was used.
                using (Ui.Answer(f => { box = (AxiomMessageBox)f; f.DialogResult = DialogResult.OK; }))
                    ok.PerformClick();
                Assert.Equal("Please enter the password.", box.Message);
                Assert.Empty(asked);

                // The surrounding spaces are expected to be trimmed before LoginRequired is
                // raised, so the handler receives "pw" on both clicks.
                Ui.Field<TextBox>(form, "passwordTextBox").Text = "  pw  ";
                ok.PerformClick();
                // When the handler returns false, the form must stay open.
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                accept = true;
                ok.PerformClick();
                Assert.Equal(new[] { "pw", "pw" }, asked);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void ForgotPasswordScreenShowsTheQuestionAndClosesOnlyOnARightAnswer()
        {
            using (ForgotPasswordForm form = new ForgotPasswordForm(SecretQuestion.FirstPetName))
            {
                form.Show();
                Assert.Equal(SecretQuestionHelper.GetSecretQuestion(SecretQuestion.FirstPetName), Ui.Field<TextBox>(form, "txtQuestion").Text);
                Assert.Equal(SoltaLor.MelneNor.ActivationManager.HardwareID, Ui.Field<TextBox>(form, "txtHardwareID").Text);
                // The handler accepts only this question and answer pair, so "Max" is refused and
                // "Rex" is accepted.
                form.CheckSecretAnswer += (s, question, answer) => question == SecretQuestion.FirstPetName && answer == "Rex";
                Ui.Field<TextBox>(form, "txtAnswer").Text = "Max";
                Ui.Field<AxiomButton>(form, "btnContinue").PerformClick();
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Ui.Field<TextBox>(form, "txtAnswer").Text = "Rex";
                Ui.Field<AxiomButton>(form, "btnContinue").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void OptionsAreSavedAndReadBackAndABadFileGivesDefaults()
        {
            // A new OptionsManager reads the file when it is built, so a second instance made
            // after Save sees the saved values, while a flag that was never set stays false.
            OptionsManager options = new OptionsManager();
            options.Options.ProVersionActivated = true;
            options.Options.CheckAccess = true;
            options.Save();
            OptionsManager read = new OptionsManager();
            Assert.True(read.Options.ProVersionActivated);
            Assert.True(read.Options.CheckAccess);
            Assert.False(read.Options.TrialPeriodActivated);

            // A file with a document type declaration and a file of plain text must both fall back
            // to the defaults instead of throwing.
            File.WriteAllText(FileHelper.OptionsFileLocation, "<!DOCTYPE x []><Options/>");
            Assert.False(new OptionsManager().Options.ProVersionActivated);
            File.WriteAllText(FileHelper.OptionsFileLocation, "not xml");
            Assert.False(new OptionsManager().Options.CheckAccess);
            // Removes the file so that later tests do not read these values.
            File.Delete(FileHelper.OptionsFileLocation);
        }
    }
}
