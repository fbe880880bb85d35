/*
 * Reads two comma-separated lists of panel names, pairs every X entry with every Y entry, and
 * passes the pairs and the X list to a new Form3 owned by this form. The main form stays disabled
 * while Form3 is open; once it closes, any non-empty lines in BRline are shown in textBox3.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace brace_convert
{
    public partial class Form1 : Form
    {
        public string[] BRline { get; set; }
        public string[,,] BRDATA { get; set; }
        public int BRNo { get; set; }

        public Form1()
        {
            InitializeComponent();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            //ブレース応力入力-----------------------------------------
            var BPANX = textBox1.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
            var BPANY = textBox2.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
            // Cross product in X-major order, e.g. X "A,B" and Y "1" give "A-1", "B-1".
            var chk = BPANX.SelectMany(x => BPANY.Select(y => x + "-" + y)).ToArray();
            Form3 form3 = new Form3()
            {
                Owner = this,
                Sendchk = chk,
                SendchkCount = chk.Length,
                SendBPANX = BPANX,
            };
            form3.brdata();
            form3.Show();
            form3.Closed += new EventHandler(SubFormClosed);
            // Disabling the owner makes Form3 behave modally while still being opened with Show.
            this.Enabled = false;
        }
        private void SubFormClosed(object sender, EventArgs e)
        {
            this.Enabled = true;
            if (BRline != null)
            {
                // Blank entries in BRline are dropped before display.
                textBox3.Lines = BRline.Where(s => !string.IsNullOrEmpty(s)).ToArray();
            }
        }
    }
}
