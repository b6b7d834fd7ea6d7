using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IncrementalRead_CS
{
    public class Form1Tests
    {
        [Theory]
        [InlineData("<?xml version=\"1.0\"?><root>abcdefghijkl<b>x</b></root>", 5, "abcde|fghij|kl<b>|x</b>|")]
        [InlineData("<root/>", 5, "")]
        public void StartReadingListsTheRootContentInChunksOfTheBufferSize(string xml, int bufferSize, string items)
        {
            // A fresh random folder under the temp path keeps each run's data.xml apart from other
            // runs.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "data.xml"), xml);
            string previous = Directory.GetCurrentDirectory();
            // Switching the working directory makes the freshly written data.xml the one found
            // under that relative name.
            Directory.SetCurrentDirectory(folder);
            try
            {
                using (Form1 form = new Form1())
                {
                    form.Show();
                    ((NumericUpDown)form.Controls["BufferSize"]).Value = bufferSize;
                    ((Button)form.Controls["ButtonStartReading"]).PerformClick();

                    ListBox list = (ListBox)form.Controls["OutputWindow"];
                    // Splitting on '|' keeps the trailing empty piece, so
                    // "abcde|fghij|kl<b>|x</b>|" expects five items ending in "", and "" expects
                    // one empty item.
                    Assert.Equal(items.Split('|'), list.Items.Cast<string>().ToArray());
                    Assert.Equal(items.Replace("|", ""), form.Controls["TextOutput"].Text);
                }
            }
            finally
            {
                // The old directory is restored first, because deleting the folder still in use as
                // the working directory can fail.
                Directory.SetCurrentDirectory(previous);
                Directory.Delete(folder, true);
            }
        }
    }
}
