// Stand-in for FastReport .NET, which no registry here serves; not a report engine. It loads an .frx and
// prints each ReportPage as one page on the default printer, with each TextObject's Text at its place.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace FastReport
{
    public class Report : IDisposable
    {
        private XDocument frx;

        public PrintSettings PrintSettings { get; } = new PrintSettings();

        public void Load(Stream stream)
        {
            frx = XDocument.Load(stream);
        }

        public void Print()
        {
            var pages = frx.Descendants("ReportPage").ToList();
            int index = 0;
            using (var document = new PrintDocument())
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            {
                document.PrintPage += (sender, e) =>
                {
                    // .frx positions are pixels at 96 dpi; a TextObject's Top is within its band.
                    e.Graphics.PageUnit = GraphicsUnit.Inch;
                    e.Graphics.PageScale = 1f / 96;
                    foreach (var text in pages[index].Descendants("TextObject"))
                    {
                        float left = (float?)text.Attribute("Left") ?? 0;
                        float top = ((float?)text.Attribute("Top") ?? 0) + ((float?)text.Parent.Attribute("Top") ?? 0);
                        e.Graphics.DrawString((string)text.Attribute("Text"), font, Brushes.Black, left, top);
                    }
                    e.HasMorePages = ++index < pages.Count;
                };
                document.Print();
            }
        }

        public void Dispose()
        {
        }
    }

    public class PrintSettings
    {
        public bool ShowDialog { get; set; } = true;
    }
}
