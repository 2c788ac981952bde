using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NorraRo.Tests
{
    [Collection("Program")]
    public class StartupTests
    {
        [Fact]
        public void BehindTheLicenceCheck_TheHomeScreenOpensWithItsButtons()
        {
            Form master = TestProgram.Master;
            Assert.Equal(3, CNN.DefaultLoadPage);
            CNN.HomeForm.Show();
            TestProgram.Pump();
            Assert.Same(master, CNN.HomeForm.MdiParent);
            string[] shown = TestProgram.All(CNN.HomeForm).Where(c => c is Button && c.Visible).Select(c => c.Text).ToArray();
            Assert.Contains("Pay", shown);
            Assert.Contains("System Management", shown);
            Assert.Contains("Exit", shown);
            Assert.True(CNN.menudatatable.Columns.Count > 0);
        }
    }
}
