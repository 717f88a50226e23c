/*
 * Drives the Windows Forms repository-creator wizard, MainForm, without a SQL Server, reaching its
 * private fields and methods through reflection. Messages runs an action while a WinForms timer
 * records and dismisses every CustomMessageBoxForm the action opens; the timer's ticks still
 * arrive inside a dialog's modal loop. Next builds button event arguments for the current page, so
 * a test can call the NextClick and PrevClick handlers directly. Afterwards, Handled and
 * SelectedPage show whether the wizard refused to move.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivitro.CustomMessageBox;
using Brivitro.RepositoryCreator.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Xunit;

namespace Brivitro.RepositoryCreator.Tests
{
    /// <summary>
    /// The wizard's jobs that run without a SQL Server, through MainForm's own members. Message boxes that a
    /// step opens are read and closed by a timer running inside their modal loop.
    /// </summary>
    public class RepositoryCreatorTests
    {
        // A server that does not answer: nothing listens on port 1.
        private const string NoServer = "127.0.0.1,1";

        /// <summary>
        /// Reads a non-public instance field of MainForm by name and casts it directly, so the type
        /// argument must match the field's type.
        /// </summary>
        private static T Field<T>(object form, string name) =>
            (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        private static object Call(object form, string name, params object[] args)
        {
            try
            {
                // Single requires exactly one non-public method with this name and argument count,
                // and throws when overloads leave none or several.
                return typeof(MainForm).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(form, args);
            }
            catch (TargetInvocationException ex)
            {
                // Reflection wraps whatever the handler throws, so the inner exception is rethrown
                // for tests to see the handler's own error.
                throw ex.InnerException;
            }
        }

        /// <summary>Runs the action and returns the texts of the message boxes it showed (each closed at once).</summary>
        private static List<string> Messages(Action action)
        {
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                // Modal dialogs keep pumping messages, so Tick runs on this thread even while the
                // action is blocked in ShowDialog. Setting DialogResult closes each modal box. The
                // ToList snapshot keeps the enumeration safe while boxes close.
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.OfType<CustomMessageBoxForm>().ToList())
                    {
                        shown.Add(box.DisplayedText);
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // The action runs synchronously on the UI thread; disposing the timer afterwards
                // stops any further ticks.
                action();
            }
            // Texts appear in the order the boxes were caught; a tick that finds several open
            // boxes records all of them.
            return shown;
        }

        private static WizardCommandButtonClickEventArgs Next(MainForm form) =>
            new WizardCommandButtonClickEventArgs(Field<WizardControl>(form, "wizardControl").SelectedPage);

        [Fact]
        public void SplitScript_CutsTheScriptIntoBatchesAtGoLines()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(path, new[]
                {
                    "CREATE TABLE a (x int)", "", "GO",
                    "CREATE TABLE b (y int)", "go", "GO ", "GO",
                    "GO",
                    "INSERT INTO a VALUES (1)"
                });
                using (var form = new MainForm())
                {
                    var batches = (List<string>)Call(form, "SplitScript", path);

                    // Trace of the file: the blank line is dropped and the first GO ends "CREATE
                    // TABLE a". The lowercase "go" and "GO " with a trailing space stay inside the
                    // second batch, which the next GO ends. The GO right after that closes an
                    // empty batch. The INSERT has no GO after it but is still returned as the last
                    // batch at the end of the file.
                    string nl = Environment.NewLine;
                    // Only a line that is exactly "GO" ends a batch; blank lines are dropped; GO GO gives an empty batch.
                    Assert.Equal(new[]
                    {
                        "CREATE TABLE a (x int)" + nl,
                        "CREATE TABLE b (y int)" + nl + "go" + nl + "GO " + nl,
                        "",
                        "INSERT INTO a VALUES (1)" + nl
                    }, batches);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Wizard_PagesStandInOrderAndTheWelcomePageRefusesEmptyFieldsAndAServerThatDoesNotAnswer()
        {
            using (var form = new MainForm())
            {
                var wizard = Field<WizardControl>(form, "wizardControl");
                // The page order as the wizard holds it; the welcome page is the one selected when
                // the form is created.
                Assert.Equal(new[] { "welcomeWizardPage", "upgradeWizardPage", "progressWizardPage", "errorWizardPage",
                                     "userWizardPage", "licenseWizardPage", "completionWizardPage" },
                             wizard.Pages.Select(p => p.Name));
                Assert.Same(Field<BaseWizardPage>(form, "welcomeWizardPage"), wizard.SelectedPage);

                // With the host empty, the next click shows a single required-fields box, and
                // Handled is set, which keeps the wizard on the welcome page.
                Field<TextEdit>(form, "hostTextEdit").Text = string.Empty;
                var empty = Next(form);
                Assert.Equal(new[] { "All fields are required" }, Messages(() => Call(form, "wizardControl1_NextClick", wizard, empty)));
                Assert.True(empty.Handled);

                // With every field filled in, validation passes and a connection is tried; nothing
                // answers on port 1. The attempt fails with a single box and the wizard stays on
                // the welcome page.
                Field<TextEdit>(form, "hostTextEdit").Text = NoServer;
                Field<TextEdit>(form, "loginTextEdit").Text = "sa";
                Field<TextEdit>(form, "passwordTextEdit").Text = "secret";
                var noServer = Next(form);
                var shown = Messages(() => Call(form, "wizardControl1_NextClick", wizard, noServer));
                Assert.Single(shown);
                Assert.StartsWith("Unable to connect to the server", shown[0]);
                Assert.True(noServer.Handled);
                Assert.Same(Field<BaseWizardPage>(form, "welcomeWizardPage"), wizard.SelectedPage);
            }
        }

        [Fact]
        public void LicensePage_RefusesAKeyItCannotVerifyAndTakesFree()
        {
            using (var form = new MainForm())
            {
                var wizard = Field<WizardControl>(form, "wizardControl");
                var licensePage = Field<BaseWizardPage>(form, "licenseWizardPage");
                // Sets the connection the welcome page would have produced. ConnectTimeout of 2
                // seconds bounds how long each failing connection waits.
                typeof(MainForm).GetField("connectionStringBuilder", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(form, new SqlConnectionStringBuilder { DataSource = NoServer, UserID = "sa", Password = "secret", ConnectTimeout = 2 });
                Field<TextEdit>(form, "newUserLoginTextEdit").Text = "analyst";
                // Jumps straight to the licence page without walking the pages before it.
                wizard.SelectedPage = licensePage;

                // A bought key: none can be verified here, so the page says so and stays.
                Field<RadioGroup>(form, "licenseTypeRadioGroup").SelectedIndex = 1;
                // With the second licence type selected, this key text is checked and rejected.
                Field<MemoEdit>(form, "licenseKeyMemoEdit").Text = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                var keyed = Next(form);
                var shown = Messages(() => Call(form, "wizardControl1_NextClick", wizard, keyed));
                // Contains rather than an exact list, so other boxes shown in the same step do not
                // fail the test.
                Assert.Contains("Incorrect key", shown);
                Assert.Same(licensePage, wizard.SelectedPage);

                // FREE passes the key check and goes on to write the licence, which fails without a server.
                Field<RadioGroup>(form, "licenseTypeRadioGroup").SelectedIndex = 0;
                // Fresh event arguments for each click, because the previous ones already carry
                // Handled from the last call.
                var free = Next(form);
                shown = Messages(() => Call(form, "wizardControl1_NextClick", wizard, free));
                Assert.DoesNotContain("Incorrect key", shown);
                Assert.Contains("Unable to insert license", shown);
                Assert.Same(licensePage, wizard.SelectedPage);
            }
        }

        [Fact]
        public void Wizard_BackRetracesTheVisitedPages()
        {
            using (var form = new MainForm())
            {
                var wizard = Field<WizardControl>(form, "wizardControl");
                var welcome = Field<BaseWizardPage>(form, "welcomeWizardPage");
                var user = Field<BaseWizardPage>(form, "userWizardPage");
                var license = Field<BaseWizardPage>(form, "licenseWizardPage");

                // ChangeWizardPage records each page it leaves, so the history becomes welcome,
                // then user, and license is the current page.
                Call(form, "ChangeWizardPage", user);
                Call(form, "ChangeWizardPage", license);
                Assert.Same(license, wizard.SelectedPage);

                var back = Next(form);
                // Back returns to the last recorded page, user, rather than to the page before
                // license in the wizard's own order, errorWizardPage.
                Call(form, "wizardControl1_PrevClick", wizard, back);
                Assert.True(back.Handled);
                Assert.Same(user, wizard.SelectedPage);

                // A second Back reaches the first page of the history, the welcome page.
                Call(form, "wizardControl1_PrevClick", wizard, Next(form));
                Assert.Same(welcome, wizard.SelectedPage);
            }
        }
    }
}
