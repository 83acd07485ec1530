using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using static MouseMetrics.MouseModule;

namespace MouseMetrics.Tests
{
    public class MouseModuleTests
    {
        [Theory]
        [InlineData(5, 5, "Center")]
        [InlineData(5, 1, "Up")]
        [InlineData(5, 9, "Down")]
        [InlineData(1, 5, "Left")]
        [InlineData(9, 5, "Right")]
        [InlineData(1, 1, "UpLeft")]
        [InlineData(9, 1, "UpRight")]
        [InlineData(1, 9, "DownLeft")]
        [InlineData(9, 9, "DownRight")]
        public void GetMouseDirectionTellsWhereTheMouseWent(int x, int y, string expected)
        {
            Assert.Equal(expected, GetMouseDirection(new POINT { X = x, Y = y }, new POINT { X = 5, Y = 5 }).ToString());
        }

        private static MainForm ShownForm()
        {
            MainForm form = new MainForm();
            form.Show();
            lastPoint = new POINT();
            return form;
        }

        private static void Move(int x, int y)
        {
            IntPtr hook = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MSLLHOOKSTRUCT)));
            Marshal.StructureToPtr(new MSLLHOOKSTRUCT { pt = new POINT { X = x, Y = y } }, hook, false);
            mouseProc(0, (IntPtr)WM_MOUSEMOVE, hook);
            Application.DoEvents();
        }

        [Fact]
        public void MovesThroughTheHookAddUpOnTheForm()
        {
            MainForm form = ShownForm();
            float session = totalDistance, allTime = totalDistanceAllTime;
            Move(96, 0);
            Move(96, 96);
            Assert.Equal(5.08, totalDistance - session, 3);
            Assert.Equal(5.08, totalDistanceAllTime - allTime, 3);
            Assert.StartsWith("Direction: Down", form.Controls[0].Text);
            Assert.EndsWith($"session: {totalDistance:0.00} cm\nAll time: {totalDistanceAllTime:0.00} cm", form.Controls[0].Text);
            form.Close();
        }

        [Fact]
        public void AllTimeDistanceOutlastsTheForm()
        {
            MainForm form = ShownForm();
            Move(0, 96);
            float allTime = totalDistanceAllTime;
            form.Close();
            totalDistanceAllTime = 0;
            ShownForm().Close();
            Assert.Equal(allTime, totalDistanceAllTime);
        }
    }
}
