extern alias ImageEdit;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PriviZo.Plugin;
using Xunit;
using ndImageEditPanel = ImageEdit::PriviZo.Plugin.ndImageEditPanel;
using EditState = ImageEdit::PriviZo.Plugin.EditState;

namespace Tests
{
    public class ViewTests
    {
        private static void Mouse(Control control, string handler, MouseButtons button, int x, int y)
        {
            // The handler is looked up on the control's own type, so a protected override there is
            // the one that runs.
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        [Fact]
        public void ImagePanel_ZoomsRotatesFlipsCutsAndGivesBackThePicture()
        {
            Bitmap picture = new Bitmap(200, 100);
            // The red top-left pixel shows where that corner goes after each rotate and flip.
            picture.SetPixel(0, 0, Color.Red);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            picture.Save(file);
            using (Form host = new Form { ClientSize = new Size(400, 300) })
            {
                ndImageEditPanel panel = new ndImageEditPanel { Dock = DockStyle.Fill };
                host.Controls.Add(panel);
                // Showing the host sizes the docked panel to 400 × 300.
                host.Show();
                int reports = 0;
                panel.backInfo += (s, info) => reports++;
                panel.ImgOrigin = Image.FromFile(file);
                Assert.Equal(100, panel.ZoonPersent);
                panel.ZoomIn();
                panel.ZoomOut();
                panel.ZoomOut();
                // The zoom in and the first zoom out cancel; the second zoom out takes 100 to 90.
                Assert.Equal(90, panel.ZoonPersent);
                panel.FitSize();
                // The 200 × 100 picture fits in 400 × 300, so fitting gives 100%.
                Assert.Equal(100, panel.ZoonPersent);

                panel.RotateRight();
                // A quarter turn swaps width and height.
                Assert.Equal(new Size(100, 200), panel.ImgFact.Size);
                panel.RotateLeft();
                panel.FlipX();
                // With the rotation undone, FlipX moves the red pixel from (0, 0) to (199, 0), and
                // FlipY then moves it to (199, 99).
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)panel.ImgFact).GetPixel(199, 0).ToArgb());
                panel.FlipY();
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)panel.ImgFact).GetPixel(199, 99).ToArgb());

                // The picture stands at (100, 100) in the panel; drag over its right half and cut.
                Mouse(panel, "OnMouseDown", MouseButtons.Left, 200, 100);
                Mouse(panel, "OnMouseMove", MouseButtons.Left, 300, 200);
                Mouse(panel, "OnMouseUp", MouseButtons.Left, 300, 200);
                Assert.Equal(EditState.Cutting, panel.ImgEditState);
                panel.ContextMenuStrip.Items["tsmiCut"].PerformClick();
                // The picture is centred at ((400 − 200) / 2, (300 − 100) / 2) = (100, 100), so
                // the drag covers x 100..200 and y 0..100 of it; the cut is 100 × 100, and the red
                // pixel at (199, 99) lands at (99, 99).
                Assert.Equal(new Size(100, 100), panel.ImgFact.Size);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)panel.ImgFact).GetPixel(99, 99).ToArgb());
                // After a cut, the panel is ready for the next one.
                Assert.Equal(EditState.BeginCut, panel.ImgEditState);
                Assert.True(reports >= 8);

                // A second cut with no new selection leaves the picture as it is.
                panel.ContextMenuStrip.Items["tsmiCut"].PerformClick();
                Assert.Equal(new Size(100, 100), panel.ImgFact.Size);
            }
        }

        [Fact]
        public void MonthCalendar_ShowsTheMonthAndReportsTheClickedDay()
        {
            using (Form host = new Form())
            {
                ndMonthCalendar calendar = new ndMonthCalendar { Size = new Size(266, 200), DisplayMonth = new DateTime(2026, 2, 17) };
                host.Controls.Add(calendar);
                host.Show();
                calendar.Refresh();
                DateTime picked = DateTime.MinValue;
                // The handler is attached after DisplayMonth is set, so only the click is caught.
                calendar.SelectionRangeChanged += (s, e) => picked = e.Start;
                // The grid starts on Monday 26 January; the first column is 26..; row 1 col 0 is 2 February.
                Mouse(calendar, "OnMouseDown", MouseButtons.Left, 26 + 5, 24 + 18 + 26 + 5);
                Assert.Equal(new DateTime(2026, 2, 2), picked);
                Assert.Equal(new[] { new DateTime(2026, 2, 2) }, calendar.SelectedDates);

                // A click at the top right moves to the next month, shown from its first day: 17
                // February becomes 1 March.
                Mouse(calendar, "OnMouseDown", MouseButtons.Left, 260, 5);
                Assert.Equal(new DateTime(2026, 3, 1), calendar.DisplayMonth);
            }
        }

        [Fact]
        public void MonthEvent_ListsEachEventOnTheDaysItSpans()
        {
            ndMonthEvent view = new ndMonthEvent { DisplayMonth = new DateTime(2026, 3, 1) };
            view.Items.Add(new ndScheduleListItem("Trip") { StartDate = new DateTime(2026, 3, 9, 8, 0, 0), EndDate = new DateTime(2026, 3, 11, 18, 0, 0) });
            view.Items.Add(new ndScheduleListItem("Dentist") { StartDate = new DateTime(2026, 3, 10, 9, 0, 0), EndDate = new DateTime(2026, 3, 10, 10, 0, 0) });
            // Trip runs from 9 to 11 March, so 10 March lists both, in the order they were added.
            Assert.Equal(new[] { "Trip", "Dentist" }, view.ItemsOn(new DateTime(2026, 3, 10)).Select(i => i.Text));
            Assert.Equal(new[] { "Trip" }, view.ItemsOn(new DateTime(2026, 3, 11)).Select(i => i.Text));
            // Nothing runs on 12 March, after Trip has ended.
            Assert.Empty(view.ItemsOn(new DateTime(2026, 3, 12)));
        }
    }
}
