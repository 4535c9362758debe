/*
 * Drives the window's option jobs: a language change that relabels menus and tooltips and survives
 * a restart, the font dialog, the version check against a local Python service, the About box, and
 * printing. Field reads public or non-public instance fields by reflection, and Tooltip uses it to
 * reach the window's tooltip manager. Printing is checked by polling $HOME/PDF for a fresh PDF and
 * extracting its text with pdftotext.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TorriTor.Tests
{
    /// <summary>
    /// Language, font, version check, About box and printing, from the window.
    /// </summary>
    public class OptionJobTests
    {
        static T Field<T>(object owner, string name)
        {
            // GetField gives null for a missing name, so a wrong name fails here with a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        static string Tooltip(Window w, Control control)
        {
            object manage = w.Get<object>("gObjTooltipManage");
            return Field<ToolTip>(manage, "gObjToolTip").GetToolTip(control);
        }

        /// <summary>The version service stand-in on the port that AppConfig.xml names.</summary>
        static Process StartVersionService()
        {
            // The script is given port 8095 and the name and version the service reports.
            Process service = Process.Start(new ProcessStartInfo("python3", "versionservice/versionservice.py 8095 TorriTor=2.0.1") { UseShellExecute = false });
            // Polls up to 100 times, 50 ms apart (about five seconds), and returns the process
            // whether or not it ever listened.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // The connection is closed at once; it only shows that the port is accepting.
                    using (TcpClient client = new TcpClient("127.0.0.1", 8095)) return service;
                }
                catch (SocketException)
                {
                    System.Threading.Thread.Sleep(50);
                }
            }
            return service;
        }

        [Fact]
        public void ChosenLanguageRelabelsAndIsKeptForTheNextStart()
        {
            using (Window w = Window.Start(null))
            {
                Assert.Equal("Card reset", Tooltip(w, w.Get<Button>("button_CM_CardReset")));
                w.Click("MenuItem_Language");
                MultiLanguageBox box = Window.Box<MultiLanguageBox>();
                box.listBox_LanguageList.SelectedItem = "Chinese Traditional (Big5)";
                box.button_ChangeLanguage.PerformClick();

                // Menus, tooltips and the status line all switch at once, without a restart.
                Assert.Equal("電話簿 (ADN)", w.Get<ToolStripMenuItem>("MenuItem_ADN").Text);
                Assert.Equal("卡片重置", Tooltip(w, w.Get<Button>("button_CM_CardReset")));
                Assert.Equal("語言已變更。", w.Status);
            }
            // StartAgain opens the window anew, and its Big5 texts show that the choice was kept.
            using (Window w = Window.StartAgain())
            {
                Assert.Equal("TorriTor 讀卡機", w.Form.Text);
                Assert.Equal("結束程式", w.Get<ToolStripMenuItem>("MenuItem_AppEnd").Text);
            }
        }

        [Fact]
        public void FontGoesToBothGrids()
        {
            using (Window w = Window.Start(null))
            {
                Font font = new Font(FontFamily.GenericMonospace, 12f);
                // Only the card grid gets the 12 pt monospace font.
                w.CardGrid.DefaultCellStyle.Font = font;
                // Cancelled, the dialog keeps the card grid's font, which both grids then get.
                w.Click("MenuItem_Font", DialogResult.Cancel);
                // One closed box shows that exactly one dialog was answered, and the buffer grid
                // now has the card grid's 12 pt monospace font.
                Assert.Single(w.ClosedBoxes);
                Assert.Equal(12f, w.BufferGrid.DefaultCellStyle.Font.Size);
                Assert.Equal(font.FontFamily, w.BufferGrid.DefaultCellStyle.Font.FontFamily);
            }
        }

        [Fact]
        public void VersionCheckAsksTheServiceOrSaysItIsNotConnected()
        {
            using (Window w = Window.Start(null))
            {
                Process service = StartVersionService();
                try
                {
                    w.Click("MenuItem_AppVersionCheck");
                    ApplicationVersionAboutBox box = Window.Box<ApplicationVersionAboutBox>();
                    Assert.Equal("Version Check", box.Text);
                    Assert.Equal("Current version: 1.0.0", box.label_CurrentVersion.Text);
                    // 2.0.1 is the version given on the service's command line; 1.0.0 is the
                    // program's own.
                    Assert.Equal("Newest version: 2.0.1", box.label_NewVersion.Text);
                }
                finally
                {
                    // Killed in finally so the process ends even when an assert fails; the next
                    // click then finds no server.
                    service.Kill();
                    service.WaitForExit();
                }
                w.Click("MenuItem_AppVersionCheck");
                Assert.Equal("Newest version: Cannot connect to the server.", Window.Box<ApplicationVersionAboutBox>().label_NewVersion.Text);
            }
        }

        [Fact]
        public void AboutBoxTextsAndItsUpdateButton()
        {
            using (Window w = Window.Start(null))
            {
                w.Click("MenuItem_about");
                AboutBox about = Window.Box<AboutBox>();
                Assert.Equal("Thank you for using TorriTor.", about.LabelRegardString);
                Assert.Equal("Copyright (C) TorriTor", about.LabelCopyrightString);
                Assert.Equal("Version Check", about.ButtonUpdateString);
                Assert.NotNull(Field<PictureBox>(about, "pictureBox1").Image);

                // The click opens the version box as a modal, so it runs inside
                // WhileClosingModals; no service was started in this test, so the box cannot
                // connect.
                w.WhileClosingModals(() => Field<Button>(about, "UpdateBut").PerformClick());
                ApplicationVersionAboutBox box = Window.Box<ApplicationVersionAboutBox>();
                Assert.Equal("Current version: 1.0.0", box.label_CurrentVersion.Text);
                Assert.Equal("Newest version: Cannot connect to the server.", box.label_NewVersion.Text);
            }
        }

        [Fact]
        public void CardGridIsPrinted()
        {
            string pdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            using (Window w = Window.ReadPhoneBook())
            {
                DateTime start = DateTime.Now;
                w.Click("MenuItem_Print");
                string pdf = null;
                // Up to 100 checks, 100 ms apart (about ten seconds), stopping at the first match.
                for (int i = 0; i < 100 && pdf == null; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    if (!Directory.Exists(pdfFolder)) continue;
                    foreach (string f in Directory.GetFiles(pdfFolder, "*.pdf"))
                    {
                        // Only non-empty PDFs written no earlier than one second before the click
                        // count.
                        if (File.GetLastWriteTime(f) >= start.AddSeconds(-1) && new FileInfo(f).Length > 0) pdf = f;
                    }
                }
                Assert.NotNull(pdf);
                // With - as the output, pdftotext writes the text to standard output, which is
                // read here in full.
                Process text = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                string printed = text.StandardOutput.ReadToEnd();
                Assert.Contains("PhoneNumber", printed);
                Assert.Contains("Alice", printed);
                Assert.Contains("0911222333", printed);
            }
        }
    }
}
