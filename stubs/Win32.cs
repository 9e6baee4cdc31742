// Stand-in for Win32's GetDC, GetDeviceCaps and ReleaseDC (user32/gdi32), which Mono on Linux
// lacks. The device context only holds the screen's DPI, read through System.Drawing.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace LicenseWizard
{
    public struct DeviceContext
    {
        public int m_dpiX;
        public int m_dpiY;
    }

    static partial class Module1
    {
        private const int LOGPIXELSX = 88;
        private const int LOGPIXELSY = 90;

        //---------------------------------------------------------------------------------
        // Only the whole screen (a null window) is served.
        public static unsafe DeviceContext* GetDC(void* hWnd)
        {
            DeviceContext* hdc = (DeviceContext*)Marshal.AllocHGlobal(sizeof(DeviceContext));
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                hdc->m_dpiX = (int)graphics.DpiX;
                hdc->m_dpiY = (int)graphics.DpiY;
            }
            return hdc;
        }

        //---------------------------------------------------------------------------------
        public static unsafe int GetDeviceCaps(DeviceContext* hdc, int index)
        {
            switch (index)
            {
                case LOGPIXELSX:
                    return hdc->m_dpiX;
                case LOGPIXELSY:
                    return hdc->m_dpiY;
                default:
                    return 0;
            }
        }

        //---------------------------------------------------------------------------------
        public static unsafe int ReleaseDC(void* hWnd, DeviceContext* hdc)
        {
            Marshal.FreeHGlobal((IntPtr)hdc);
            return 1;
        }
    }
}
