/*
 * Converts the Word document whose path is typed and shows the log.
 */
using System.IO;
using System.Windows.Forms;
using WordToLatex.Lib;
using WordToLatex.Lib.Class;

namespace WordToLatex.Gui
{
    /// <summary>
    /// Shows a path box, a Convert button and a read-only log. Clicking Convert, or pressing Enter
    /// since it is the accept button, runs the convertor on the typed path and writes a .tex file
    /// beside it. Convertor errors, fatal ones included, go to the log. The form closes after a
    /// successful run only when closeWhenDone is set.
    /// </summary>
    public class MainForm : Form, ILog
    {
        TextBox _path = new TextBox { Dock = DockStyle.Top };
        TextBox _log = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true };

        public MainForm(bool closeWhenDone)
        {
            Button convert = new Button { Text = "Convert", Dock = DockStyle.Top };
            convert.Click += delegate
            {
                try
                {
                    // Convert writes progress through Log, so it must be set before Init and
                    // Convert run.
                    WLConvertor.Log = this;
                    WLConvertor.Init(_path.Text, Path.ChangeExtension(_path.Text, ".tex"), "config.xml",
                                     Application.StartupPath);
                    WLConvertor.Convert();
                    if (closeWhenDone)
                        Close();
                }
                catch (WLErrorException e)
                {
                    Write("Error: " + e.Message);
                }
            };
            Text = "Word to LaTeX";
            // Docking follows the reverse of the order added, so _path docks topmost, the button
            // goes below it, and _log fills what is left.
            Controls.AddRange(new Control[] { _log, convert, _path });
            AcceptButton = convert;
            ActiveControl = _path;
        }

        public void Write(string message)
        {
            _log.AppendText(message + "\r\n");
        }
    }
}
