/*
 * Drives the client's account dialogs and the PasswordManager singleton against the real
 * registration file, which the InstalledFiles fixture saves before the collection runs and puts
 * back afterwards. Tests delete that file to start from no registration, or call Register to write
 * one through PasswordManager. They then open RegisterForm, LoginForm or AccountSettingsForm, type
 * into the private text boxes by field name and press the buttons. Message boxes raised during a
 * click are caught by Ui.Answer handlers, which record the box and set its DialogResult so it
 * closes and the test can read its text afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorneBex;
using Xunit;

namespace FBLimiter.Tests
{
    [Collection(InstalledClient.Name)]
    public class AccountTests
    {
        private static void Register(string user, string password, string answer)
        {
            File.Delete(InstalledFiles.RegistrationFile);
            Assert.True(PasswordManager.Instance.Register(user, password, user + "@example.org", "Favourite colour?", answer));
        }

        private static void Type(Form form, string field, string text)
        {
            Ui.Field<TextBox>(form, field).Text = text;
        }

        /// <summary>
        /// Runs the action while a handler waits for the next dialog, then returns that dialog as a
        /// message box. The handler sets the given result so the box closes and the action can go
        /// on. If no dialog appears, the result stays null.
        /// </summary>
        private static AxiomMessageBox Shown(Action action, DialogResult answer = DialogResult.OK)
        {
            AxiomMessageBox box = null;
            using (Ui.Answer(f => { box = (AxiomMessageBox)f; f.DialogResult = answer; }))
                action();
            return box;
        }

        [Fact]
        public void FirstStartRegistersOnlyWithEveryFieldAndMatchingPasswords()
        {
            File.Delete(InstalledFiles.RegistrationFile);
            Assert.True(PasswordManager.Instance.FirstTimeStarting());
            using (RegisterForm form = new RegisterForm())
            {
                form.Show();
                Type(form, "username", "anna");
                Type(form, "password", "secret1");
                // The passwords differ here, so OK must stay disabled even though every other
                // field is filled.
                Type(form, "confirmPassword", "secret2");
                Type(form, "email", "anna@example.org");
                Type(form, "secretQuestion", "Favourite colour?");
                Type(form, "secretAnswer", "Blue");
                AxiomButton ok = Ui.Field<AxiomButton>(form, "buttonOk");
                Assert.False(ok.Enabled);
                Type(form, "confirmPassword", "secret1");
                Assert.True(ok.Enabled);
                // Emptying one field disables OK again, even though the passwords now match.
                Type(form, "email", "");
                Assert.False(ok.Enabled);
                Type(form, "email", "anna@example.org");
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Skip and Cancel are checked only by the DialogResult they would give the form,
                // not by clicking them.
                Assert.Equal(DialogResult.Ignore, Ui.Field<AxiomButton>(form, "buttonSkip").DialogResult);
                Assert.Equal(DialogResult.Cancel, Ui.Field<AxiomButton>(form, "buttonCancel").DialogResult);
            }
            // The click stored the registration, so the client no longer counts as starting for
            // the first time and the typed credentials log in.
            Assert.False(PasswordManager.Instance.FirstTimeStarting());
            Assert.True(PasswordManager.Instance.Login("anna", "secret1"));
        }

        [Fact]
        public void LoginNeedsBothFieldsAndRefusesAWrongPassword()
        {
            Register("ben", "pw-ben", "green");
            using (LoginForm form = new LoginForm())
            {
                form.Show();
                AxiomButton ok = Ui.Field<AxiomButton>(form, "buttonOk");
                Type(form, "username", "ben");
                // A user name alone is not enough to enable OK.
                Assert.False(ok.Enabled);
                Type(form, "password", "wrong");
                Assert.True(ok.Enabled);
                // A wrong password raises a failure box and leaves the form open rather than
                // closing it with OK.
                AxiomMessageBox box = Shown(() => ok.PerformClick());
                Assert.Equal("Fail to login", box.Message);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Type(form, "password", "pw-ben");
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void ForgottenPasswordWithTheRightAnswerDeletesTheRegistration()
        {
            Register("carl", "pw-carl", "Red");
            using (LoginForm login = new LoginForm())
            {
                login.Show();
                string question = null;
                AxiomMessageBox wrong = null, sent = null;
                // The three handlers are used in turn for the three dialogs the link brings up:
                // the forgot-password dialog, the box for the wrong answer, and the box confirming
                // the reset.
                using (Ui.Answer(
                    f =>
                    {
                        question = Ui.Field<Label>(f, "lblSecretQuestion").Text;
                        Type(f, "txtUserName", "carl");
                        // "blue" does not match the registered "Red", so this first try fails and
                        // brings up the second dialog.
                        Type(f, "txtSecretAnswer", "blue");
                        Ui.Field<AxiomButton>(f, "btnOk").PerformClick();
                    },
                    f =>
                    {
                        wrong = (AxiomMessageBox)f;
                        f.DialogResult = DialogResult.OK;
                        // The forgot-password dialog is still open behind the error box, so it is
                        // found among the open forms. It is retried with "RED", which matches
                        // "Red" without regard to case.
                        Form dialog = Application.OpenForms.OfType<frmForgotPassword>().Single();
                        Type(dialog, "txtSecretAnswer", "RED");
                        Ui.Field<AxiomButton>(dialog, "btnOk").PerformClick();
                    },
                    f => { sent = (AxiomMessageBox)f; f.DialogResult = DialogResult.OK; }))
                    Ui.Call(login, "linkLabel_LinkClicked", null, null);
                Assert.Equal("Favourite colour?", question);
                Assert.NotNull(wrong);
                Assert.Equal("Password has been sent to the mail account you provided earlier.", sent.Message);
                // After the reset the login form ends with Cancel and the registration is gone, so
                // the next start counts as a first one.
                Assert.Equal(DialogResult.Cancel, login.DialogResult);
            }
            Assert.True(PasswordManager.Instance.FirstTimeStarting());
        }

        [Fact]
        public void AccountSettingsChangeThePasswordOnlyWithTheRightOldOne()
        {
            Register("dora", "old-pw", "x");
            using (AccountSettingsForm form = new AccountSettingsForm())
            {
                form.Show();
                // The settings form opens already filled with the registered user name.
                Assert.Equal("dora", Ui.Field<TextBox>(form, "username").Text);
                AxiomButton ok = Ui.Field<AxiomButton>(form, "buttonOk");
                Type(form, "oldPassword", "bad-pw");
                Type(form, "newPassword", "new-pw");
                Type(form, "confirmPassword", "new-px");
                Assert.False(ok.Enabled);
                Type(form, "confirmPassword", "new-pw");
                Assert.True(ok.Enabled);
                // With matching new passwords OK is enabled, but a wrong old password is refused
                // with a message box and nothing is changed.
                Assert.Equal("Access denied. Invalid username or password.", Shown(() => ok.PerformClick()).Message);
                Type(form, "oldPassword", "old-pw");
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // Only the new password works afterwards.
            Assert.True(PasswordManager.Instance.Login("dora", "new-pw"));
            Assert.False(PasswordManager.Instance.Login("dora", "old-pw"));
        }

        [Fact]
        public void PasswordManagerMatchesTheAnswerCaseFreeAndOnlyForItsUser()
        {
            File.Delete(InstalledFiles.RegistrationFile);
            Assert.True(PasswordManager.Instance.FirstTimeStarting());
            // With no registration every call fails: empty credentials, reading the settings, and
            // deleting any user.
            Assert.False(PasswordManager.Instance.Login("", ""));
            string user, email;
            Assert.False(PasswordManager.Instance.GetAccountSettings(out user, out email));
            Assert.False(PasswordManager.Instance.DeleteRegistration("eve", "blue"));

            Register("eve", "pw", "Blue Sky");
            // User names are compared with case, so "Eve" does not log in as "eve".
            Assert.False(PasswordManager.Instance.Login("Eve", "pw"));
            // Deleting needs both the registered user and the whole answer. "blue" is only part of
            // "Blue Sky", while "BLUE SKY" matches it without regard to case and removes the file.
            Assert.False(PasswordManager.Instance.DeleteRegistration("adam", "blue sky"));
            Assert.False(PasswordManager.Instance.DeleteRegistration("eve", "blue"));
            Assert.True(PasswordManager.Instance.DeleteRegistration("eve", "BLUE SKY"));
            Assert.False(File.Exists(InstalledFiles.RegistrationFile));

            // A cut-off file is read as no registration, and is not left open.
            Register("eve", "pw", "Blue Sky");
            // Keeps only the first 40 bytes of the freshly written file.
            File.WriteAllBytes(InstalledFiles.RegistrationFile, File.ReadAllBytes(InstalledFiles.RegistrationFile).Take(40).ToArray());
            Assert.False(PasswordManager.Instance.Login("eve", "pw"));
            Assert.True(PasswordManager.Instance.FirstTimeStarting());
            File.Delete(InstalledFiles.RegistrationFile);
        }
    }
}
