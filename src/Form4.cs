/*
 * Offers floor labels as radio buttons, then hands the chosen label back to the owning Form3 and
 * starts its import conversion. Owner must be a Form3, and SendNumOfF and SendF_Array_Num must be
 * set before Rbutton_add is called.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace brace_convert
{
    public partial class Form4 : Form
    {
        public string[] SendNumOfF { get; set; }
        public int SendF_Array_Num { get; set; }

        public Form4()
        {
            InitializeComponent();
        }
        public void Rbutton_add()
        {
            //インポートするcsvの階をラジオボタンで表示
            for (int i = 0; i < SendF_Array_Num; i++)
            {
                // Null slots are skipped, so fewer buttons than SendF_Array_Num can appear.
                if (SendNumOfF[i] == null)
                {
                    continue;
                }
                RadioButton rbutton = new RadioButton
                {
                    Text = SendNumOfF[i],
                    AutoSize = true,
                    Checked = flowLayoutPanel1.Controls.Count == 0,
                };
                flowLayoutPanel1.Controls.Add(rbutton);
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            Form3 form3 = (Form3)Owner;
            // If no button was added, SendFFback is set to null.
            form3.SendFFback = flowLayoutPanel1.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked)?.Text;
            form3.importDataConvert();
            this.Close();
        }
    }
}
