/*
 * Shows a grid with one row per brace location, where each of four groups P1 to P4 holds an angle,
 * a long-term axial force, two seismic and two ultimate axial forces, and turns those rows into
 * force-component lines for the owning Form1. The caller sets Sendchk, SendchkCount and SendBPANX
 * and then calls brdata, which builds the grid and wires the cell handlers. Import reads a
 * comma-separated file into BRcsvread, records where each load-case block starts, and opens Form4
 * with the distinct first-column values of the <data> section. importDataConvert, once SendFFback
 * is set, picks matching rows and writes their negated axial forces into grid cells. OK runs
 * convert1, which splits each force into sine and cosine parts per group, hands the arrays to
 * Form1 and closes; the counters i, j, k, l and n are fields shared across these methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace brace_convert

{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Grid row keys in the form X-Y; only the first SendchkCount entries are used, each split
        /// on '-' with the first two parts shown in the name columns, and importDataConvert matches
        /// its rebuilt keys against this same order.
        /// </summary>
        public string[] Sendchk { get; set; } = new string[140];
        public string[] SendchkNo { get; set; } = new string[140];
        public string[] SendBPNAME { get; set; } = new string[140];
        /// <summary>
        /// Number of grid rows and the row count convert1 walks, so it may not exceed 140, the size
        /// of Sendchk and the second dimension of SendBRDATA.
        /// </summary>
        public int SendchkCount { get; set; }
        /// <summary>
        /// Names looked up by importDataConvert: when a CSV row's column 1 is in this array, that
        /// value becomes the first half of the key and the row goes to group P3 or P4; otherwise
        /// the halves are swapped and it goes to P1 or P2.
        /// </summary>
        public string[] SendBPANX { get; set; } = new string[150];
        public string[] SendAXIS { get; set; } = new string[140];
        /// <summary>
        /// Output of convert1, indexed as [entry 0 to 35 within a row, grid row, field 0 to 8];
        /// each grid row yields 36 entries, nine per group.
        /// </summary>
        public string[,,] SendBRDATA { get; set; } = new string[36, 140, 9];
        /// <summary>
        /// One comma-joined text line per entry, stored at gridRow * 36 + entry, so row 2 entry 5
        /// lands at slot 77.
        /// </summary>
        public string[] SendBRline { get; set; } = new string[10000];
        /// <summary>
        /// Set by convert1 to the number of entries per grid row, which is 36 once at least one row
        /// has been converted.
        /// </summary>
        public int SendBRNo { get; set; }

        /// <summary>
        /// CSV column-0 value that importDataConvert keeps; rows with any other value in column 0
        /// are skipped, so it has to be set before that method runs.
        /// </summary>
        public string SendFFback { get; set; }
        public string filePath;

        /// <summary>
        /// Numeric values of one grid row, indexed by grid column; only indexes 2 to 25 are filled,
        /// so index 0 stays zero after the clear in convert1.
        /// </summary>
        public double[] brcl = new double[30];
        /// <summary>
        /// Field count of each CSV line, indexed by line number.
        /// </summary>
        public int[] brcol = new int[10000];
        /// <summary>
        /// Line index in BRcsvread of each load-case header line, in file order; the first BRcsvNo
        /// slots are valid.
        /// </summary>
        public int[] BRheadRow = new int[3000];

        /// <summary>
        /// Distinct first-column values from the &lt;data&gt; section, passed to Form4.
        /// </summary>
        private string[] NumOfF = new string[50];
        /// <summary>
        /// Raw list of those values; index 0 is never written, and a value is added to the next
        /// slot only when it differs from the one stored just before it.
        /// </summary>
        private string[] NumOfFread = new string[10000];
        /// <summary>
        /// The whole CSV as text cells, up to 10000 lines of 14 fields; a line with more fields
        /// throws and ends in the read-error message of button6_Click.
        /// </summary>
        private string[,] BRcsvread = new string[10000, 14];
        /// <summary>
        /// Entries built by importDataConvert: fields 0 and 1 are the two halves of the X-Y key, 2
        /// is the group 1 to 4 (P1 to P4), 3 the load-case code 0 to 8 and 4 the negated axial
        /// force as text.
        /// </summary>
        private string[,] BRplace = new string[3000, 5];

        /// <summary>
        /// Kind of the last header line seen: L for G+P, S for a seismic case, U for an ultimate
        /// case; only S and U change a status label.
        /// </summary>
        public string BRload;
        /// <summary>
        /// Shared counters: button6_Click uses i as the CSV line index and j as the NumOfFread
        /// slot, while Setup, importDataConvert and convert1 reuse i, k and l as loop variables.
        /// </summary>
        public int i, j, k, l;
        /// <summary>
        /// Both are 0 until a line containing 部材長 is read, then 1 and 2; importDataConvert adds
        /// them to the column indexes it reads forces from.
        /// </summary>
        public int avers1, avers2; //バージョン2023以降には列が追加された。
        /// <summary>
        /// Incremented once per line read, so after import it equals the number of CSV lines and
        /// closes the last load-case block.
        /// </summary>
        public int brlinemax; //csvの行の要素数
        private Panel buttonPanel = new Panel();
        private Panel dataPanel = new Panel();
        private DataGridView DataGridView1 = new DataGridView();
        private Button addNewRowButton = new Button();
        private Button deleteRowButton = new Button();
        /// <summary>
        /// n counts BRplace entries in importDataConvert and is also the field index while one CSV
        /// line is copied.
        /// </summary>
        public int n = 1, m = 1;
        public int BRcsvNo; //ブレースの入力csvの数
        public int BRRowcount; //ブレースの入力csv行数
        /// <summary>
        /// 0 before the &lt;data&gt; line, 1 while first-column values are being collected, 2 after
        /// the first empty first cell, which stops the collection.
        /// </summary>
        public int Fcheck; //ブレースのcsv読み取り数
        public int F_Array_Num; //ブレースのcsv内の入力ケース数。G+P,EXUPなど

        public Form3()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must be called after the Send properties are set, since Setup reads Sendchk and
        /// SendchkCount; the labels are blanked because the designer gives them their own names as
        /// text. Calling it a second time would add the columns, rows and handlers again.
        /// </summary>
        public void brdata()
        {
            label2.Text = "";
            label3.Text = "";
            label4.Text = "";
            Setup();
            // The grid hands out its editing text box through this event, which is where the digit
            // filter gets attached.
            DataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(DataGridView1_EditingControlShowing);

            this.DataGridView1.KeyDown += new KeyEventHandler(DataGridView1_KeyDownV);
            this.DataGridView1.CellValidating
                    += new DataGridViewCellValidatingEventHandler(
                        this.DataGridView1_CellValidating);
            this.DataGridView1.CellValidated
                    += new DataGridViewCellEventHandler(
                        this.DataGridView1_CellValidated);
        }

        /// <summary>
        /// Builds a 26-column grid: two read-only name columns, then four groups of six starting at
        /// columns 2, 8, 14 and 20, each holding the angle, long-term, two seismic and two ultimate
        /// axial forces; P1 and P2 carry X forces, P3 and P4 Y forces.
        /// </summary>
        private void Setup()
        {
            this.Size = new Size(1055, 600);
            dataPanel.Controls.Add(this.DataGridView1);
            dataPanel.Size = new Size(1023, 195);
            // The panel sits just under the 315-pixel-high picture box, and its four anchors let
            // the grid stretch with the form.
            dataPanel.Location = new System.Drawing.Point(7, 320);

            dataPanel.Anchor = AnchorStyles.Top
            | AnchorStyles.Bottom
            | AnchorStyles.Left
            | AnchorStyles.Right;

            this.Controls.Add(dataPanel);


            DataGridView1.Dock = DockStyle.Fill;
            DataGridView1.Columns.Add("通り名", "X");
            DataGridView1.Columns.Add("通り名", "Y");
            DataGridView1.Columns.Add("P1", "θ1");// 2
            DataGridView1.Columns.Add("P1", "長期 X軸力");
            DataGridView1.Columns.Add("P1", "地震時XL軸力");
            DataGridView1.Columns.Add("P1", "地震時XR軸力");
            DataGridView1.Columns.Add("P1", "終局  XL軸力");
            DataGridView1.Columns.Add("P1", "終局  XR軸力");
            DataGridView1.Columns.Add("P2", "θ2");// 8
            DataGridView1.Columns.Add("P2", "長期 X軸力");
            DataGridView1.Columns.Add("P2", "地震時XL軸力");
            DataGridView1.Columns.Add("P2", "地震時XR軸力");
            DataGridView1.Columns.Add("P2", "終局  XL軸力");
            DataGridView1.Columns.Add("P2", "終局  XR軸力");
            DataGridView1.Columns.Add("P3", "θ3");// 14
            DataGridView1.Columns.Add("P3", "長期 Y軸力");
            DataGridView1.Columns.Add("P3", "地震時YL軸力");
            DataGridView1.Columns.Add("P3", "地震時YR軸力");
            DataGridView1.Columns.Add("P3", "終局  YL軸力");
            DataGridView1.Columns.Add("P3", "終局  YR軸力");
            DataGridView1.Columns.Add("P4", "θ4");// 20
            DataGridView1.Columns.Add("P4", "長期 Y軸力");
            DataGridView1.Columns.Add("P4", "地震時YL軸力");
            DataGridView1.Columns.Add("P4", "地震時YR軸力");
            DataGridView1.Columns.Add("P4", "終局  YL軸力");
            DataGridView1.Columns.Add("P4", "終局  YR軸力");

            // Adds one row per key; an entry without '-' would make SendchkXY[1] throw.
            for (i = 0; i < SendchkCount; i++)
            {
                var SendchkXY = Sendchk[i].Split('-');
                DataGridView1.Rows.Add(SendchkXY[0], SendchkXY[1]);
            }
            // Rows stay fixed to the keys, because the row index is how importDataConvert and
            // convert1 link grid rows to Sendchk entries.
            DataGridView1.AllowUserToAddRows = false;
            DataGridView1.RowHeadersVisible = false;
            DataGridView1.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;

            for (int i = 0; i < DataGridView1.ColumnCount; i++)
            {
                DataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                // The C# remainder keeps the sign, so columns 0 and 1 give -2 and -1 and fall to
                // the else branch before being set to 40 below; column 2 gives 0 (angle, 35),
                // column 3 gives 1 (long-term, 45) and columns 4 to 7 take 50.
                if ((i - 2) % 6 == 0)
                {
                    DataGridView1.Columns[i].Width = 35;
                }
                else if ((i - 2) % 6 == 1)
                {
                    DataGridView1.Columns[i].Width = 45;
                    DataGridView1.Columns[i].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                }
                else
                {
                    DataGridView1.Columns[i].Width = 50;
                    DataGridView1.Columns[i].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                }
            }
            DataGridView1.Columns[0].Width = 40;
            DataGridView1.Columns[1].Width = 40;

            DataGridView1.AllowUserToResizeColumns = false;
            DataGridView1.Columns[0].ReadOnly = true;
            DataGridView1.Columns[1].ReadOnly = true;
            DataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Doubles the header height so the group titles painted by DataGridView1_Paint fit
            // above the column titles.
            DataGridView1.ColumnHeadersHeight = DataGridView1.ColumnHeadersHeight * 2;
            DataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomCenter;

            DataGridView1.Paint += new PaintEventHandler(this.DataGridView1_Paint);
            // Sorting is disabled so the row order keeps matching Sendchk.
            foreach (DataGridViewColumn c in DataGridView1.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
        /// <summary>
        /// Paints a two-level header over what the grid drew: a band over the two name columns
        /// titled 通り名 and a band over each six-column group titled P1 to P4, with a rule beneath
        /// each band and a divider on each group's left.
        /// </summary>
        private void DataGridView1_Paint(Object sender, PaintEventArgs e)
        {
            string[] myHeader0 = { "通り名" };
            // Row index -1 selects the header cell of column 0.
            Rectangle r0 = DataGridView1.GetCellDisplayRectangle(0, -1, false);
            r0.X += 1;
            r0.Y += 1;
            // 78 spans the two 40-pixel name columns, less a couple of pixels for the borders.
            r0.Width = 78;
            // Half the doubled header height, so the band covers the top half and the X and Y
            // titles, aligned to the bottom, stay visible below it.
            r0.Height = r0.Height / 2 - 2; // ヘッダーの下2/3あたりに罫線を引きたい

            e.Graphics.FillRectangle(
            new SolidBrush(Color.GhostWhite),
            r0);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(myHeader0[0],
                DataGridView1.ColumnHeadersDefaultCellStyle.Font,
                new SolidBrush(DataGridView1.ColumnHeadersDefaultCellStyle.ForeColor),
                r0, format);
            e.Graphics.DrawLine(new Pen(Color.DarkGray), new Point(r0.X + 1, r0.Bottom), new Point(r0.X - 3 + r0.Width, r0.Bottom));

            // i visits 2, 8, 14 and 20, the angle column of each group, and (i - 2) / 6 maps them
            // to 0 to 3 for the title.
            for (int i = 2; i < 22; i += 6)
            {
                string[] myHeader = { "P1", "P2", "P3", "P4" };
                Rectangle r1 = DataGridView1.GetCellDisplayRectangle(i, -1, true);
                r1.X += 1;
                r1.Y += 1;
                // Kept before Height is cut down, and used as the end point of the vertical
                // divider so it runs the full header height.
                int r1BottomSave = r1.Height;
                // 283 spans the group's six columns, 35 + 45 + 4 × 50 = 280 pixels, plus the
                // gridlines.
                r1.Width = 283;
                // A third of the header height for the group title band.
                r1.Height = r1.Height / 3 - 2; // ヘッダーの下2/3あたりに罫線を引きたい

                e.Graphics.FillRectangle(
                    new SolidBrush(Color.GhostWhite),
                    r1);

                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(myHeader[(i - 2) / 6],
                    DataGridView1.ColumnHeadersDefaultCellStyle.Font,
                    new SolidBrush(DataGridView1.ColumnHeadersDefaultCellStyle.ForeColor),
                    r1, format);
                e.Graphics.DrawLine(new Pen(Color.DarkGray), new Point(r1.X + 1, r1.Bottom), new Point(r1.X - 3 + r1.Width, r1.Bottom));
                e.Graphics.DrawLine(new Pen(Color.DarkGray), new Point(r1.X - 2, r1.Top), new Point(r1.X - 2, r1BottomSave));
            }

        }
        /// <summary>
        /// The grid reuses one editing text box, so the handler is removed before being added to
        /// keep a single subscription.
        /// </summary>
        private void DataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;
                tb.KeyPress -= new KeyPressEventHandler(dataGridViewTextBox_KeyPress);
                tb.KeyPress += new KeyPressEventHandler(dataGridViewTextBox_KeyPress);

            }
        }
        /// <summary>
        /// Lets through only the digits 0 to 9 (48 to 57), backspace (8), '-' (45) and '.' (46);
        /// any other typed character is marked handled and never reaches the cell. Text such as 1-2
        /// or 1.2.3 can still be typed, and double.Parse rejects it later.
        /// </summary>
        private void dataGridViewTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {

            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45 && e.KeyChar != 46)
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Runs only for a cell being edited; in the four angle columns, a value that parses as a
        /// number outside 0 to 90 brings up a message. e.Cancel is not set, so the edited value
        /// stays in the cell.
        /// </summary>
        private void DataGridView1_CellValidating(object sender,
    DataGridViewCellValidatingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // Don't try to validate the 'new row' until finished 
            // editing since there
            // is not any point in validating its initial value.
            // Mono では IsCurrentCellDirty が常に false のため、編集中かどうかで判定する。
            if (e.RowIndex == dgv.NewRowIndex || dgv.IsCurrentCellInEditMode == false)
            {
                return;
            }
            string[] f1 = { "θ1", "θ2", "θ3", "θ4" };
            // Matches on header text, so only the angle columns headed θ1 to θ4 are checked.
            if (f1.Any(dgv.Columns[e.ColumnIndex].HeaderText.Contains))
            {
                if (dgv.CurrentCell.EditedFormattedValue != null)
                {
                    double angle;
                    if (double.TryParse(Convert.ToString(dgv.CurrentCell.EditedFormattedValue), out angle) && (angle > 90 || angle < 0))
                    {
                        System.Windows.Forms.MessageBox.Show("角度は0～90°としてください。");
                    }
                }
            }
        }
        private void openFileDialog2_FileOk(object sender, CancelEventArgs e)
        {

        }
        /// <summary>
        /// Clears any error text on the row once a cell passes validation.
        /// </summary>
        private void DataGridView1_CellValidated(object sender,
            DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            dgv.Rows[e.RowIndex].ErrorText = null;
        }
        /// <summary>
        /// Ctrl+V writes the whole clipboard text into the current cell without the key filter, and
        /// multi-cell text is not split; the two name columns 0 and 1 are excluded.
        /// </summary>
        private void DataGridView1_KeyDownV(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                int CopyCellColumn = this.DataGridView1.CurrentCell.ColumnIndex;
                if (CopyCellColumn > 1)
                {
                    string clipBoardText = System.Windows.Forms.Clipboard.GetText();
                    this.DataGridView1.CurrentCell.Value = clipBoardText;
                }
            }
        }
        /// <summary>
        /// Imports a brace force CSV: every line is stored in BRcsvread, header lines naming a load
        /// case are recorded in BRheadRow, and the first-column values after &lt;data&gt; are
        /// collected. The file must start with ApName, and then Form4 is opened with the case list.
        /// Any exception during the read, including a line too wide for BRcsvread, shows one
        /// read-error message.
        /// </summary>
        public void button6_Click(object sender, EventArgs e)
        {
            //ブレース応力インポート-----------------------------------------
            i = 0;
            m = 0;
            OpenFileDialog ofd = new OpenFileDialog
            {
                FileName = ".csv",
                InitialDirectory = System.Environment.GetFolderPath(
                            System.Environment.SpecialFolder.Desktop),
                Filter = "csvファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*",
                FilterIndex = 1,
                Title = "ブレース応力データファイルのインポート",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true
            };
            // A cancelled dialog leaves all state unchanged.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    filePath = ofd.FileName;
                    BRcsvNo = 0;
                    brlinemax = 0;
                    Fcheck = 0;
                    j = 0;
                    F_Array_Num = 0;
                    // Clearing all three buffers keeps values from a previous import out of the
                    // header search and the case list.
                    Array.Clear(BRcsvread, 0, BRcsvread.Length);
                    Array.Clear(NumOfFread, 0, NumOfFread.Length);
                    Array.Clear(NumOfF, 0, NumOfF.Length);
                    // A line containing any of these labels starts a load-case block: G+P is
                    // long-term, EX and EY seismic, DSX and DSY ultimate.
                    var footerP = new string[] { "G+P" };//10 11
                    var footerN = new string[] { "EX+", "EX-", "EY+", "EY-" };//14 15
                    var footerU = new string[] { "DSX+", "DSX-", "DSY+", "DSY-" }; //18 19
                    using (var reader = new StreamReader(filePath, Encoding.GetEncoding("Shift_JIS")))//csvの文字化けを防ぐ
                    {
                        while (!reader.EndOfStream)
                        {
                            var line = reader.ReadLine();
                            var values = line.Split(','); //カンマ区切り
                            brlinemax++;
                            // A line mentioning 部材長 marks the layout with the extra column, which
                            // shifts the later force reads in importDataConvert.
                            if (line.Contains("部材長"))
                            {
                                avers1 = 1; //部材長列が増えた、行が増えた、
                                avers2 = 2; //部材長が増えた、行が増えた、
                            }
                            // Split always returns at least one field, so column 0 is set for
                            // every line read; a line with more than 14 fields overflows BRcsvread
                            // and is reported by the catch below.
                            brcol[i] = values.Length;
                            n = 0;
                            while (n <= brcol[i] - 1)
                            {
                                BRcsvread[i, n] = values[n];
                                n++;
                            }
                            // Records the line as a block header and notes its kind; a line
                            // matching more than one list is recorded once per list.
                            if (footerP.Any(line.Contains))
                            {
                                BRheadRow[BRcsvNo] = i;
                                BRcsvNo++;
                                BRload = "L";
                            }
                            if (footerN.Any(line.Contains))
                            {
                                BRheadRow[BRcsvNo] = i;
                                BRcsvNo++;
                                BRload = "S";
                            }
                            if (footerU.Any(line.Contains))
                            {
                                BRheadRow[BRcsvNo] = i;
                                BRcsvNo++;
                                BRload = "U";
                            }
                            // <data> opens the section whose first-column values are collected for
                            // Form4.
                            if (BRcsvread[i, 0] == "<data>")
                            {
                                Fcheck = 1;
                            }
                            if (Fcheck == 1)
                            {
                                // An empty first cell ends the collection for all later lines.
                                if (BRcsvread[i, 0] == "" || BRcsvread[i, 0] == null)
                                {
                                    Fcheck = 2;
                                }
                                // Adds a value only when it differs from the last one stored, so
                                // for column values A, A, B, A the list becomes A, B, A, and
                                // Distinct trims it later.
                                if (BRcsvread[i, 0] != "<data>" && BRcsvread[i, 0] != NumOfFread[j] && BRcsvread[i, 0] != "")
                                {
                                    j++;
                                    NumOfFread[j] = BRcsvread[i, 0];
                                }
                            }
                            i++;
                        }
                        // The check runs only after the whole file is read; returning here still
                        // leaves the using block, which disposes the reader.
                        if (BRcsvread[0, 0] != "ApName")
                        {
                            System.Windows.Forms.MessageBox.Show("データが間違っています。", "エラー",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Hand);
                            return;
                        }
                        reader.Close();

                        label2.Text = "ブレース応力をインポートする場合、角度を別途手入力する必要があります。";
                        // Distinct also keeps one null from the unwritten slots, index 0 and the
                        // tail, so for collected A, B the result is null, A, B and F_Array_Num is
                        // 3.
                        NumOfF = NumOfFread.Distinct().ToArray();
                        F_Array_Num = NumOfF.Length;
                    }
                    // Only the kind of the last header line picks the label, and a file whose last
                    // header is G+P changes none.
                    if (BRload == "S")
                    {
                        label3.Text = "短期応力インポート済";
                    }
                    else if (BRload == "U")
                    {
                        label4.Text = "終局応力インポート済";
                    }
                    // Form4 opens only after a successful read.
                    Form4Open();
                }
                catch (Exception)
                {
                    MessageBox.Show("読み込みエラーが発生しました。\r\nファイルを開いている場合、ファイルを閉じてください。", "エラー",
                    MessageBoxButtons.OK);
                }
            }

            //-------------------------------------------------------------
        }
        /// <summary>
        /// Passes the case list to Form4, calls Rbutton_add before showing it, and disables this
        /// form until Form4's Closed event reaches SubFormClosed.
        /// </summary>
        private void Form4Open()
        {
            Form4 form4 = new Form4()
            {
                Owner = this,
                SendNumOfF = NumOfF,
                SendF_Array_Num = F_Array_Num,
            };
            form4.Rbutton_add();
            form4.Show();
            form4.Closed += new EventHandler(SubFormClosed);
            this.Enabled = false;
        }
        /// <summary>
        /// Turns the imported blocks into grid values: in each block it keeps rows whose column 0
        /// equals SendFFback, reads column 5 to choose the brace direction and builds BRplace
        /// entries, then writes each entry into the grid row whose key matches. It needs BRcsvread
        /// and BRheadRow from button6_Click, and a non-numeric force cell makes double.Parse throw
        /// out of this method.
        /// </summary>
        public void importDataConvert()
        {
            // Column-5 symbols: rows in the first list pair column 1 with column 2, rows in the
            // second pair column 1 with column 3; K上 and Ｘ appear in both, so such a row yields
            // two entries.
            var KXindex1 = new string[] { "／", "K上／", "K上", "Ｘ" };
            var KXindex2 = new string[] { "＼", "K上＼", "K上", "Ｘ" };
            // n restarts so a new conversion fills BRplace from the start.
            n = 0;
            for (i = 0; i < BRcsvNo; i++)
            {
                BRRowcount = (i + 1 < BRcsvNo ? BRheadRow[i + 1] : brlinemax) - BRheadRow[i]; //次のケースの見出し行まで
                // The case is read from column 1 of the header line and coded 0 for G+P, 1 to 4
                // for EX+, EX-, EY+, EY- and 5 to 8 for DSX+, DSX-, DSY+, DSY-; the nine branches
                // differ only in that code and in the force columns read.
                if (BRcsvread[BRheadRow[i], 1].Contains("G+P"))
                {
                    for (k = BRheadRow[i]; k < BRRowcount + BRheadRow[i]; k++)
                    {
                        if (BRcsvread[k, 0] == SendFFback)
                        {
                            if (KXindex1.Contains(BRcsvread[k, 5]))
                            {
                                // Whether column 1 is in SendBPANX decides the key order and the
                                // group: group 3 (P3) here, group 1 (P1) in the else branch.
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 2];
                                    BRplace[n, 2] = "3";//X4 3　２　１yのX,Y注意
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 2];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "1";//Y4 3　２　１yのX,Y注意
                                }
                                BRplace[n, 3] = "0";
                                // The force is stored negated; it comes from column 6 when avers1
                                // is 0 and from column 7 when it is 1.
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 6 + avers1])).ToString();//改修注意
                                n = n + 1;

                            }
                            if (KXindex2.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 3];
                                    BRplace[n, 2] = "4";//X4,3
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 3];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "2";//Y4,3
                                }
                                BRplace[n, 3] = "0";
                                // This direction reads column 7, or 9 when avers2 is 2, and goes
                                // to group 4 or 2.
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 7 + avers2])).ToString();//改修注意
                                n = n + 1;
                            }
                        }
                    }
                }
                else if (BRcsvread[BRheadRow[i], 1].Contains("EX+"))
                {
                    for (k = BRheadRow[i]; k < BRRowcount + BRheadRow[i]; k++)
                    {
                        if (BRcsvread[k, 0] == SendFFback)
                        {
                            if (KXindex1.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 2];
                                    BRplace[n, 2] = "3";//X4 3　２　１yのX,Y注意
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 2];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "1";//Y4 3　２　１yのX,Y注意
                                }
                                // EX+ is case 1; it reads the same columns as G+P.
                                BRplace[n, 3] = "1";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 6 + avers1])).ToString();//改修注意
                                n = n + 1;
                            }
                            if (KXindex2.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 3];
                                    BRplace[n, 2] = "4";//X4,3
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 3];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "2";//Y4,3
                                }
                                BRplace[n, 3] = "1";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 7 + avers2])).ToString();//改修注意
                                n = n + 1;
                            }
                        }
                    }
                }
                else if (BRcsvread[BRheadRow[i], 1].Contains("EX-"))
                {
                    for (k = BRheadRow[i]; k < BRRowcount + BRheadRow[i]; k++)
                    {
                        if (BRcsvread[k, 0] == SendFFback)
                        {
                            if (KXindex1.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 2];
                                    BRplace[n, 2] = "3";//X4 3　２　１yのX,Y注意
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 2];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "1";//Y4 3　２　１yのX,Y注意
                                }
                                // EX- is case 2.
                                BRplace[n, 3] = "2";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 6 + avers1])).ToString();//改修注意
                                n = n + 1;
                            }
                            if (KXindex2.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 3];
                                    BRplace[n, 2] = "4";//X4,3
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 3];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "2";//Y4,3
                                }
                                BRplace[n, 3] = "2";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 7 + avers2])).ToString();//改修注意
                                n = n + 1;
                            }
                        }
                    }
                }

                else if (BRcsvread[BRheadRow[i], 1].Contains("EY+"))
                {
                    for (k = BRheadRow[i]; k < BRRowcount + BRheadRow[i]; k++)
                    {
                        if (BRcsvread[k, 0] == SendFFback)
                        {
                            if (KXindex1.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 2];
                                    BRplace[n, 2] = "3";//X4 3　２　１yのX,Y注意
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 2];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "1";//Y4 3　２　１yのX,Y注意
                                }
                                // EY+ is case 3.
                                BRplace[n, 3] = "3";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 6 + avers1])).ToString();//改修注意
                                n = n + 1;
                            }
                            if (KXindex2.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 3];
                                    BRplace[n, 2] = "4";//X4,3
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 3];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "2";//Y4,3
                                }
                                BRplace[n, 3] = "3";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 7 + avers2])).ToString();//改修注意
                                n = n + 1;
                            }
                        }
                    }
                }
                else if (BRcsvread[BRheadRow[i], 1].Contains("EY-"))
                {
                    for (k = BRheadRow[i]; k < BRRowcount + BRheadRow[i]; k++)
                    {
                        if (BRcsvread[k, 0] == SendFFback)
                        {
                            if (KXindex1.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 2];
                                    BRplace[n, 2] = "3";//X4 3　２　１yのX,Y注意
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 2];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "1";//Y4 3　２　１yのX,Y注意
                                }
                                // EY- is case 4.
                                BRplace[n, 3] = "4";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 6 + avers1])).ToString();//改修注意
                                n = n + 1;
                            }
                            if (KXindex2.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 3];
                                    BRplace[n, 2] = "4";//X4,3
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 3];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "2";//Y4,3
                                }
                                BRplace[n, 3] = "4";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 7 + avers2])).ToString();//改修注意
                                n = n + 1;
                            }
                        }
                    }
                }

                else if (BRcsvread[BRheadRow[i], 1].Contains("DSX+"))
                {
                    for (k = BRheadRow[i]; k < BRRowcount + BRheadRow[i]; k++)
                    {
                        if (BRcsvread[k, 0] == SendFFback)
                        {
                            if (KXindex1.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 2];
                                    BRplace[n, 2] = "3";//X4 3　２　１yのX,Y注意
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 2];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "1";//Y4 3　２　１yのX,Y注意
                                }
                                BRplace[n, 3] = "5";
                                // Ultimate cases read further right: column 7 plus avers1 for the
                                // first direction and 9 plus avers2 for the second.
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 7 + avers1])).ToString();//改修注意
                                n = n + 1;
                            }
                            if (KXindex2.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 3];
                                    BRplace[n, 2] = "4";//X4,3
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 3];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "2";//Y4,3
                                }
                                BRplace[n, 3] = "5";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 9 + avers2])).ToString();//改修注意
                                n = n + 1;
                            }
                        }
                    }
                }
                else if (BRcsvread[BRheadRow[i], 1].Contains("DSX-"))
                {
                    for (k = BRheadRow[i]; k < BRRowcount + BRheadRow[i]; k++)
                    {
                        if (BRcsvread[k, 0] == SendFFback)
                        {
                            if (KXindex1.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 2];
                                    BRplace[n, 2] = "3";//X4 3　２　１yのX,Y注意
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 2];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "1";//Y4 3　２　１yのX,Y注意
                                }
                                // DSX- is case 6.
                                BRplace[n, 3] = "6";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 7 + avers1])).ToString();//改修注意
                                n = n + 1;
                            }
                            if (KXindex2.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 3];
                                    BRplace[n, 2] = "4";//X4,3
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 3];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "2";//Y4,3
                                }
                                BRplace[n, 3] = "6";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 9 + avers2])).ToString();//改修注意
                                n = n + 1;
                            }
                        }
                    }
                }

                else if (BRcsvread[BRheadRow[i], 1].Contains("DSY+"))
                {
                    for (k = BRheadRow[i]; k < BRRowcount + BRheadRow[i]; k++)
                    {
                        if (BRcsvread[k, 0] == SendFFback)
                        {
                            if (KXindex1.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 2];
                                    BRplace[n, 2] = "3";//X4 3　２　１yのX,Y注意
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 2];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "1";//Y4 3　２　１yのX,Y注意
                                }
                                // DSY+ is case 7.
                                BRplace[n, 3] = "7";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 7 + avers1])).ToString();//改修注意
                                n = n + 1;
                            }
                            if (KXindex2.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 3];
                                    BRplace[n, 2] = "4";//X4,3
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 3];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "2";//Y4,3
                                }
                                BRplace[n, 3] = "7";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 9 + avers2])).ToString();//改修注意
                                n = n + 1;
                            }
                        }
                    }
                }

                else if (BRcsvread[BRheadRow[i], 1].Contains("DSY-"))
                {
                    for (k = BRheadRow[i]; k < BRRowcount + BRheadRow[i]; k++)
                    {
                        if (BRcsvread[k, 0] == SendFFback)
                        {
                            if (KXindex1.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 2];
                                    BRplace[n, 2] = "3";//X4 3　２　１yのX,Y注意
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 2];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "1";//Y4 3　２　１yのX,Y注意
                                }
                                // DSY- is case 8.
                                BRplace[n, 3] = "8";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 7 + avers1])).ToString();//改修注意
                                n = n + 1;
                            }
                            if (KXindex2.Contains(BRcsvread[k, 5]))
                            {
                                if (SendBPANX.Contains(BRcsvread[k, 1]))
                                {
                                    BRplace[n, 0] = BRcsvread[k, 1];
                                    BRplace[n, 1] = BRcsvread[k, 3];
                                    BRplace[n, 2] = "4";//X4,3
                                }
                                else
                                {
                                    BRplace[n, 0] = BRcsvread[k, 3];
                                    BRplace[n, 1] = BRcsvread[k, 1];
                                    BRplace[n, 2] = "2";//Y4,3
                                }
                                BRplace[n, 3] = "8";
                                BRplace[n, 4] = (-double.Parse(BRcsvread[k, 9 + avers2])).ToString();//改修注意
                                n = n + 1;
                            }
                        }
                    }
                }

            }

            //ブレースコンバート

            for (i = 0; i < n; i++)
            {
                // Each entry is compared with every key; an entry whose key is not in Sendchk is
                // dropped, and when two entries reach the same cell the later one wins.
                for (k = 0; k < SendchkCount; k++)
                {
                    if (BRplace[i, 0] + "-" + BRplace[i, 1] == Sendchk[k])
                    {
                        // Long-term entries go to column group*6 - 3, the long-term column of the
                        // group: group 1 gives 3, group 3 gives 15.
                        if (int.Parse(BRplace[i, 3]) == 0)//G+P 長期
                        {
                            DataGridView1[int.Parse(BRplace[i, 2]) * 6 - 3, k].Value = BRplace[i, 4];
                        }
                        else if (int.Parse(BRplace[i, 3]) <= 4)//短期
                        {
                            // Seismic entries are kept only when case and group agree, EX cases in
                            // P1 or P2 and EY cases in P3 or P4; the column is group*6 +
                            // (case+1)%2 - 2, so group 1 EX+ gives 4 and EX- 5, group 3 EY+ gives
                            // 16 and EY- 17.
                            if (int.Parse(BRplace[i, 2]) <= 2 && int.Parse(BRplace[i, 3]) <= 2)
                            {
                                DataGridView1[int.Parse(BRplace[i, 2]) * 6 + (int.Parse(BRplace[i, 3]) + 1) % 2 - 2, k].Value = BRplace[i, 4];
                            }
                            else if (int.Parse(BRplace[i, 2]) >= 3 && int.Parse(BRplace[i, 3]) >= 3)
                            {
                                DataGridView1[int.Parse(BRplace[i, 2]) * 6 + (int.Parse(BRplace[i, 3]) + 1) % 2 - 2, k].Value = BRplace[i, 4];
                            }
                        }
                        else
                        {
                            // Ultimate entries use the same pairing two columns further on:
                            // group*6 + (case+1)%2, so group 2 DSX+ gives 12 and DSX- 13, and
                            // group 4 DSY- gives 25.
                            if (int.Parse(BRplace[i, 2]) <= 2 && int.Parse(BRplace[i, 3]) <= 6)
                            {
                                DataGridView1[int.Parse(BRplace[i, 2]) * 6 + (int.Parse(BRplace[i, 3]) + 1) % 2, k].Value = BRplace[i, 4];
                            }
                            else if (int.Parse(BRplace[i, 2]) >= 3 && int.Parse(BRplace[i, 3]) >= 7)
                            {
                                DataGridView1[int.Parse(BRplace[i, 2]) * 6 + (int.Parse(BRplace[i, 3]) + 1) % 2, k].Value = BRplace[i, 4];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts each grid row into 36 entries, nine force labels for each of the four groups,
        /// splitting each force by the group's angle into a sine part and a cosine part placed by
        /// direction. Blank cells count as 0; any other non-number makes double.Parse throw
        /// FormatException, which button7_Click catches.
        /// </summary>
        private void convert1()
        {

            Array.Clear(brcl, 0, brcl.Length);
            // Nine labels repeated for each group: long-term, X seismic L and R, Y seismic L and
            // R, X ultimate L and R, Y ultimate L and R.
            var BBShear = new string[] { "BRLL", "BREXL", "BREXR", "BREYL", "BREYR", "BRUXL", "BRUXR", "BRUYL", "BRUYR" };
            // Maps entry l to the grid column holding its force; 0 points at brcl[0], which stays
            // zero. P1 fills BREXL, BREXR, BRUXL and BRUXR from columns 4 to 7, P3 fills the Y
            // labels from 16 to 19, and every other label, each long-term one included, gets zero.
            var convertAxis = new int[] { 0, 4, 5, 0, 0, 6, 7, 0, 0, 0, 10, 11, 0, 0, 12, 13, 0, 0, 0, 0, 0, 16, 17, 0, 0, 18, 19, 0, 0,
                0, 22, 23, 0, 0, 24, 25 }; //軸力
            double plus = 0;
            for (int j = 0; j < SendchkCount; j++)
            {
                // Reset per row, so after the loop it holds 36, the entries of one row, not a
                // running total.
                SendBRNo = 0;
                for (int i = 2; i < 26; i++)
                {
                    // Null and empty cells both count as 0, so untouched columns convert to zero
                    // forces.
                    if (DataGridView1[i, j].Value == null)
                    {
                        brcl[i] = 0;
                    }
                    else if (DataGridView1[i, j].Value.ToString() == "")
                    {
                        brcl[i] = 0;
                    }
                    else
                    {
                        brcl[i] = double.Parse(Convert.ToString(DataGridView1[i, j].Value));
                    }
                }
                // this.j is the field, separate from the loop's local j, which indexes the grid
                // row here.
                this.j = 0;
                l = 0;
                // Entry l belongs to group l / 9, 0 to 3, whose angle sits in column group*6 + 2.
                while (l < 36)
                {
                    SendBRNo = SendBRNo + 1;
                    SendBRDATA[l, j, 0] = BBShear[l % 9];
                    // Field 1 is -N·sin θ with θ in degrees; for N = 100 at 30° it is -50.
                    SendBRDATA[l, j, 1] = (-brcl[convertAxis[l]] * Math.Sin(brcl[(int)Math.Floor(l / 9.0) * 6 + 2] * Math.PI / 180.0)).ToString();
                    SendBRDATA[l, j, 2] = "0";
                    // plus is +1 for P1 and P3 and -1 for P2 and P4, flipping the sign of the
                    // cosine part.
                    if (1 > (l / 9))
                    {
                        plus = 1;
                    }
                    else if (2 > (l / 9))
                    {
                        plus = -1;
                    }
                    else if (3 > (l / 9))
                    {
                        plus = 1;
                    }
                    else if (4 > (l / 9))
                    {
                        plus = -1;
                    }
                    // X groups (entries 0 to 17) put the cosine part in field 3 and Y groups put
                    // it in field 5; for N = 100 at 30° it is about -86.6 in P1 and about +86.6 in
                    // P2.
                    if (0 <= l && l < 18)
                    {
                        SendBRDATA[l, j, 3] = (plus * -brcl[convertAxis[l]] * Math.Cos(brcl[(int)Math.Floor(l / 9.0) * 6 + 2] * Math.PI / 180.0)).ToString();
                        SendBRDATA[l, j, 5] = "0";
                    }
                    else
                    {
                        SendBRDATA[l, j, 3] = "0";
                        SendBRDATA[l, j, 5] = (plus * -brcl[convertAxis[l]] * Math.Cos(brcl[(int)Math.Floor(l / 9.0) * 6 + 2] * Math.PI / 180.0)).ToString();
                    }

                    SendBRDATA[l, j, 4] = "0";
                    // Fields 6 and 7 keep the raw force and angle, and field 8 is 0, 180, 90 or
                    // -90 for P1 to P4.
                    SendBRDATA[l, j, 6] = (brcl[convertAxis[l]]).ToString(); // 軸力
                    SendBRDATA[l, j, 7] = (brcl[(int)Math.Floor(l / 9.0) * 6 + 2]).ToString(); // 角度
                    if (1 > (l / 9))
                    {
                        SendBRDATA[l, j, 8] = "0";
                    }
                    else if (2 > (l / 9))
                    {
                        SendBRDATA[l, j, 8] = "180";
                    }
                    else if (3 > (l / 9))
                    {
                        SendBRDATA[l, j, 8] = "90";
                    }
                    else if (4 > (l / 9))
                    {
                        SendBRDATA[l, j, 8] = "-90";
                    }

                    // Joins the nine fields with commas into the line at j*36 + l; row 1 entry 0
                    // goes to slot 36.
                    SendBRline[j * 36 + l] = SendBRDATA[l, j, 0];
                    k = 1;
                    while (k < 9)
                    {
                        SendBRline[j * 36 + l] = SendBRline[j * 36 + l] + "," + SendBRDATA[l, j, k];
                        k++;
                    }
                    l++;
                }
            }
        }
        /// <summary>
        /// Converts the grid and hands the three results to the owning Form1; on FormatException
        /// the form stays open so the value can be corrected. Owner has to be a Form1, as the cast
        /// is not checked.
        /// </summary>
        public void button7_Click(object sender, EventArgs e)
        {
            try
            {
                convert1();
            }
            catch (FormatException)
            {
                MessageBox.Show("数値でない値が入力されています。", "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            Form1 form1 = (Form1)Owner;
            form1.BRline = SendBRline;
            form1.BRDATA = SendBRDATA;
            form1.BRNo = SendBRNo;
            this.Close();
        }
        /// <summary>
        /// Re-enables this form when Form4 closes, undoing the disable in Form4Open.
        /// </summary>
        private void SubFormClosed(object sender, EventArgs e)
        {
            this.Enabled = true;
        }
    }
}
