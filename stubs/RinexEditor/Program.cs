// Stand-in for the external RINEX editor: shows each file given on the command line, read-only,
// on its own tab.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RinexEditor
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(CreateForm(args));
        }

        internal static Form CreateForm(string[] paths)
        {
            var form = new Form { Text = "RINEX files", ClientSize = new Size(800, 600) };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (var path in paths)
            {
                string text;
                try
                {
                    text = File.ReadAllText(path);
                }
                catch (Exception ex)
                {
                    text = ex.Message;
                }
                var page = new TabPage(Path.GetFileName(path)) { ToolTipText = path };
                page.Controls.Add(new TextBox
                {
                    Dock = DockStyle.Fill,
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false,
                    Font = new Font(FontFamily.GenericMonospace, 9f),
                    // RINEX files may have Unix line ends; the text box needs CR LF.
                    Text = text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine)
                });
                tabs.TabPages.Add(page);
            }
            if (paths.Length == 0)
                form.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "No RINEX files given." });
            else
                form.Controls.Add(tabs);
            return form;
        }
    }
}
