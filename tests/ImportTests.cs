/*
 * Writes Shift_JIS CSV files to the temp folder and imports each into Form3, answering the file
 * dialog with a timer and picking a floor in Form4. The filled grid cells and status labels are
 * then compared with expected strings. Files that cannot be read must show the expected messages
 * instead.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace brace_convert.Tests
{
    public class ImportTests
    {
        static string Csv(string name, params string[] lines)
        {
            var path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllLines(path, lines, Encoding.GetEncoding("Shift_JIS"));
            return path;
        }

        // 各荷重ケースのブロック：見出し、<data>、ブレース行、空行
        static IEnumerable<string> Block(string name, params string[] rows)
        {
            // The heading line starts with a comma, which puts the case name in the second field.
            return new[] { "," + name, "<data>" }.Concat(rows).Concat(new[] { "" });
        }

        /// <summary>
        /// Lists non-null cells from column 2 on as row:col=value in row-major order, skipping the
        /// X and Y columns, so a whole grid compares as one string.
        /// </summary>
        static string Cells(DataGridView grid)
        {
            var cells = new List<string>();
            for (int r = 0; r < grid.RowCount; r++)
                for (int c = 2; c < grid.ColumnCount; c++)
                    if (grid[c, r].Value != null) cells.Add(r + ":" + c + "=" + grid[c, r].Value);
            return string.Join(" ", cells);
        }

        static Form4 Import(Form3 form3, string path)
        {
            // Armed first because the file dialog is modal; the floor dialog is still open
            // afterwards, and null means none appeared.
            Ui.AnswerFileDialog(path);
            Ui.Find<Button>(form3, b => b.Text == "インポート").PerformClick();
            return Application.OpenForms.OfType<Form4>().SingleOrDefault();
        }

        [Fact]
        public void ShortTermImportFillsChosenFloor()
        {
            var lines = new List<string> { "ApName,test" };
            var cases = new[] { "G+P", "EX+", "EX-", "EY+", "EY-" };
            // Block b puts 10b+1 to 10b+4 on its 1F rows, so each value shows its case and end;
            // the 2F values 99 and 98 must not appear.
            for (int b = 0; b < cases.Length; b++)
                lines.AddRange(Block(cases[b],
                    "2F,X1,Y1,Y2,,／,99,98",
                    "1F,X2,Y1,Y2,,Ｘ," + (b * 10 + 1) + "," + (b * 10 + 2),
                    "1F,Y2,X1,X2,,Ｘ," + (b * 10 + 3) + "," + (b * 10 + 4)));
            var path = Csv("short.csv", lines.ToArray());
            Ui.Run(() =>
            {
                var form3 = Ui.OpenForm3(new Form1());
                var form4 = Import(form3, path);
                // The radio buttons sit one container down in Form4; each floor appears once, in
                // file order.
                var floors = form4.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<RadioButton>()).ToList();
                Assert.Equal(new[] { "2F", "1F" }, floors.Select(r => r.Text));
                Assert.False(form3.Enabled);
                floors[1].PerformClick();
                Ui.Find<Button>(form4, b => b.Text == "OK").PerformClick();

                Assert.True(form3.Enabled);
                Assert.Equal("短期応力インポート済", Ui.Find<Label>(form3, l => l.Name == "label3").Text);
                // X2通りのブレース → X2-Y1 P3 / X2-Y2 P4、Y2通りのブレース → X1-Y2 P1 / X2-Y2 P2、G+Pは長期の列
                var grid = Ui.Find<DataGridView>(form3);
                // Values arrive negated. The Y2 brace fills the G+P, EX+ and EX- columns and the
                // X2 brace the G+P, EY+ and EY- ones, e.g. 1:4 = -(10·1+3) = -13 from EX+.
                Assert.Equal("1:3=-3 1:4=-13 1:5=-23 2:15=-1 2:16=-31 2:17=-41 3:9=-4 3:10=-14 3:11=-24 3:21=-2 3:22=-32 3:23=-42",
                    Cells(grid));

                // インポート後も「通り名」の見出しはX、Y列の上に描かれる
                using (var bitmap = new Bitmap(grid.Width, grid.Height))
                {
                    // Pixel (6,6) lies in the top-left header area.
                    grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                    Assert.Equal(Color.GhostWhite.ToArgb(), bitmap.GetPixel(6, 6).ToArgb());
                }
            });
        }

        [Fact]
        public void FileWithOneCaseImports()
        {
            var path = Csv("longterm.csv", Block("G+P", "1F,X2,Y1,Y2,,Ｘ,1,2", "1F,Y2,X1,X2,,Ｘ,3,4")
                .Prepend("ApName,test").ToArray());
            Ui.Run(() =>
            {
                var form3 = Ui.OpenForm3(new Form1());
                Ui.Find<Button>(Import(form3, path), b => b.Text == "OK").PerformClick();
                // With only G+P in the file, only the G+P cells from the short-term test are
                // filled.
                Assert.Equal("1:3=-3 2:15=-1 3:9=-4 3:21=-2", Cells(Ui.Find<DataGridView>(form3)));
            });
        }

        [Fact]
        public void UltimateImportInNewerLayout()
        {
            // The newer layout adds a heading line and wider rows, with the end values in the
            // ninth and twelfth fields; b = 0..3 are DSX+, DSX-, DSY+ and DSY-.
            var lines = new List<string> { "ApName,test", "階,通り,始端,終端,部材長,形状" };
            var cases = new[] { "DSX+", "DSX-", "DSY+", "DSY-" };
            for (int b = 0; b < cases.Length; b++)
                lines.AddRange(Block(cases[b],
                    "1F,X2,Y1,Y2,,K上,0,0," + (b * 10 + 1) + ",0,0," + (b * 10 + 2),
                    "1F,Y2,X1,X2,,Ｘ,0,0," + (b * 10 + 3) + ",0,0," + (b * 10 + 4)));
            var path = Csv("ultimate.csv", lines.ToArray());
            Ui.Run(() =>
            {
                var form3 = Ui.OpenForm3(new Form1());
                var form4 = Import(form3, path);
                Ui.Find<Button>(form4, b => b.Text == "OK").PerformClick();

                Assert.Equal("終局応力インポート済", Ui.Find<Label>(form3, l => l.Name == "label4").Text);
                // DSX± from the Y2 brace fill columns 6, 7 and 12, 13, and DSY± from the X2 brace
                // fill 18, 19 and 24, 25, e.g. 2:18 = -(10·2+1) = -21.
                Assert.Equal("1:6=-3 1:7=-13 2:18=-21 2:19=-31 3:12=-4 3:13=-14 3:24=-22 3:25=-32",
                    Cells(Ui.Find<DataGridView>(form3)));
            });
        }

        [Fact]
        public void WrongFilesShowErrors()
        {
            // One file's first field is not ApName; the other is an ApName line followed by 14
            // empty fields.
            var wrong = Csv("wrong.csv", "Name,test");
            var wide = Csv("wide.csv", "ApName" + new string(',', 14));
            Ui.Run(() =>
            {
                var form3 = Ui.OpenForm3(new Form1());
                var messages = new List<string>();
                Ui.AnswerMessageBox(messages);
                Assert.Null(Import(form3, wrong));
                // Rearmed because each answer stops its timer after one dialog.
                Ui.AnswerMessageBox(messages);
                Assert.Null(Import(form3, wide));
                Assert.Equal(new[] { "データが間違っています。",
                    "読み込みエラーが発生しました。\r\nファイルを開いている場合、ファイルを閉じてください。" }, messages);
            });
        }
    }
}
