using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.InfoCenter;
using HostStandIn;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class InfoCenterSettingsTests : HostTest
    {
        private static readonly string Url = WebServices.Start();

        public InfoCenterSettingsTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(PaletteMgr.RootKey, false);
            Registry.CurrentUser.CreateSubKey(PaletteMgr.RootKey).SetValue("CommCenterUrl", Url);
        }

        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        private static void Select(Form dlg, string panel)
        {
            TreeView tree = Find<TreeView>(dlg, "mTreeView");
            tree.SelectedNode = tree.Nodes.Find(panel, true).Single();
        }

        private static void OpenCommCenter()
        {
            Control button = PaletteMgr.mManager.Toolbar.Controls[1];
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        /// <summary>Opens the communication center palette, then the settings dialog from its Settings button.</summary>
        private void OpenSettings(Action<Form> dialogs)
        {
            OpenCommCenter();
            Control settings = PaletteMgr.mManager.Palette.Panel.Footer.Controls.OfType<GradientBackButton>().First();
            Run(dialogs);
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(settings, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        /// <summary>Runs the action, answering the message boxes shown meanwhile with their default button; returns their texts.</summary>
        private static List<string> AnswerMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add(string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)) + " " + (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        [Fact]
        public void ABalloonTimeChangedInTheSettingsSurvivesReopening()
        {
            OpenSettings(dlg =>
            {
                Select(dlg, InfoCenterSettingsDlg.PanelBalloonNotifyName);
                Find<TextBox>(dlg, "mBalloonSecondsTextBox").Text = "7";
                Find<Button>(dlg, "mOkButton").PerformClick();
            });
            Assert.Equal(7, Registry.CurrentUser.OpenSubKey(PaletteMgr.RootKey + @"\Balloon").GetValue("DisplaySecond"));

            string shown = null;
            OpenSettings(dlg =>
            {
                Select(dlg, InfoCenterSettingsDlg.PanelBalloonNotifyName);
                shown = Find<TextBox>(dlg, "mBalloonSecondsTextBox").Text;
                Find<Button>(dlg, "mCancelButton").PerformClick();
            });
            Assert.Equal("7", shown);
        }

        [Fact]
        public void RssFeedsAreValidatedAgainstTheFeedBeforeTheyAreAdded()
        {
            string bad = Url + "/feeds/none", good = WebServices.FeedUrl("news");
            int tries = 0;
            List<string> messages = AnswerMessageBoxes(() => OpenSettings(dlg =>
            {
                if (dlg is AddRSSSubscriptionDlg)
                {
                    Find<TextBox>(dlg, "txtRssLocation").Text = tries++ == 0 ? bad : good;
                    Find<Button>(dlg, "btnAdd").PerformClick();
                    if (dlg.Visible) Find<Button>(dlg, "btnCancel").PerformClick();
                }
                else if (dlg is ConfirmDlg) Find<Button>(dlg, "btnOk").PerformClick();
                else
                {
                    Select(dlg, InfoCenterSettingsDlg.PanelRSSFeedsName);
                    Find<Button>(dlg, "mNewButton").PerformClick();
                    Find<Button>(dlg, "mNewButton").PerformClick();
                    Find<Button>(dlg, "mOkButton").PerformClick();
                }
            }));
            Assert.Contains(messages, m => m.Contains("No RSS feed found at " + bad));

            List<string> listed = null;
            OpenSettings(dlg =>
            {
                Select(dlg, InfoCenterSettingsDlg.PanelRSSFeedsName);
                listed = Find<DataGridView>(dlg, "mRSSSubscriptionListView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[5].Value).ToList();
                Find<Button>(dlg, "mCancelButton").PerformClick();
            });
            Assert.Equal(new[] { "news " + good }, listed);
        }

        [Fact]
        public void AddingASearchLocationLogsTheIndexEnginesRefusalAndGoesOn()
        {
            string file = Path.GetTempFileName();
            File.Delete(InfoLog.FileName);
            OpenSettings(dlg =>
            {
                if (dlg is AddSearchLocationDlg)
                {
                    Find<TextBox>(dlg, "txtLocation").Text = file;
                    Find<Button>(dlg, "btnAdd").PerformClick();
                }
                else
                {
                    Select(dlg, InfoCenterSettingsDlg.PanelSearchResultsName);
                    Find<Button>(dlg, "mNewButton").PerformClick();
                    Find<Button>(dlg, "mOkButton").PerformClick();
                }
            });
            Assert.Contains("DllNotFoundException: ISYS864.DLL", File.ReadAllText(InfoLog.FileName));
            Assert.Equal(file, Registry.CurrentUser.OpenSubKey(PaletteMgr.RootKey + @"\SearchResults\0").GetValue("Url"));
        }

        [Fact]
        public void ACheckedChannelIsSignedUpAtTheServiceAndItsItemsReachTheOpenCommCenterAtOnce()
        {
            OpenSettings(dlg =>
            {
                Select(dlg, InfoCenterSettingsDlg.PanelAutodeskChannelName);
                Find<DataGridView>(dlg, "mChannelListView").Rows[0].Cells[0].Value = true;
                Find<Button>(dlg, "mOkButton").PerformClick();
            });
            try
            {
                Assert.Equal(new[] { WebServices.FeedUrl("support") }, WebServices.SignedUp);
                Application.DoEvents();
                Assert.Contains(PaletteMgr.mManager.Palette.Panel.InfoNode.SubInfoTree.Cast<CollectionNode>(), g => g.Title == "Product Support");
            }
            finally { lock (WebServices.Feeds) WebServices.SignedUp.Clear(); }
        }
    }
}
