/*
 * Drives Form3 through Form1 on a UI thread from Ui.Run and checks three things: the
 * one-row-per-intersection grid, the result lines that typed entries and OK write into Form1's
 * textBox3, and the grid's input rules. Message boxes are answered by timers armed before the
 * action that shows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace brace_convert.Tests
{
    public class Form3Tests
    {
        // セルを選んで編集コントロールに入力し、確定する
        static void Type(DataGridView grid, int column, int row, string text)
        {
            // BeginEdit(true) selects the cell's text, so setting EditingControl.Text replaces it;
            // EndEdit then commits through the grid's normal validation, as real typing would.
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// The first field must equal name, and the remaining fields, parsed as doubles, must match
        /// values within 1e-9.
        /// </summary>
        static void AssertLine(string line, string name, params double[] values)
        {
            var cells = line.Split(',');
            Assert.Equal(name, cells[0]);
            Assert.Equal(values, cells.Skip(1).Select(double.Parse), new Close());
        }

        /// <summary>
        /// GetHashCode is constant so that nearly equal values never fall into different hash
        /// buckets.
        /// </summary>
        class Close : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
            public int GetHashCode(double a) { return 0; }
        }

        [Fact]
        public void StartOpensOneRowPerIntersection()
        {
            Ui.Run(() =>
            {
                var form1 = new Form1();
                var form3 = Ui.OpenForm3(form1);
                var grid = Ui.Find<DataGridView>(form3);
                // X1,X2 and Y1,Y2 from OpenForm3 give four rows, with Y varying fastest.
                var rows = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "-" + r.Cells[1].Value);
                Assert.Equal(new[] { "X1-Y1", "X1-Y2", "X2-Y1", "X2-Y2" }, rows);
                Assert.False(form1.Enabled);

                form3.Close(); // OKを押さずに閉じる
                Assert.True(form1.Enabled);
                Assert.Equal("", form1.Controls["textBox3"].Text);
            });
        }

        [Fact]
        public void TypedEntryAndOkSendLinesToForm1()
        {
            Ui.Run(() =>
            {
                var form1 = new Form1();
                var form3 = Ui.OpenForm3(form1);
                var grid = Ui.Find<DataGridView>(form3);
                Type(grid, 2, 0, "45");   // θ1
                Type(grid, 4, 0, "100");  // 地震時XL軸力
                Type(grid, 14, 0, "30");  // θ3
                Type(grid, 16, 0, "100"); // 地震時YL軸力
                var messages = new List<string>();
                // Armed before the click, since the message box blocks the click until the timer
                // dismisses it.
                Ui.AnswerMessageBox(messages);
                Type(grid, 5, 1, "1-2");  // キー入力で通る数値でない値
                Ui.Find<Button>(form3, b => b.Text == "OK").PerformClick();
                Assert.Equal(new[] { "数値でない値が入力されています。" }, messages);
                Assert.False(form1.Enabled); // Form3は開いたまま

                Type(grid, 5, 1, "");
                Ui.Find<Button>(form3, b => b.Text == "OK").PerformClick();

                var lines = ((TextBox)form1.Controls["textBox3"]).Lines;
                // Each intersection row yields 36 lines, and there are four rows.
                Assert.Equal(4 * 36, lines.Length);
                double s45 = Math.Sin(Math.PI / 4), s30 = Math.Sin(Math.PI / 6), c30 = Math.Cos(Math.PI / 6);
                // θ1 = 45 with force 100 gives -100·sin45° ≈ -70.71 in fields 1 and 3; θ3 = 30
                // gives -100·sin30° = -50 first and -100·cos30° ≈ -86.60 fifth.
                AssertLine(lines[1], "BREXL", -100 * s45, 0, -100 * s45, 0, 0, 100, 45, 0);
                AssertLine(lines[21], "BREYL", -100 * s30, 0, 0, 0, -100 * c30, 100, 30, 90);
                AssertLine(lines[36 + 10], "BREXL", 0, 0, 0, 0, 0, 0, 0, 180);
                Assert.True(form1.Enabled);
            });
        }

        [Fact]
        public void GridRules()
        {
            Ui.Run(() =>
            {
                var form3 = Ui.OpenForm3(new Form1());
                var grid = Ui.Find<DataGridView>(form3);

                grid.CurrentCell = grid[0, 0];
                Assert.False(grid.BeginEdit(true)); // X、Y列は読み取り専用

                grid.CurrentCell = grid[3, 0];
                grid.BeginEdit(true);
                // A character is kept when the editing control's own OnKeyPress leaves it
                // unhandled: digits, '.', '-' and backspace pass, while letters and '+' do not.
                var typed = "5.-\baZ+".Where(ch =>
                {
                    var e = new KeyPressEventArgs(ch);
                    Ui.Raise(grid.EditingControl, "OnKeyPress", e);
                    return !e.Handled;
                });
                Assert.Equal("5.-\b", string.Concat(typed));
                grid.CancelEdit();
                grid.EndEdit();

                var messages = new List<string>();
                Ui.AnswerMessageBox(messages);
                Type(grid, 8, 1, "100"); // θ2
                Type(grid, 8, 2, "90");
                // Only 100 is rejected; 90, the upper bound, is accepted without a message.
                Assert.Equal(new[] { "角度は0～90°としてください。" }, messages);

                Clipboard.SetText("12.5");
                grid.CurrentCell = grid[5, 3];
                // Ctrl+V on the grid pastes into editable column 5 but leaves the read-only Y
                // column at Y2.
                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.V));
                grid.CurrentCell = grid[1, 3];
                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.V));
                Assert.Equal("12.5", grid[5, 3].Value);
                Assert.Equal("Y2", grid[1, 3].Value);
            });
        }
    }
}
