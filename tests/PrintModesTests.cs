/*
 * Checks that the print-mode settings page tracks changes per paper type. Changing any one
 * setting's combo box marks only that paper type as changed and enables Apply. Controls are found
 * by composed names and the private flags are read by reflection, so renaming either breaks these
 * tests.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeldaFen;
using Xunit;

namespace FrontEnd.Tests
{
    public class PrintModesTests
    {
        private static readonly string[] PaperTypes = { "HPMatte200", "HPCover200", "HPGlossy220" };

        [Fact]
        public void EachSettingMarksOnlyItsPaperTypeAndEnablesApply()
        {
            foreach (string paper in PaperTypes)
            {
                foreach (string option in new[] { "Fusing", "Transfer", "DuplexTransfer", "Toner", "Discharge" })
                {
                    // A new page for each combination starts with every flag clear and Apply
                    // disabled, and using disposes it.
                    using (PrintModesControl page = new PrintModesControl())
                    {
                        Button apply = (Button)page.Controls.Find("buttonApply", true).Single();
                        Assert.False(apply.Enabled);
                        Assert.Empty(Changed(page));

                        ((ComboBox)page.Controls.Find("comboBox_" + option + "_" + paper, true).Single()).SelectedIndex = 1;

                        Assert.True(apply.Enabled, option + " " + paper);
                        Assert.Equal(new[] { paper }, Changed(page));
                    }
                }
            }
        }

        private static string[] Changed(PrintModesControl page)
        {
            // Reads the private bool "_" + paper + "Changed". A missing field makes GetField
            // return null and GetValue throw.
            return PaperTypes.Where(paper => (bool)typeof(PrintModesControl)
                .GetField("_" + paper + "Changed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).ToArray();
        }
    }
}
