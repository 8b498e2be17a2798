// Example host of the print-modes page (BeldaFen), in place of the toolbox shell that is not in the
// checkout: shows the control in a form and prints, for each changed setting, whether Apply is
// enabled and which paper types the page marks as changed.
using System;
using System.Reflection;
using System.Windows.Forms;
using BeldaFen;

namespace PrintModes
{
    public static class Program
    {
        private static readonly string[] PaperTypes = { "HPMatte200", "HPCover200", "HPGlossy220" };

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            PrintModesControl page = new PrintModesControl { Dock = DockStyle.Fill };
            Form form = new Form { Text = "Print Modes", ClientSize = page.Size };
            form.Controls.Add(page);
            Button apply = (Button)page.Controls.Find("buttonApply", true)[0];
            foreach (string paper in PaperTypes)
            {
                foreach (string option in new[] { "Fusing", "Transfer", "DuplexTransfer", "Toner", "Discharge" })
                {
                    ComboBox comboBox = (ComboBox)page.Controls.Find("comboBox_" + option + "_" + paper, true)[0];
                    comboBox.SelectedIndexChanged += delegate
                    {
                        Console.WriteLine("{0} = {1}; Apply enabled: {2}; changed: {3}", comboBox.Name, comboBox.SelectedItem, apply.Enabled, ChangedPaperTypes(page));
                    };
                }
            }
            Console.WriteLine("Apply enabled: {0}; changed: {1}", apply.Enabled, ChangedPaperTypes(page));
            Application.Run(form);
        }

        /// <summary>
        /// The paper types whose changed flag the page has set.
        /// </summary>
        private static string ChangedPaperTypes(PrintModesControl page)
        {
            string changed = string.Empty;
            foreach (string paper in PaperTypes)
            {
                FieldInfo flag = typeof(PrintModesControl).GetField("_" + paper + "Changed", BindingFlags.NonPublic | BindingFlags.Instance);
                if ((bool)flag.GetValue(page))
                {
                    changed += paper + " ";
                }
            }
            return changed.Length > 0 ? changed.Trim() : "none";
        }
    }
}
