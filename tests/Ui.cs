/*
 * Runs each test body on its own STA thread, finds controls by walking the control tree, and
 * answers dialogs with WinForms timers that poll the open forms, so code blocked in a modal dialog
 * can go on. Tests run one at a time because they share the open forms and the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace brace_convert.Tests
{
    // 画面操作の補助：STAスレッドでフォームを動かし、ダイアログにTimerで応答する。
    static class Ui
    {
        /// <summary>
        /// An exception from body is caught on the STA thread and rethrown on the calling thread,
        /// with the original as the inner exception.
        /// </summary>
        public static void Run(Action body)
        {
            Exception err = null;
            var thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { err = e; }
                finally
                {
                    // ToArray copies the list, since disposing a form removes it from OpenForms;
                    // this keeps any window from outliving its test.
                    foreach (var f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (err != null) throw new Exception(err.Message, err);
        }

        // Form1の通り名を入力し、ブレース応力入力でForm3を開く
        public static Form3 OpenForm3(Form1 form1)
        {
            form1.Show();
            form1.Controls["textBox1"].Text = "X1,X2";
            form1.Controls["textBox2"].Text = "Y1,Y2";
            ((Button)form1.Controls["button1"]).PerformClick();
            // Single fails unless exactly one Form3 has opened.
            return Application.OpenForms.OfType<Form3>().Single();
        }

        public static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            return All(root).OfType<T>().First(c => match == null || match(c));
        }

        static IEnumerable<Control> All(Control root)
        {
            // Pre-order: each control comes before its descendants.
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (var d in All(c)) yield return d;
            }
        }

        // 開いたフォームにTimerで応答する（ユーザーの操作と同じ）
        public static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            // Ticks run on the UI thread even inside a modal message loop, so the timer can act on
            // a dialog that is blocking the test. It stops after the first visible match, so one
            // call answers one dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        // メッセージボックスの本文を記録してOKを押す
        public static void AnswerMessageBox(List<string> messages)
        {
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                // The text comes from the message box form's private msgbox_text field.
                messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                Find<Button>(f, b => b.Text == "OK").PerformClick();
            });
        }

        // ファイルダイアログにファイル名を入力して開く
        public static void AnswerFileDialog(string path)
        {
            Answer(f => f.Text == "ブレース応力データファイルのインポート", f =>
            {
                // The file name box is taken to be the focused combo box.
                var name = Find<ComboBox>(f, c => c.Focused);
                name.Text = path;
                Find<Button>(f, b => b.Text == "Open").PerformClick();
            });
        }

        // キー入力はフレームワークのコントロール自身の OnKeyPress / OnKeyDown から起こす
        public static void Raise(Control control, string method, EventArgs e)
        {
            // Looked up on Control but invoked on the instance, so the control's own override
            // runs.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { e });
        }
    }
}
