/*
 * On button click, reads the root element's content from data.xml in chunks of the chosen
 * character count, adding each chunk as a list box entry and appending it to the text box.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace IncrementalRead_CS
{
    public class Form1 : Form
    {
        internal System.Windows.Forms.TextBox TextOutput;
        internal System.Windows.Forms.ListBox OutputWindow;
        internal System.Windows.Forms.Button ButtonStartReading;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.NumericUpDown BufferSize;

        public Form1()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.TextOutput = new System.Windows.Forms.TextBox();
            this.OutputWindow = new System.Windows.Forms.ListBox();
            this.ButtonStartReading = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.BufferSize = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.BufferSize)).BeginInit();
            this.SuspendLayout();
            // 
            // TextOutput
            // 
            this.TextOutput.Location = new System.Drawing.Point(288, 49);
            this.TextOutput.Multiline = true;
            this.TextOutput.Name = "TextOutput";
            this.TextOutput.ReadOnly = true;
            this.TextOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TextOutput.Size = new System.Drawing.Size(232, 184);
            this.TextOutput.TabIndex = 9;
            this.TextOutput.Text = "";
            this.TextOutput.WordWrap = false;
            // 
            // OutputWindow
            // 
            this.OutputWindow.Location = new System.Drawing.Point(16, 49);
            this.OutputWindow.Name = "OutputWindow";
            this.OutputWindow.Size = new System.Drawing.Size(256, 186);
            this.OutputWindow.TabIndex = 8;
            // 
            // ButtonStartReading
            // 
            this.ButtonStartReading.Location = new System.Drawing.Point(208, 9);
            this.ButtonStartReading.Name = "ButtonStartReading";
            this.ButtonStartReading.Size = new System.Drawing.Size(112, 24);
            this.ButtonStartReading.TabIndex = 7;
            this.ButtonStartReading.Text = "Start Reading...";
            this.ButtonStartReading.Click += new System.EventHandler(this.ButtonStartReading_Click);
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(8, 17);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(128, 16);
            this.Label1.TabIndex = 6;
            this.Label1.Text = "Set the size of the buffer";
            // 
            // BufferSize
            // 
            this.BufferSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.BufferSize.Location = new System.Drawing.Point(136, 11);
            this.BufferSize.Name = "BufferSize";
            this.BufferSize.Size = new System.Drawing.Size(56, 20);
            this.BufferSize.TabIndex = 5;
            this.BufferSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(528, 245);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.OutputWindow,
            this.ButtonStartReading,
            this.Label1,
            this.BufferSize,
            this.TextOutput});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Incremental Reading...";
            ((System.ComponentModel.ISupportInitialize)(this.BufferSize)).EndInit();
            this.ResumeLayout(false);

        }

        [STAThread()]
        static void Main()
        {
            Application.Run(new Form1());
        }

        private void ButtonStartReading_Click(Object sender, System.EventArgs e)
        {
            char[] chars;
            int charsRead;
            int bufferSize;

            // Load the document into the XmlTextReader.
            charsRead = 0;
            // Chunk length; the spinner starts at 10 and steps by 5.
            bufferSize = System.Convert.ToInt32(BufferSize.Value);

            XmlTextReader reader = new XmlTextReader("data.xml");
            try
            {
                // With no resolver, external DTDs and entities the document references are not
                // fetched.
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;

                reader.Read();
                // ReadChars needs an element, so this skips any declaration or comments to reach
                // the root.
                reader.MoveToContent();
                chars = new char[bufferSize];
                OutputWindow.Items.Clear();
                TextOutput.Text = "";

                charsRead = reader.ReadChars(chars, 0, bufferSize);
                string output = new string(chars, 0, charsRead);
                OutputWindow.Items.Add(output);
                TextOutput.Text += output;

                // For 25 characters and a buffer of 10, this adds chunks of 10, 10 and 5, then one
                // empty entry when ReadChars returns 0.
                while (charsRead > 0)
                {
                    Array.Clear(chars, 0, bufferSize); // Fill the buffer with zeros.
                    charsRead = reader.ReadChars(chars, 0, bufferSize);

                    output = new string(chars, 0, charsRead);

                    OutputWindow.Items.Add(output);
                    TextOutput.Text += output;
                }
            }
            finally
            {
                // Closes the file even if reading throws.
                reader.Close();
            }
        }
    }
}
