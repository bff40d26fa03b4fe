using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Underlay;
using Xunit;

namespace Tests
{
    public class UnderlayTests : HostTest
    {
        [Fact]
        public void PromptAttachResultIsOkOnlyWithAnUnderlay()
        {
            OpenExample();
            var id = Db.LayerTableId;
            Assert.Equal(PromptStatus.Error, new PromptAttachResult().Status);
            var result = new PromptAttachResult(id);
            Assert.Equal(PromptStatus.OK, result.Status);
            Assert.Equal(id, result.UnderlayId);
        }
    }
}
