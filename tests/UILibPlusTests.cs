/*
 * Exercises the PriviZo.UILibPlus progress dialogs, progress bar, check box, numeric text box and
 * tree view with no user at the keyboard. CountingReporter plays a ten-step task for frmProgress,
 * and the private Click helper raises a control's Click through reflection, so button presses
 * happen in code. Rendering checks draw controls into bitmaps and compare either single pixels or
 * whole PNG encodings. The numeric box is fed characters one at a time through its inner TextBox's
 * OnKeyPress, and a character is inserted only when the filter leaves it unhandled.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using PriviZo.UILibPlus;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A task that reports ten steps, or stops as soon as a report comes back cancelled.
    /// </summary>
    internal class CountingReporter : IProgressReporter
    {
        public event EventHandler<ProgressReportEventArgs> ReportProgress;
        /// <summary>
        /// Number of the last step reported. It is set after the report, so on a cancel it is the
        /// step whose report came back cancelled, for example 2 when the cancel takes effect on the
        /// second report.
        /// </summary>
        public int Steps;
        public bool Stopped;
        /// <summary>
        /// Runs once, after the first report and before the pause, so a test can act while the task
        /// is under way. It is empty by default.
        /// </summary>
        public Action AfterFirst = () => { };

        public void Run()
        {
            for (int i = 1; i <= 10; i++)
            {
                // The percent goes 10, 20 and so on up to 100, so the tenth report is the one that
                // fills the bar.
                ProgressReportEventArgs e = new ProgressReportEventArgs(i * 10) { Description = "step " + i };
                ReportProgress(this, e);
                Steps = i;
                if (e.Cancel)
                {
                    Stopped = true;
                    return;
                }
                if (i == 1)
                {
                    AfterFirst();
                }
                // The 20 ms pause between steps gives the form time to show and to process a click
                // before the task ends.
                System.Threading.Thread.Sleep(20);
            }
        }
    }

    public class UILibPlusTests
    {
        /// <summary>
        /// OnClick is protected, so reflection calls it to raise Click as a press would, without
        /// the control having to be pressed on screen.
        /// </summary>
        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void FrmProgress_RunsTheReporterToItsEndAndCloses()
        {
            CountingReporter reporter = new CountingReporter();
            using (frmProgress form = new frmProgress(reporter))
            {
                // ShowDialog returns only when the form closes, which the test expects it to do by
                // itself once the reporter finishes.
                form.ShowDialog();
                Assert.Equal(10, reporter.Steps);
                Assert.False(reporter.Stopped);
                // Both Value and Position must end at the last report's 100.
                Assert.Equal(100, form.pgBar.Value);
                Assert.Equal(100, form.pgBar.Position);
            }
        }

        [Fact]
        public void FrmProgress_CancelButtonStopsTheReporter()
        {
            CountingReporter reporter = new CountingReporter();
            using (frmProgress form = new frmProgress(reporter))
            {
                // Invoke runs the click on the form's thread and waits for it, so the cancel is in
                // place before the reporter's next report.
                reporter.AfterFirst = () => form.Invoke(new MethodInvoker(() => Click(form.btnCancel)));
                form.ShowDialog();
                Assert.True(reporter.Stopped);
                // Fewer than 10 steps shows the loop left early rather than running out.
                Assert.True(reporter.Steps < 10);
            }
        }

        [Fact]
        public void NdProgressForm_ShowsMainAndSubProgress()
        {
            using (ndProgressForm form = new ndProgressForm())
            {
                form.ShowProgress();
                // The arguments are maximum, value, text and whether it is the sub bar: 1 of 4
                // shows 25%, and 150 of 200 below shows 75%.
                form.SetProgress(4, 1, "Contacts", false);
                form.SetProgress(200, 150, "a.vcf", true);
                Assert.Equal(4, form.progressMain.Maximum);
                Assert.Equal(1, form.progressMain.Value);
                Assert.Equal("25%", form.lblMainPersent.Text);
                Assert.Equal("Contacts", form.lblMain.Text);
                Assert.Equal("75%", form.lblSubPersent.Text);
                Assert.True(form.pnlSub.Visible);
                // Readable: the transparent form is filled with the control colour, each bar below its label.
                using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(form.Width, form.Height))
                {
                    form.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, form.Width, form.Height));
                    Assert.Equal(System.Drawing.SystemColors.Control.ToArgb(), shot.GetPixel(form.ClientSize.Width - 5, form.ClientSize.Height / 2).ToArgb());
                }
                // The main bar must lie between its label and the sub panel, and the sub bar must
                // lie under its own label.
                Assert.True(form.progressMain.Top >= form.lblMain.Bottom && form.progressMain.Bottom <= form.pnlSub.Top);
                Assert.True(form.progressSub.Top >= form.lblSub.Bottom);
                Click(form.btn_exit);
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void NdProgressBar_RaisesChangesOnlyWhenTheValueMoves()
        {
            ndProgressBar bar = new ndProgressBar();
            int raised = 0;
            // The handler only counts raises; the value passed in is not used.
            bar.ValueChanged += v => raised++;
            bar.Value = 5;
            bar.Value = 5;
            bar.ndPosition = 6;
            // Setting 5 a second time adds nothing, so the two raises come from 5 and from
            // ndPosition 6, which counts as a move too.
            Assert.Equal(2, raised);
            Assert.True(bar.AutoProgressText);
            Assert.Equal(System.Drawing.Color.FromArgb(0, 211, 40), bar.ProgressColor);
        }

        [Fact]
        public void NdCheckBox_WithItsImagesShowsNoText()
        {
            using (ndCheckBox box = new ndCheckBox { Size = new System.Drawing.Size(94, 27), Text = "ndCheckBox1" })
            using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(8, 8))
            {
                // With both images set, a box carrying text must render exactly like one with no
                // text at all.
                box.ndCheckedImage = box.ndUnCheckImage = image;
                Assert.Equal(Render(box), Render(new ndCheckBox { Size = box.Size, ndCheckedImage = image, ndUnCheckImage = image }));
            }
        }

        /// <summary>
        /// Draws the control into a bitmap and encodes it as PNG Base64, so two renders compare as
        /// plain strings and any pixel difference fails the equality.
        /// </summary>
        private static string Render(Control control)
        {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(control.Width, control.Height))
            using (System.IO.MemoryStream png = new System.IO.MemoryStream())
            {
                control.DrawToBitmap(bitmap, new System.Drawing.Rectangle(System.Drawing.Point.Empty, control.Size));
                bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                return Convert.ToBase64String(png.ToArray());
            }
        }

        [Fact]
        public void NdTextn_LetsOnlyANumberIn()
        {
            using (Form host = new Form())
            {
                ndTextn box = new ndTextn { ndDecimalCount = 2 };
                host.Controls.Add(box);
                foreach (char c in "-12a.5.-3x7")
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    // Calls the inner TextBox's protected OnKeyPress so the box's own key filter
                    // sees each character as if it were typed.
                    typeof(TextBox).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box.m_TextBox, new object[] { e });
                    if (!e.Handled)
                    {
                        // Mimics typing: an unhandled key is inserted at the caret, and a handled
                        // one is dropped.
                        box.m_TextBox.SelectedText = c.ToString();
                    }
                }
                // With two decimals allowed, -, 1, 2, the first point, 5 and 3 get in, while a,
                // the second point, the inner minus, x and the 7 beyond two decimals must all be
                // refused.
                Assert.Equal("-12.53", box.Text);
                Assert.Equal(-12.53, box.ndTextBind);
                // The box counts as focused while its inner text box has the focus.
                host.Show();
                box.m_TextBox.Focus();
                // DoEvents lets the focus messages be processed before Focused is read.
                Application.DoEvents();
                Assert.True(box.Focused);
            }
        }

        [Fact]
        public void NdTreeView_CheckingANodeSelectsItAloneAndRemovingItClearsTheSelection()
        {
            ndTreeView tree = new ndTreeView();
            ndTreeNode root = tree.Nodes.Add("root", "Backups", true);
            ndTreeNode first = root.ChildNodes.Add("a", "A", false);
            ndTreeNode second = new ndTreeNode("b", "B", false);
            root.ChildNodes.Add(second);
            int raised = 0;
            tree.SelectedIndexChanged += (s, e) => { raised++; Assert.True(e.Node.Checked); };

            // Checking the first node selects it, which is the first raise.
            first.Checked = true;
            // Selecting the second node unchecks the first and raises again; each raise must see
            // its node checked.
            second.Select();
            Assert.Same(second, tree.SelectedNode);
            Assert.False(first.Checked);
            Assert.Equal(2, raised);
            Assert.Same(root, second.ParentNode);
            Assert.Same(root, tree.Nodes["root"]);

            // Removing the selected node leaves the tree with no selection and only one child.
            root.ChildNodes.Remove(second);
            Assert.Null(tree.SelectedNode);
            Assert.Equal(1, root.ChildNodes.Count);
        }
    }
}
