/*
 * Exposes the Windows shell32 Shell_NotifyIcon function to managed code, which adds, changes or
 * removes notification-area icons.
 */
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{

  using System.Runtime.InteropServices;
  using System.Security;

  sealed class ShellAPI
  {
    /// <summary>
    /// SetLastError lets callers read Marshal.GetLastWin32Error after a false result, and [In]
    /// marshals the icon data toward the shell only.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "Shell_NotifyIcon", CharSet =
     CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
    extern internal static LongBool Shell_NotifyIcon(uint dwMessage, [In]
      ref
      _NOTIFYICONDATA lpData
      );

  }
}
