using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static MouseMetrics.MouseModule;

namespace MouseMetrics
{
    public class MainForm : Form
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill };
        private readonly string allTimeFile = Path.Combine(Application.UserAppDataPath, "totalDistanceAllTime.txt");

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = "MouseMetrics";
            Controls.Add(label);
            if (File.Exists(allTimeFile))
            {
                totalDistanceAllTime = float.Parse(File.ReadAllText(allTimeFile));
            }
            lastPoint = new POINT { X = Cursor.Position.X, Y = Cursor.Position.Y };
            lastTime = Stopwatch.StartNew();
            mouseProc = HookCallback;
            hookHandle = SetWindowsHookEx(WH_MOUSE_LL, mouseProc, GetModuleHandle(typeof(MainForm).Module.Name), 0);
        }

        private IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0 && wParam.ToInt32() == WM_MOUSEMOVE)
            {
                POINT point = ((MSLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(MSLLHOOKSTRUCT))).pt;
                lastTravel = (float)(Math.Sqrt(Math.Pow(point.X - lastPoint.X, 2) + Math.Pow(point.Y - lastPoint.Y, 2)) * cmPerPixel);
                totalDistance += lastTravel;
                totalDistanceAllTime += lastTravel;
                string text = $"Direction: {GetMouseDirection(point, lastPoint)}\nSpeed: {lastTravel / lastTime.Elapsed.TotalSeconds:0.00} cm/s\nThis session: {totalDistance:0.00} cm\nAll time: {totalDistanceAllTime:0.00} cm";
                BeginInvoke((Action)(() => label.Text = text));
                lastPoint = point;
                lastTime.Restart();
            }
            return CallNextHookEx(hookHandle, nCode, wParam, lParam);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            UnhookWindowsHookEx(hookHandle);
            File.WriteAllText(allTimeFile, totalDistanceAllTime.ToString("R"));
            base.OnFormClosed(e);
        }

        [STAThread]
        public static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
