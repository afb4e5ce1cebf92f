/*
 * Static helpers for a balloon tip over a control, copying a structure to and from its marshalled
 * bytes, printing bytes as space-separated hex, and appending timestamped entries to a log file in
 * the startup folder.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FontMaker
{
    public static class Common
    {
        #region 提示类型 TipType
        public enum TipType
        {
            /// <summary>
            /// Each TipType value equals a ToolTipIcon value, so ShowTip can cast between them
            /// directly.
            /// </summary>
            Info = ToolTipIcon.Info
        }
        #endregion

        #region 在控件处显示气泡提示 ShowTip
        public static void ShowTip(Control ctl, TipType tipType, string sTip)
        {
            ToolTip toolTip = new ToolTip();
            toolTip.IsBalloon = true;
            toolTip.ToolTipIcon = (ToolTipIcon)tipType;
            // The position is relative to the control, so the balloon points at its centre and
            // closes after 3000 ms.
            toolTip.Show(sTip, ctl, ctl.Width / 2, ctl.Height / 2, 3000);
        }
        #endregion

        #region 结构体转换为字节数组 ObjectToBytes
        public static byte[] ObjectToBytes(object obj)
        {
            // The size is the unmanaged layout size, so the byte array matches the structure's
            // marshalled layout and not its managed size.
            int iSize = Marshal.SizeOf(obj);
            byte[] abtBytes = new byte[iSize];
            IntPtr ptr = Marshal.AllocHGlobal(iSize);
            try
            {
                // The buffer was just allocated, so there is no old structure to destroy first.
                Marshal.StructureToPtr(obj, ptr, false);
                Marshal.Copy(ptr, abtBytes, 0, iSize);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return abtBytes;
        }
        #endregion

        #region 字节数组转换为结构体 BytesToObject
        public static object BytesToObject(byte[] abtBytes, Type type)
        {
            int iSize = Marshal.SizeOf(type);
            IntPtr ptr = Marshal.AllocHGlobal(iSize);
            try
            {
                // abtBytes must hold at least iSize bytes or Marshal.Copy throws; extra bytes are
                // ignored.
                Marshal.Copy(abtBytes, 0, ptr, iSize);
                return Marshal.PtrToStructure(ptr, type);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
        #endregion

        #region 字节数组转换为十六进制字符串 BytesToHexStr
        public static string BytesToHexStr(byte[] abtBytes, int iLen)
        {
            // For example, the bytes 0x0F and 0xA0 with iLen 2 give "0F A0".
            return BitConverter.ToString(abtBytes, 0, iLen).Replace('-', ' ');
        }
        #endregion

        #region 写入日志文件 WriteFileLog
        public static void WriteFileLog(string sLog)
        {
            File.AppendAllText(Path.Combine(Application.StartupPath, "FontMaker.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n" + sLog + "\r\n");
        }
        #endregion
    }
}
