using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace MouseMetrics
{
    [StandardModule]
    internal sealed class MouseModule
    {
        public delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        public const int WH_MOUSE_LL = 14;
        public const int WM_LBUTTONDOWN = 513;
        public const int WM_RBUTTONDOWN = 516;
        public const int WM_MOUSEMOVE = 512;
        public const int WM_MBUTTONDOWN = 519;
        public const int WM_MOUSEWHEEL = 522;
        public const int WM_LBUTTONUP = 514;
        public const int WM_MBUTTONUP = 520;
        public const int WM_RBUTTONUP = 517;
        public static MouseModule.HookProc mouseProc;
        public static IntPtr hookHandle = IntPtr.Zero;
        public static POINT lastPoint;
        public static Stopwatch lastTime;

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetModuleHandle(string lpModuleName);

        public struct MSLLHOOKSTRUCT
        {
            public POINT pt;
            public int mouseData;
            public int flags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        public struct POINT
        {
            public int X;
            public int Y;
        }

        public enum MouseDirection
        {
            Center,
            Up,
            Down,
            Left,
            Right,
            UpLeft,
            UpRight,
            DownLeft,
            DownRight
        }

        // 96 DPI is a standard resolution for screens these days.
        public const double DPI = 96.0;

        public const double cmPerInch = 2.54, cmPerPixel = cmPerInch / DPI;

        public static float totalDistance = 0, totalDistanceAllTime = 0;

        /**************************************************/
        /***                                            ***/
        /***   Calculates the direction of mouse travel ***/
        /***                                            ***/
        /**************************************************/

        public static MouseDirection GetMouseDirection(POINT currentPoint, POINT lastPoint)
        {
            int deltaX = checked(currentPoint.X - lastPoint.X);
            int deltaY = checked(currentPoint.Y - lastPoint.Y);

            // Check if the mouse has moved
            if (deltaX == 0 && deltaY == 0)
            {
                return MouseDirection.Center;
            }
            else if (deltaX == 0 && deltaY < 0)
            {
                return MouseDirection.Up;
            }
            else if (deltaX == 0 && deltaY > 0)
            {
                return MouseDirection.Down;
            }
            else if (deltaX < 0 && deltaY == 0)
            {
                return MouseDirection.Left;
            }
            else if (deltaX > 0 && deltaY == 0)
            {
                return MouseDirection.Right;
            }
            else if (deltaX < 0 && deltaY < 0)
            {
                return MouseDirection.UpLeft;
            }
            else if (deltaX > 0 && deltaY < 0)
            {
                return MouseDirection.UpRight;
            }
            else if (deltaX < 0 && deltaY > 0)
            {
                return MouseDirection.DownLeft;
            }
            else if (deltaX > 0 && deltaY > 0)
            {
                return MouseDirection.DownRight;
            }
            else
            {
                return MouseDirection.Center;
            }
        }

        public static float lastTravel = 0;
    }
}
