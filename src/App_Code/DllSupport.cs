using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// The program's wrapper of shell, user32, gdi32 and kernel32 calls. Each member answers its
    /// callers as its Windows namesake does, through .NET where .NET can, so it also works on Mono.
    /// mouse_event, GlobalLock, GlobalUnlock and DocumentProperties only a Windows desktop can
    /// answer: they stay P/Invoke, and mouse_event does nothing elsewhere.
    /// </summary>
    public static class DllSupport
    {
        // Shell parsing names of the virtual folders "Computer" and "Network".
        private const string pathDrives = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
        private const string pathNetwork = "::{F02C1A0D-BE21-4350-88B0-7367FC96EF3C}";
        private static readonly bool bWindows = Path.DirectorySeparatorChar == '\\';

        #region Shell folders
        /// <summary>
        /// The computer (its drives) and the network are virtual folders named by their shell
        /// parsing name; the others are the real folders .NET reports.
        /// </summary>
        public static ShellFolder GetSpecialFolder(CSIDL csidl)
        {
            Environment.SpecialFolder folder = Environment.SpecialFolder.UserProfile;
            switch (csidl)
            {
                case CSIDL.CSIDL_DRIVES: return new ShellFolder(Environment.MachineName, pathDrives);
                case CSIDL.CSIDL_NETWORK: return new ShellFolder("Network", pathNetwork);
                case CSIDL.CSIDL_LOCAL_APPDATA: folder = Environment.SpecialFolder.LocalApplicationData; break;
                case CSIDL.CSIDL_MYPICTURES: folder = Environment.SpecialFolder.MyPictures; break;
                case CSIDL.CSIDL_PERSONAL: folder = Environment.SpecialFolder.Personal; break;
            }
            string path = Environment.GetFolderPath(folder);
            return new ShellFolder(new DirectoryInfo(path).Name, path);
        }

        /// <summary>
        /// ShellFolder items for the sub-folders of path, hidden ones skipped, sorted by name. Under
        /// the computer they are its ready drives ("C:\", or "/" and the other mount points).
        /// </summary>
        public static ArrayList GetFolders(string path)
        {
            ArrayList aFolders = new ArrayList();
            if (path == pathDrives)
            {
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                    if (drive.IsReady) aFolders.Add(new ShellFolder(drive.Name, drive.Name));
                return aFolders;
            }
            try
            {
                DirectoryInfo[] subDirs = new DirectoryInfo(path).GetDirectories();
                Array.Sort(subDirs, (a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase));
                foreach (DirectoryInfo dir in subDirs)
                    if ((dir.Attributes & FileAttributes.Hidden) == 0) aFolders.Add(new ShellFolder(dir.Name, dir.FullName));
            }
            catch
            {
                // A folder that can't be read (or the network) has no sub-folders to show.
            }
            return aFolders;
        }

        private static byte[] iconFolder;
        /// <summary>A 16x16 folder icon, the same for every folder; a new Icon on each call.</summary>
        public static Icon GetSmallIcon(string path)
        {
            if (iconFolder == null)
            {
                using (Bitmap bm = new Bitmap(16, 16, PixelFormat.Format32bppArgb))
                {
                    using (Graphics g = Graphics.FromImage(bm))
                    {
                        g.FillRectangle(Brushes.Goldenrod, 1, 2, 6, 3);
                        g.FillRectangle(Brushes.Gold, 1, 4, 14, 10);
                        g.DrawRectangle(Pens.DarkGoldenrod, 1, 4, 13, 9);
                    }
                    iconFolder = ToIconFile(bm, 1, 1, 32);
                }
            }
            return new Icon(new MemoryStream(iconFolder));
        }
        #endregion

        #region Cursors
        [StructLayout(LayoutKind.Sequential)]
        public struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        // Keeps the built cursors, whose handles the callers wrap without owning them, until DestroyIcon.
        private static readonly ArrayList aCursors = new ArrayList();

        /// <summary>
        /// Puts a copy of the icon's image in hbmColor; its alpha is the mask, so hbmMask stays
        /// zero. DeleteObject frees the copy.
        /// </summary>
        public static bool GetIconInfo(IntPtr hIcon, ref IconInfo info)
        {
            info.fIcon = true;
            info.hbmMask = IntPtr.Zero;
            info.hbmColor = GCHandle.ToIntPtr(GCHandle.Alloc(Icon.FromHandle(hIcon).ToBitmap()));
            return true;
        }

        /// <summary>A cursor (the callers set fIcon false) from hbmColor with the given hotspot.</summary>
        public static IntPtr CreateIconIndirect(ref IconInfo info)
        {
            Bitmap bm = (Bitmap)GCHandle.FromIntPtr(info.hbmColor).Target;
            Cursor cursor = new Cursor(new MemoryStream(ToIconFile(bm, 2, info.xHotspot, info.yHotspot)));
            lock (aCursors) aCursors.Add(cursor);
            return cursor.Handle;
        }

        public static bool DeleteObject(IntPtr hObject)
        {
            GCHandle handle = GCHandle.FromIntPtr(hObject);
            ((Bitmap)handle.Target).Dispose();
            handle.Free();
            return true;
        }

        /// <summary>
        /// Frees a cursor from CreateIconIndirect, or a handle from Bitmap.GetHicon: an HICON on
        /// Windows, an image in libgdiplus.
        /// </summary>
        public static bool DestroyIcon(IntPtr hIcon)
        {
            lock (aCursors)
                foreach (Cursor cursor in aCursors)
                    if (cursor.Handle == hIcon)
                    {
                        aCursors.Remove(cursor);
                        cursor.Dispose();
                        return true;
                    }
            return bWindows ? DestroyIconWin32(hIcon) : GdipDisposeImage(hIcon) == 0;
        }

        [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
        private static extern bool DestroyIconWin32(IntPtr hIcon);
        [DllImport("gdiplus.dll")]
        private static extern int GdipDisposeImage(IntPtr image);

        /// <summary>
        /// An .ico (type 1) or .cur (type 2) file of one 32-bit image. x and y are the hotspot of a
        /// cursor, the planes and bit count of an icon.
        /// </summary>
        private static byte[] ToIconFile(Bitmap bm, short type, int x, int y)
        {
            int w = bm.Width, h = bm.Height, maskStride = (w + 31) / 32 * 4;
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write((short)0); bw.Write(type); bw.Write((short)1);
            bw.Write((byte)w); bw.Write((byte)h); bw.Write((short)0);
            bw.Write((short)x); bw.Write((short)y); bw.Write(40 + (w * 4 + maskStride) * h); bw.Write(22);
            // BITMAPINFOHEADER of double height: colour rows, then AND-mask rows, both bottom-up.
            bw.Write(40); bw.Write(w); bw.Write(h * 2); bw.Write((short)1); bw.Write((short)32);
            bw.Write(0); bw.Write((w * 4 + maskStride) * h); bw.Write(0L); bw.Write(0L);
            for (int row = h - 1; row >= 0; row--)
                for (int col = 0; col < w; col++) bw.Write(bm.GetPixel(col, row).ToArgb());
            for (int row = h - 1; row >= 0; row--)
            {
                byte[] mask = new byte[maskStride];
                for (int col = 0; col < w; col++)
                    if (bm.GetPixel(col, row).A == 0) mask[col / 8] |= (byte)(0x80 >> (col % 8));
                bw.Write(mask);
            }
            return ms.ToArray();
        }
        #endregion

        #region Keyboard and mouse
        // Keys down, from the key messages that reach the program's message loop.
        private static readonly Hashtable keysDown = new Hashtable();

        static DllSupport()
        {
            Application.AddMessageFilter(new KeyStateFilter());
        }

        private class KeyStateFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                // WM_KEYDOWN / WM_SYSKEYDOWN and WM_KEYUP / WM_SYSKEYUP
                if (m.Msg == 0x100 || m.Msg == 0x104) keysDown[(int)m.WParam & 0xFFFF] = true;
                else if (m.Msg == 0x101 || m.Msg == 0x105) keysDown.Remove((int)m.WParam & 0xFFFF);
                return false;
            }
        }

        /// <summary>Negative (high bit set) while the key is down.</summary>
        public static short GetAsyncKeyState(Keys vKey)
        {
            Keys modifier = vKey == Keys.ShiftKey ? Keys.Shift : vKey == Keys.ControlKey ? Keys.Control : vKey == Keys.Menu ? Keys.Alt : Keys.None;
            bool bDown = modifier != Keys.None ? (Control.ModifierKeys & modifier) != 0 : keysDown.ContainsKey((int)vKey);
            return (short)(bDown ? -32768 : 0);
        }

        /// <summary>Synthesises mouse input at the cursor; only a Windows desktop can, elsewhere nothing happens.</summary>
        public static void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo)
        {
            if (bWindows) mouse_event_Win32(dwFlags, dx, dy, dwData, dwExtraInfo);
        }

        [DllImport("user32.dll", EntryPoint = "mouse_event")]
        private static extern void mouse_event_Win32(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);
        #endregion

        #region System and printer
        public enum ProcessorArchitecture : ushort
        {
            PROCESSOR_ARCHITECTURE_INTEL = 0,
            PROCESSOR_ARCHITECTURE_AMD64 = 9
        }

        public struct SYSTEM_INFO
        {
            public ProcessorArchitecture wProcessorArchitecture;
        }

        /// <summary>Only the architecture is filled: 64-bit when the operating system is.</summary>
        public static void GetNativeSystemInfo(ref SYSTEM_INFO info)
        {
            info.wProcessorArchitecture = Environment.Is64BitOperatingSystem
                ? ProcessorArchitecture.PROCESSOR_ARCHITECTURE_AMD64 : ProcessorArchitecture.PROCESSOR_ARCHITECTURE_INTEL;
        }

        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalLock(IntPtr hMem);
        [DllImport("kernel32.dll")]
        public static extern bool GlobalUnlock(IntPtr hMem);
        [DllImport("winspool.drv", CharSet = CharSet.Auto)]
        public static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);
        #endregion
    }
}
