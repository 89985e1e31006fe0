/*
 * Runs the conversion window and, if creating or running it throws, shows the runtime version and
 * error details in a message box.
 */
using System;
using System.Windows.Forms;

namespace WordToLatex.Gui
{
    public class GuiApp
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for COM-based features such as common
        /// dialogs and the clipboard.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {
                Application.Run(new MainForm(false));
            }
            catch (Exception ex)
            {
                string s = "Try to use the console convertor." + "\n" + "\n"
                + "NET Version: " + Environment.Version
                + "\n\n" + ex.Message + "\n" + ex.StackTrace;
                MessageBox.Show(s, "Fatal error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
