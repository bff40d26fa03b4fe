/*
 * Runs the SETBYLAYER command on one loaded drawing and checks, by object handle, which entities
 * end up with ByLayer colour and linetype. It also checks what the command reports and which
 * SETBYLAYERMODE bits it leaves behind. Each test feeds prompt answers, or a handler for the
 * settings dialog, through Run and then reads the objects back through Db.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using HostStandIn;
using Xunit;

namespace Tests
{
    public class LayerToolsTests : HostTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the drawing is reopened every time and one
        /// test's changes never reach the next.
        /// </summary>
        public LayerToolsTests() => Host.Open(Path.Combine(Folder, "Drawings", "SetByLayer.txt"));

        private static Entity At(long handle) => (Entity)Db.Objects[handle];
        /// <summary>
        /// Only colour and linetype are checked here; lineweight is asserted separately where a
        /// test cares about it.
        /// </summary>
        private static bool ByLayer(long handle) => At(handle).Color.IsByLayer && At(handle).LinetypeId == Db.ByLayerLinetype;
        /// <summary>
        /// Reads SETBYLAYERMODE as a bit mask. The tests show bits 1, 2, 4 and 8 follow the colour,
        /// linetype, lineweight and material boxes, and that the two Yes/No answers set bits 32 and
        /// 64.
        /// </summary>
        private static int Mode => System.Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("SETBYLAYERMODE"));

        /// <summary>The dialog's check box of the given name, as the user sees it.</summary>
        private static CheckBox Box(Form form, string name) => (CheckBox)form.Controls.Find(name, true).Single();

        [Fact]
        public void SetByLayerChangesUnlockedObjectsAndBlockContentButNotXrefs()
        {
            // Selects everything, then answers Yes to both later prompts, which turns on the
            // ByBlock conversion and the descent into blocks.
            Run("SETBYLAYER", "all", "Yes", "Yes");

            Assert.Contains("5 found", Output);
            Assert.True(ByLayer(0x20) && At(0x20).LineWeight == LineWeight.ByLayer);
            Assert.True(ByLayer(0x22));                       // ByBlock becomes ByLayer when asked
            Assert.True(ByLayer(0x11) && ByLayer(0x25));      // inside the block and its attribute
            Assert.False(ByLayer(0x21) || ByLayer(0x12));     // on the locked layer, in model space or in the block
            Assert.False(ByLayer(0x14));                      // the xref's content
            // line, ByBlock line, attribute, reference of Tag; the ByLayer line and the xref reference were already ByLayer
            Assert.Contains("4 objects changed, 2 objects did not need changing.", Output);
        }

        [Fact]
        public void NoKeepsByBlockAndStaysOutOfBlocks()
        {
            Run("SETBYLAYER", "all", "No", "No");

            Assert.True(ByLayer(0x20));
            // With No, the ByBlock line keeps ByBlock for colour, linetype and lineweight alike.
            Assert.True(At(0x22).Color.IsByBlock && At(0x22).LinetypeId == Db.ByBlockLinetype && At(0x22).LineWeight == LineWeight.ByBlock);
            Assert.False(ByLayer(0x11) || ByLayer(0x25));
            Assert.Contains("1 object changed, 4 objects did not need changing.", Output);
            // The two No answers clear bits 32 and 64, and the mode keeps that value after the
            // command: 127 - 96 = 31.
            Assert.Equal(127 - 32 - 64, Mode);
        }

        [Fact]
        public void SettingsKeywordOpensTheDialogAndAClearedBoxKeepsThatProperty()
        {
            bool plotStyleEnabled = true;
            // The handler gets the dialog that the S keyword opens; the two empty answers accept
            // the defaults of the Yes/No prompts.
            Run(form =>
            {
                plotStyleEnabled = Box(form, "ToggleCtrl_PlotStyle").Enabled;
                Box(form, "ToggleCtrl_Color").Checked = false;
                // Accepting closes the dialog as OK, so the cleared colour box is stored.
                form.AcceptButton.PerformClick();
            }, "SETBYLAYER", "S", "all", "", "");

            Assert.False(plotStyleEnabled);                   // colour-dependent plot styles
            // Colour index 1 survives because colour was cleared, while linetype still becomes
            // ByLayer.
            Assert.Equal(1, At(0x20).Color.ColorIndex);
            Assert.Equal(Db.ByLayerLinetype, At(0x20).LinetypeId);
            Assert.Contains("Current active settings: Linetype Lineweight Material", Output);
            // Clearing colour removes bit 1 only: 127 - 1 = 126.
            Assert.Equal(127 - 1, Mode);
        }

        [Fact]
        public void NothingToChangeLeavesObjectsAndKeepsThePlotStyleFlag()
        {
            Run(form =>
            {
                // Clears every box that the user can change, leaving plot style as the only
                // property bit.
                foreach (string name in new[] { "Color", "Linetype", "Lineweight", "Material" }) Box(form, "ToggleCtrl_" + name).Checked = false;
                form.AcceptButton.PerformClick();
            }, "SETBYLAYER", "S", "all");

            // No Yes/No answers are supplied in this run; the command reports this and changes
            // nothing.
            Assert.Contains("No properties are set to change.", Output);
            Assert.Equal(1, At(0x20).Color.ColorIndex);
            // 16 + 32 + 64 = 112: the plot style bit, kept though its box was disabled, plus the
            // ByBlock and block bits, which the dialog does not touch.
            Assert.Equal(16 + 32 + 64, Mode);
        }

        [Fact]
        public void CancelledDialogKeepsTheSettings()
        {
            Run(form =>
            {
                Box(form, "ToggleCtrl_Color").Checked = false;
                // Cancelling discards the cleared box, so colour still changes and the mode stays
                // at 127.
                form.CancelButton.PerformClick();
            }, "SETBYLAYER", "S", "all", "", "");
            Assert.True(ByLayer(0x20));
            Assert.Equal(127, Mode);
        }
    }
}
