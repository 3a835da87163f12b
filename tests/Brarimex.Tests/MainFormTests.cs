/*
 * Smoke tests of the main window. Each test starts a MainForm_P with StartedEditor's Start and
 * checks the menu bar, the version dialog and File Exit against the real view.
 */
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Brarimex.Editor.UserForm.MainForm;
using Xunit;
using static Brarimex.Tests.StartedEditor;

namespace Brarimex.Tests
{
    /// <summary>
    /// The editor's main window through its presenter and the real views (needs a display: xvfb-run).
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void MainWindowOpensWithItsMenus()
        {
            using (var presenter = new MainForm_P())
            {
                var view = Start(presenter);

                Assert.True(view.Visible);
                var menus = view.MainMenuStrip.Items.Cast<ToolStripItem>().Select(x => x.Text);
                // The six top-level menu titles are compared exactly and in order, including their
                // & access keys.
                Assert.Equal(new[] { "ファイル(&F)", "編集(&E)", "表示(&V)", "プロジェクト(&P)", "設定(&S)", "ヘルプ(&H)" }, menus);
            }
        }

        [Fact]
        public void HelpVersionOpensTheAboutBoxWithTheProductVersion()
        {
            using (var presenter = new MainForm_P())
            {
                var view = Start(presenter);
                string[] shownTexts = null;
                // The about box is modal, so a timer polls for it, records the texts of its
                // controls and closes it. Closing it is what lets PerformClick return.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) => {
                    var aboutBox = Application.OpenForms.OfType<LicenseForm>().FirstOrDefault();
                    if (aboutBox == null) {
                        return;
                    }
                    timer.Stop();
                    shownTexts = aboutBox.Controls.Cast<Control>().Select(x => x.Text).ToArray();
                    aboutBox.Close();
                };
                timer.Start();

                // Returns when the about box closes.
                Item(view, "helpVersionMenuItem").PerformClick();

                // The product version is read from LicenseForm's assembly file. It must be
                // non-empty, and one control's text must equal it exactly.
                var version = FileVersionInfo.GetVersionInfo(typeof(LicenseForm).Assembly.Location).ProductVersion;
                Assert.False(string.IsNullOrEmpty(version));
                Assert.Contains(version, shownTexts);
            }
        }

        [Fact]
        public void FileExitClosesTheWindow()
        {
            using (var presenter = new MainForm_P())
            {
                var view = Start(presenter);
                var closed = false;
                view.FormClosed += (sender, e) => { closed = true; };

                // With nothing placed, the project has no unsaved changes, so Exit closes the
                // window without asking.
                Item(view, "fileExitMenuItem").PerformClick();

                Assert.True(closed);
            }
        }
    }
}
