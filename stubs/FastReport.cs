// Stand-in for the FastReport report engine, which no package registry serves. Load reads the
// TextObject elements (Name, Text) of an .frx XML template; Show opens a plain window listing the
// report's texts and the registered rows. It lays out and prints nothing. See README.
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FastReport
{
    public class TextObject
    {
        public string Name { get; set; }

        public string Text { get; set; }
    }

    public class Report
    {
        private readonly List<object> allObjects = new List<object>();
        private readonly List<KeyValuePair<string, DataTable>> data = new List<KeyValuePair<string, DataTable>>();

        public IEnumerable<object> AllObjects
        {
            get { return allObjects; }
        }

        public void Load(string file)
        {
            allObjects.Clear();
            foreach (XElement e in XDocument.Load(file).Descendants("TextObject"))
            {
                allObjects.Add(new TextObject { Name = (string)e.Attribute("Name"), Text = (string)e.Attribute("Text") ?? string.Empty });
            }
        }

        public void RegisterData(DataTable table, string name)
        {
            data.Add(new KeyValuePair<string, DataTable>(name, table));
        }

        /// <summary>
        /// Lists the template texts and registered rows as plain text in this stub, unlike
        /// FastReport, which prepares the report and shows its rendered pages in a preview window.
        /// </summary>
        public void Show()
        {
            StringBuilder sb = new StringBuilder();
            foreach (object o in allObjects)
                sb.AppendLine(((TextObject)o).Text);
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, DataTable> d in data)
            {
                names.Add(d.Key);
                sb.AppendLine();
                foreach (DataRow row in d.Value.Rows)
                    sb.AppendLine(string.Join("\t", row.ItemArray));
            }

            using (Form preview = new Form())
            {
                preview.Text = string.Join(", ", names);
                preview.Width = 640;
                preview.Height = 480;
                TextBox text = new TextBox();
                text.Name = "text";
                text.Multiline = true;
                text.ReadOnly = true;
                text.ScrollBars = ScrollBars.Both;
                text.Dock = DockStyle.Fill;
                text.Text = sb.ToString();
                preview.Controls.Add(text);
                preview.ShowDialog();
            }
        }
    }
}
