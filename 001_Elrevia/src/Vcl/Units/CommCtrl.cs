/*
 * Wraps the Windows common controls library: direct P/Invoke entry points into comctl32.dll for
 * initialization and image lists, plus helpers that drive tree-view and tab controls by sending
 * window messages. Helpers with plain integer arguments go through Windows.SendMessage. Helpers
 * that carry a structure go through Messages.SendStructMessage. When the control must fill the
 * structure in, they use Messages.SendGetStructMessage, and the boxed reply is copied back into
 * the caller's ref parameter. The message helpers that return LongBool turn a nonzero reply into
 * -1 and zero into 0. The static constructor runs the class constructors of the units this one
 * relies on before any member here is used.
 */
namespace Elrevia.Vcl.Units
{
	using Elrevia.Vcl.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using System;
	using System.Security;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Holds only static members, so callers reach every entry point and helper through the class
	/// name. Image list handles are carried as int and window, bitmap, icon and device context
	/// handles as uint, with attributes marking which kind of handle each parameter holds.
	/// </summary>
	internal sealed class CommCtrl
	{
		/// <summary>
		/// Takes no arguments and returns nothing, so a failed load surfaces only as an exception
		/// from the marshaller, not as a result value.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="InitCommonControls", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern void InitCommonControls();
		
		/// <summary>
		/// Declared with a leading underscore so that callers go through the wrapper below, which
		/// turns any exception into a false result. SetLastError is set, so
		/// Marshal.GetLastWin32Error reports the native error code after the call.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="InitCommonControlsEx", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool _InitCommonControlsEx(ref tagINITCOMMONCONTROLSEX ICC);
		
		/// <summary>
		/// ICC is passed by ref because the native function takes a pointer to the structure, and
		/// the caller's copy is the one handed across.
		/// </summary>
		internal static LongBool InitCommonControlsEx(ref tagINITCOMMONCONTROLSEX ICC)
		{
			
			try
			{
				return _InitCommonControlsEx(ref ICC);
			}
			catch (global::System.Exception e)
			{
				// A non-CLS exception arrives wrapped, so it is unwrapped here to keep the stored
				// value the same as the object that was originally thrown.
				// The exception is published in the shared ExceptObject slot only while the
				// failure value is built, then cleared. No exception ever leaves this method;
				// callers see only a false result.
				Elrevia.Delphi.Units.System.ExceptObject = e is RuntimeWrappedException ? ((RuntimeWrappedException) e).WrappedException : e;
				// Casting 0 to LongBool yields the false value returned to the caller; the
				// exception object itself is not returned.
				LongBool Result = (LongBool) 0;
				Elrevia.Delphi.Units.System.ExceptObject = null;
				return Result;
			}
		}
		
		/// <summary>
		/// Returns the new image list as an int handle; the other image list entry points here take
		/// that same int back as their first argument.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_Create", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern int ImageList_Create(int CX, int CY, uint Flags, int Initial, int Grow);
		
		/// <summary>
		/// The handle passed here must have come from ImageList_Create, ImageList_LoadImage,
		/// ImageList_Read or a drag-image call; after it returns, that int must not be passed to
		/// the other entry points again.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_Destroy", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_Destroy(int ImageList);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_GetImageCount", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern int ImageList_GetImageCount(int ImageList);
		
		/// <summary>
		/// Image and Mask are bitmap handles marshalled as uint; the returned int is the index of
		/// the first image added.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_Add", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern int ImageList_Add(int ImageList, [HBITMAP] uint Image, [HBITMAP] uint Mask);
		
		/// <summary>
		/// Index selects the slot to overwrite; ImageList_AddIcon below reuses this entry with an
		/// index of -1 to append instead.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_ReplaceIcon", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern int ImageList_ReplaceIcon(int ImageList, int Index, [HICON] uint Icon);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_SetBkColor", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern uint ImageList_SetBkColor(int ImageList, uint ClrBk);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_GetBkColor", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern uint ImageList_GetBkColor(int ImageList);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_SetOverlayImage", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_SetOverlayImage(int ImageList, int Image, int Overlay);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_Draw", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_Draw(int ImageList, int Index, [HDC] uint Dest, int X, int Y, uint Style);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_Replace", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_Replace(int ImageList, int Index, [HBITMAP] uint Image, [HBITMAP] uint Mask);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_DrawEx", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_DrawEx(int ImageList, int Index, [HDC] uint Dest, int X, int Y, int DX, int DY, uint Bk, uint Fg, uint Style);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_Remove", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_Remove(int ImageList, int Index);
		
		/// <summary>
		/// The uint result is marked as an icon handle, so the caller owns a new icon built from
		/// the image at Index.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_GetIcon", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		[return: HICON]
		internal static extern uint ImageList_GetIcon(int ImageList, int Index, uint Flags);
		
		/// <summary>
		/// CharSet.Auto lets the marshaller pick the string encoding that matches the platform for
		/// the resource name in Bmp.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_LoadImage", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern int ImageList_LoadImage(int Instance, string Bmp, int CX, int Grow, uint Mask, uint pType, uint Flags);
		
		/// <summary>
		/// A second overload of the same native entry point, taking the resource as a numeric
		/// identifier in BmpID instead of a name string, so both forms call one export.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_LoadImage", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern int ImageList_LoadImage(int Instance, uint BmpID, int CX, int Grow, uint Mask, uint pType, uint Flags);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_BeginDrag", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_BeginDrag(int ImageList, int Track, int XHotSpot, int YHotSpot);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_EndDrag", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_EndDrag();
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_DragEnter", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_DragEnter([HWND] uint LockWnd, int X, int Y);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_DragLeave", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_DragLeave([HWND] uint LockWnd);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_DragMove", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_DragMove(int X, int Y);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_DragShowNolock", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_DragShowNolock(LongBool Show);
		
		/// <summary>
		/// Both points are filled by the native side through out parameters; the int result is the
		/// handle of the image list used for dragging.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_GetDragImage", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern int ImageList_GetDragImage(out TPoint Point, out TPoint HotSpot);
		
		/// <summary>
		/// The int result is marked as an HRESULT, so a negative value signals failure rather than
		/// a handle or count.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_WriteEx", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		[return: HRESULT]
		internal static extern int ImageList_WriteEx(int ImageList, uint Flags, IStream Stream);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_Read", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern int ImageList_Read(IStream Stream);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_Write", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_Write(int ImageList, IStream Stream);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_GetIconSize", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_GetIconSize(int ImageList, out int CX, out int CY);
		
		[DllImport("comctl32.dll", EntryPoint="ImageList_SetIconSize", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_SetIconSize(int ImageList, int CX, int CY);
		
		/// <summary>
		/// ImageInfo is an out parameter, so the marshaller allocates the structure and the native
		/// side fills it; its contents are only meaningful when the result is true.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_GetImageInfo", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ImageList_GetImageInfo(int ImageList, int Index, out _IMAGEINFO ImageInfo);
		
		/// <summary>
		/// Each field is declared with one of the structure or delegate types this class works with
		/// and is named after another spelling of that type. For example, tagTVITEM appears as
		/// TTVItem, TV_ITEM and _TV_ITEM, and tagNMTTDISPINFOW also appears under the TOOLTIPTEXTW
		/// names. All of them are private static fields holding default values.
		/// </summary>
		private static class TypeAliases
		{
			private static global::System.IntPtr HPropSheetPage;
			
			private static tagINITCOMMONCONTROLSEX tagINITCOMMONCONTROLSEX;
			
			private static tagINITCOMMONCONTROLSEX TInitCommonControlsEx;
			
			private static tagNMCUSTOMDRAWINFO tagNMCUSTOMDRAWINFO;
			
			private static tagNMCUSTOMDRAWINFO TNMCustomDraw;
			
			private static _IMAGEINFO _IMAGEINFO;
			
			private static _IMAGEINFO TImageInfo;
			
			private static _IMAGEINFO IMAGEINFO;
			
			private static _TBBUTTON _TBBUTTON;
			
			private static _TBBUTTON TTBButton;
			
			private static _NMTBCUSTOMDRAW _NMTBCUSTOMDRAW;
			
			private static _NMTBCUSTOMDRAW TNMTBCustomDraw;
			
			private static tagTBADDBITMAP tagTBADDBITMAP;
			
			private static tagTBADDBITMAP TTBAddBitmap;
			
			private static tagTBADDBITMAP TBADDBITMAP;
			
			private static tagTBSAVEPARAMS tagTBSAVEPARAMS;
			
			private static tagTBSAVEPARAMS TTBSaveParams;
			
			private static tagTBSAVEPARAMS TBSAVEPARAMS;
			
			private static TBREPLACEBITMAP TBREPLACEBITMAP;
			
			private static TBREPLACEBITMAP TTBReplaceBitmap;
			
			private static TBBUTTONINFO TBBUTTONINFO;
			
			private static TBBUTTONINFO TTBButtonInfo;
			
			private static tagNMTOOLBAR tagNMTOOLBAR;
			
			private static tagNMTOOLBAR TNMToolBar;
			
			private static tagNMTTDISPINFOW tagNMTTDISPINFOW;
			
			private static tagNMTTDISPINFOW TNMTTDispInfoW;
			
			private static tagNMTTDISPINFOW tagTOOLTIPTEXTW;
			
			private static tagNMTTDISPINFOW TOOLTIPTEXTW;
			
			private static tagNMTTDISPINFOW TToolTipTextW;
			
			private static global::System.IntPtr HTREEITEM;
			
			private static tagTVITEM tagTVITEM;
			
			private static tagTVITEM _TV_ITEM;
			
			private static tagTVITEM TTVItem;
			
			private static tagTVITEM TV_ITEM;
			
			private static tagTVITEMEX tagTVITEMEX;
			
			private static tagTVITEMEX TTVItemEx;
			
			private static tagTVINSERTSTRUCT tagTVINSERTSTRUCT;
			
			private static tagTVINSERTSTRUCT _TV_INSERTSTRUCT;
			
			private static tagTVINSERTSTRUCT TTVInsertStruct;
			
			private static tagTVINSERTSTRUCT TV_INSERTSTRUCT;
			
			private static tagTVHITTESTINFO tagTVHITTESTINFO;
			
			private static tagTVHITTESTINFO _TV_HITTESTINFO;
			
			private static tagTVHITTESTINFO TTVHitTestInfo;
			
			private static tagTVHITTESTINFO TV_HITTESTINFO;
			
			private static PFNTVCOMPARE PFNTVCOMPARE;
			
			private static PFNTVCOMPARE TTVCompare;
			
			private static tagTVSORTCB tagTVSORTCB;
			
			private static tagTVSORTCB _TV_SORTCB;
			
			private static tagTVSORTCB TTVSortCB;
			
			private static tagTVSORTCB TV_SORTCB;
			
			private static tagNMTREEVIEW tagNMTREEVIEW;
			
			private static tagNMTREEVIEW _NM_TREEVIEW;
			
			private static tagNMTREEVIEW TNMTreeView;
			
			private static tagNMTREEVIEW NM_TREEVIEW;
			
			private static tagTVDISPINFO tagTVDISPINFO;
			
			private static tagTVDISPINFO _TV_DISPINFO;
			
			private static tagTVDISPINFO TTVDispInfo;
			
			private static tagTVDISPINFO TV_DISPINFO;
			
			private static tagNMTVCUSTOMDRAW tagNMTVCUSTOMDRAW;
			
			private static tagNMTVCUSTOMDRAW TNMTVCustomDraw;
			
			private static tagTCITEM tagTCITEM;
			
			private static tagTCITEM _TC_ITEM;
			
			private static tagTCITEM TTCItem;
			
			private static tagTCITEM TC_ITEM;
			
			private static tagTCHITTESTINFO tagTCHITTESTINFO;
			
			private static tagTCHITTESTINFO _TC_HITTESTINFO;
			
			private static tagTCHITTESTINFO TTCHitTestInfo;
			
			private static tagTCHITTESTINFO TC_HITTESTINFO;
			
			private static TTCMAdjustRect TTCMAdjustRect;
			
			private static TWMNotifyTLB TWMNotifyTLB;
			
			private static TWMNotifyTV TWMNotifyTV;
		}
		
		/// <summary>
		/// Style, state, hit-test and custom-draw flags are single bits within their group, so
		/// callers combine them with bitwise OR and test them with AND.
		/// </summary>
		internal const int ICC_TREEVIEW_CLASSES = 0x0002;
		internal const int I_IMAGECALLBACK = -1;
		internal const int CDDS_PREPAINT = 0x0001;
		internal const int CDDS_POSTPAINT = 0x0002;
		internal const int CDDS_PREERASE = 0x0003;
		internal const int CDDS_POSTERASE = 0x0004;
		/// <summary>
		/// Combines with the draw-stage values above by OR; for example CDDS_ITEM | CDDS_PREPAINT
		/// is 0x10001.
		/// </summary>
		internal const int CDDS_ITEM = 0x00010000;
		internal const int CDIS_SELECTED = 0x0001;
		internal const int CDRF_NEWFONT = 0x0002;
		internal const int CDRF_SKIPDEFAULT = 0x0004;
		internal const int CDRF_NOTIFYPOSTPAINT = 0x0010;
		internal const int CDRF_NOTIFYITEMDRAW = 0x0020;
		internal const int CDRF_NOTIFYPOSTERASE = 0x0040;
		internal const int TVCDRF_NOIMAGES = 0x00010000;
		internal const int TVS_HASBUTTONS = 0x0001;
		internal const int TVS_HASLINES = 0x0002;
		internal const int TVS_LINESATROOT = 0x0004;
		internal const int TVS_EDITLABELS = 0x0008;
		internal const int TVS_DISABLEDRAGDROP = 0x0010;
		internal const int TVS_SHOWSELALWAYS = 0x0020;
		internal const int TVS_NOTOOLTIPS = 0x0080;
		internal const int TVS_TRACKSELECT = 0x0200;
		internal const int TVS_SINGLEEXPAND = 0x0400;
		internal const int TVS_FULLROWSELECT = 0x1000;
		internal const int TVIF_TEXT = 0x0001;
		internal const int TVIF_IMAGE = 0x0002;
		internal const int TVIF_PARAM = 0x0004;
		internal const int TVIF_STATE = 0x0008;
		internal const int TVIF_HANDLE = 0x0010;
		internal const int TVIF_SELECTEDIMAGE = 0x0020;
		internal const int TVIF_CHILDREN = 0x0040;
		internal const int TVIS_FOCUSED = 0x0001;
		internal const int TVIS_SELECTED = 0x0002;
		internal const int TVIS_CUT = 0x0004;
		internal const int TVIS_DROPHILITED = 0x0008;
		internal const int TVIS_EXPANDED = 0x0020;
		/// <summary>
		/// Both masks cover four-bit fields inside the item state. IndexToOverlayMask and
		/// IndexToStateImageMask below shift an index into the overlay and state-image fields.
		/// </summary>
		internal const int TVIS_OVERLAYMASK = 0x0F00;
		internal const int TVIS_STATEIMAGEMASK = 0xF000;
		/// <summary>
		/// The unchecked cast keeps the bit pattern 0xFFFF0000, which as an int is -65536. That is
		/// the literal TreeView_DeleteAllItems sends as its item argument.
		/// </summary>
		internal const int TVI_ROOT = unchecked((int)0xFFFF0000);
		internal const int TVE_COLLAPSE = 0x0001;
		internal const int TVE_EXPAND = 0x0002;
		internal const int TVE_COLLAPSERESET = 0x8000;
		internal const int TVSIL_NORMAL = 0;
		internal const int TVSIL_STATE = 2;
		internal const int TVHT_NOWHERE = 0x0001;
		internal const int TVHT_ONITEMICON = 0x0002;
		internal const int TVHT_ONITEMLABEL = 0x0004;
		internal const int TVHT_ONITEMINDENT = 0x0008;
		internal const int TVHT_ONITEMBUTTON = 0x0010;
		internal const int TVHT_ONITEMRIGHT = 0x0020;
		internal const int TVHT_ONITEMSTATEICON = 0x0040;
		/// <summary>
		/// Evaluates to 0x02 | 0x04 | 0x40 = 0x46, so a hit-test result matches it when the point
		/// is on the icon, the label or the state icon.
		/// </summary>
		internal const int TVHT_ONITEM = TVHT_ONITEMICON | TVHT_ONITEMLABEL | TVHT_ONITEMSTATEICON;
		internal const int TVHT_ABOVE = 0x0100;
		internal const int TVHT_BELOW = 0x0200;
		internal const int TVHT_TORIGHT = 0x0400;
		internal const int TVHT_TOLEFT = 0x0800;
		/// <summary>
		/// A static readonly IntPtr rather than a const, because C# cannot declare IntPtr
		/// constants; its value is the pointer -1.
		/// </summary>
		internal static readonly IntPtr LPSTR_TEXTCALLBACK = (IntPtr)(-1);
		
		/// <summary>
		/// Forces the listed units' class constructors to run in this fixed order before this
		/// class's members are used, so their static state is already set up by the time any helper
		/// sends a message.
		/// </summary>
		static CommCtrl()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
			indebug();
		}
		
		/// <summary>
		/// Returns the index ImageList_ReplaceIcon reports for the icon placed by an index of -1.
		/// </summary>
		internal static int ImageList_AddIcon(int ImageList, [HICON] uint Icon)
		{
			return ImageList_ReplaceIcon(ImageList, - 1, Icon);
		}
		
		/// <summary>
		/// Shifts the index into bits 8 to 11; for example 3 becomes 0x300, which lies inside
		/// TVIS_OVERLAYMASK. Indexes 0 to 15 stay within the mask; larger ones spill into the bits
		/// above it.
		/// </summary>
		internal static int IndexToOverlayMask(int Index)
		{
			return Index << 8;
		}
		
		/// <summary>
		/// Shifts into bits 12 to 15; for example 2 becomes 0x2000, inside TVIS_STATEIMAGEMASK.
		/// Only values 0 to 15 fit in that field.
		/// </summary>
		internal static int IndexToStateImageMask(int I)
		{
			return I << 12;
		}
		
		/// <summary>
		/// The structure is passed by value as input only; the reply, the handle of the inserted
		/// item, is cast straight to IntPtr.
		/// </summary>
		internal static IntPtr TreeView_InsertItem([HWND] uint hwnd, [In] tagTVINSERTSTRUCT lpis)
		{
			IntPtr Result;
			// The message number is chosen from the system's default character size on every call:
			// 4352 when it is one byte, 4402 otherwise. The structure goes with the message either
			// way.
			if (Marshal.SystemDefaultCharSize == 1)
			{
				Result = (IntPtr) Messages.SendStructMessage(hwnd, 4352, 0, lpis);
			}
			else
			{
				Result = (IntPtr) Messages.SendStructMessage(hwnd, 4402, 0, lpis);
			}
			return Result;
		}
		
		/// <summary>
		/// The item handle is narrowed to a 32-bit lParam with unchecked casts, so no overflow
		/// exception is raised; bits above 32 are not passed. A reply of 5, for example, becomes
		/// -(1), which is a true LongBool of -1.
		/// </summary>
		internal static LongBool TreeView_DeleteItem([HWND] uint hwnd, IntPtr hitem)
		{
			return (LongBool) (- (Windows.SendMessage(hwnd, 4353, 0, unchecked((int) (long) hitem)) != 0 ? 1 : 0));
		}
		
		internal static LongBool TreeView_DeleteAllItems([HWND] uint hwnd)
		{
			// Sends -65536, the same value as TVI_ROOT, as the item, with the same message number
			// TreeView_DeleteItem uses, and maps the reply to a LongBool in the same way.
			return (LongBool) (- (Windows.SendMessage(hwnd, 4353, 0, - 65536) != 0 ? 1 : 0));
		}
		
		/// <summary>
		/// code goes through unchanged as wParam; TVE_EXPAND, TVE_COLLAPSE and TVE_COLLAPSERESET
		/// above are the values declared for it here.
		/// </summary>
		internal static LongBool TreeView_Expand([HWND] uint hwnd, IntPtr hitem, int code)
		{
			return (LongBool) (- (Windows.SendMessage(hwnd, 4354, code, unchecked((int) (long) hitem)) != 0 ? 1 : 0));
		}
		
		internal static LongBool TreeView_GetItemRect([HWND] uint hwnd, IntPtr hitem, ref TRect prc, LongBool code)
		{
			// The item handle is written into the rectangle's first field before sending, so the
			// item identity travels inside the buffer. Because the whole box is copied back into
			// prc afterwards, Left ends up holding whatever the reply put there.
			prc.Left = unchecked((int) (long) hitem);
			// The LongBool code goes through unchanged as the wParam, so true arrives as -1 rather
			// than 1.
			// The struct is boxed so the helper can write the reply into it, then unboxed back
			// into prc. Without the copy back, the caller would never see the result.
			object Box = prc;
			int Reply = Messages.SendGetStructMessage(hwnd, 4356, unchecked((int) code), ref Box, true);
			prc = (TRect) Box;
			return (LongBool) (- (Reply != 0 ? 1 : 0));
		}
		
		/// <summary>
		/// The int reply is reinterpreted as uint without a check.
		/// </summary>
		internal static uint TreeView_GetCount([HWND] uint hwnd)
		{
			return (uint) Windows.SendMessage(hwnd, 4357, 0, 0);
		}
		
		internal static uint TreeView_GetIndent([HWND] uint hwnd)
		{
			return (uint) Windows.SendMessage(hwnd, 4358, 0, 0);
		}
		
		internal static LongBool TreeView_SetIndent([HWND] uint hwnd, int indent)
		{
			return (LongBool) (- (Windows.SendMessage(hwnd, 4359, indent, 0) != 0 ? 1 : 0));
		}
		
		/// <summary>
		/// iImage is the wParam and himl the lParam; TVSIL_NORMAL (0) and TVSIL_STATE (2) above are
		/// the values declared for iImage. The raw reply is returned as an int image list handle.
		/// </summary>
		internal static int TreeView_SetImageList([HWND] uint hwnd, int himl, int iImage)
		{
			return Windows.SendMessage(hwnd, 4361, iImage, himl);
		}
		
		/// <summary>
		/// All the navigation helpers below funnel into this one message and differ only in the
		/// fixed code they pass as wParam. The reply is cast to IntPtr as the found item handle.
		/// </summary>
		internal static IntPtr TreeView_GetNextItem([HWND] uint hwnd, IntPtr hitem, int code)
		{
			return (IntPtr) Windows.SendMessage(hwnd, 4362, code, unchecked((int) (long) hitem));
		}
		
		/// <summary>
		/// Passes code 4 with the given item; the sibling, parent and visible-item helpers that
		/// follow pass 1, 2, 3, 6 and 7 the same way.
		/// </summary>
		internal static IntPtr TreeView_GetChild([HWND] uint hwnd, IntPtr hitem)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextItem(hwnd, hitem, 4);
		}
		
		internal static IntPtr TreeView_GetNextSibling([HWND] uint hwnd, IntPtr hitem)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextItem(hwnd, hitem, 1);
		}
		
		internal static IntPtr TreeView_GetPrevSibling([HWND] uint hwnd, IntPtr hitem)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextItem(hwnd, hitem, 2);
		}
		
		internal static IntPtr TreeView_GetParent([HWND] uint hwnd, IntPtr hitem)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextItem(hwnd, hitem, 3);
		}
		
		/// <summary>
		/// Needs no starting item, so IntPtr.Zero is sent with code 5. The selection,
		/// drop-highlight and root helpers below likewise send zero with codes 9, 8 and 0.
		/// </summary>
		internal static IntPtr TreeView_GetFirstVisible([HWND] uint hwnd)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextItem(hwnd, IntPtr.Zero, 5);
		}
		
		internal static IntPtr TreeView_GetNextVisible([HWND] uint hwnd, IntPtr hitem)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextItem(hwnd, hitem, 6);
		}
		
		internal static IntPtr TreeView_GetPrevVisible([HWND] uint hwnd, IntPtr hitem)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextItem(hwnd, hitem, 7);
		}
		
		internal static IntPtr TreeView_GetSelection([HWND] uint hwnd)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextItem(hwnd, IntPtr.Zero, 9);
		}
		
		internal static IntPtr TreeView_GetDropHilite([HWND] uint hwnd)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextItem(hwnd, IntPtr.Zero, 8);
		}
		
		internal static IntPtr TreeView_GetRoot([HWND] uint hwnd)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextItem(hwnd, IntPtr.Zero, 0);
		}
		
		/// <summary>
		/// Shares a pattern with TreeView_GetNextItem: a code in wParam and the narrowed item
		/// handle in lParam. The codes used by SelectItem (9), SelectDropTarget (8) and
		/// SelectSetFirstVisible (5) match those used for the corresponding queries.
		/// </summary>
		internal static IntPtr TreeView_Select([HWND] uint hwnd, IntPtr hitem, int code)
		{
			return (IntPtr) Windows.SendMessage(hwnd, 4363, code, unchecked((int) (long) hitem));
		}
		
		internal static IntPtr TreeView_SelectItem([HWND] uint hwnd, IntPtr hitem)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_Select(hwnd, hitem, 9);
		}
		
		internal static IntPtr TreeView_SelectDropTarget([HWND] uint hwnd, IntPtr hitem)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_Select(hwnd, hitem, 8);
		}
		
		internal static IntPtr TreeView_SelectSetFirstVisible([HWND] uint hwnd, IntPtr hitem)
		{
			return Elrevia.Vcl.Units.CommCtrl.TreeView_Select(hwnd, hitem, 5);
		}
		
		/// <summary>
		/// pitem is both input and output. The caller's structure is boxed and sent, then the box
		/// the control filled is unboxed back into pitem. Both branches differ only in the message
		/// number: 4364 for a one-byte default character size, 4414 otherwise.
		/// </summary>
		internal static LongBool TreeView_GetItem([HWND] uint hwnd, ref tagTVITEM pitem)
		{
			LongBool Result;
			if (Marshal.SystemDefaultCharSize == 1)
			{
				object Box = pitem;
				int Reply = Messages.SendGetStructMessage(hwnd, 4364, 0, ref Box, true);
				pitem = (tagTVITEM) Box;
				Result = (LongBool) (- (Reply != 0 ? 1 : 0));
			}
			else
			{
				object Box = pitem;
				int Reply = Messages.SendGetStructMessage(hwnd, 4414, 0, ref Box, true);
				pitem = (tagTVITEM) Box;
				Result = (LongBool) (- (Reply != 0 ? 1 : 0));
			}
			return Result;
		}
		
		/// <summary>
		/// Sent as input only, so the caller's structure is not updated. The message number follows
		/// the character-size rule: 4365 or 4415.
		/// </summary>
		internal static LongBool TreeView_SetItem([HWND] uint hwnd, [In] tagTVITEM pitem)
		{
			LongBool Result;
			if (Marshal.SystemDefaultCharSize == 1)
			{
				Result = (LongBool) (- (Messages.SendStructMessage(hwnd, 4365, 0, pitem) != 0 ? 1 : 0));
			}
			else
			{
				Result = (LongBool) (- (Messages.SendStructMessage(hwnd, 4415, 0, pitem) != 0 ? 1 : 0));
			}
			return Result;
		}
		
		/// <summary>
		/// The reply is reinterpreted as a uint window handle. The message number depends on the
		/// default character size: 4366 for one byte, 4417 otherwise.
		/// </summary>
		[return: HWND]
		internal static uint TreeView_EditLabel([HWND] uint hwnd, IntPtr hitem)
		{
			uint Result;
			if (Marshal.SystemDefaultCharSize == 1)
			{
				Result = (uint) Windows.SendMessage(hwnd, 4366, 0, unchecked((int) (long) hitem));
			}
			else
			{
				Result = (uint) Windows.SendMessage(hwnd, 4417, 0, unchecked((int) (long) hitem));
			}
			return Result;
		}
		
		[return: HWND]
		internal static uint TreeView_GetEditControl([HWND] uint hwnd)
		{
			return (uint) Windows.SendMessage(hwnd, 4367, 0, 0);
		}
		
		/// <summary>
		/// The caller's structure goes out with the query and comes back filled through the box,
		/// while the reply itself is returned as the item handle.
		/// </summary>
		internal static IntPtr TreeView_HitTest([HWND] uint hwnd, ref tagTVHITTESTINFO lpht)
		{
			object Box = lpht;
			int Reply = Messages.SendGetStructMessage(hwnd, 4369, 0, ref Box, true);
			lpht = (tagTVHITTESTINFO) Box;
			return (IntPtr) Reply;
		}
		
		/// <summary>
		/// Returns the raw reply as an int image list handle, in the same form the ImageList entry
		/// points above accept.
		/// </summary>
		internal static int TreeView_CreateDragImage([HWND] uint hwnd, IntPtr hitem)
		{
			return Windows.SendMessage(hwnd, 4370, 0, unchecked((int) (long) hitem));
		}
		
		internal static LongBool TreeView_EnsureVisible([HWND] uint hwnd, IntPtr hitem)
		{
			return (LongBool) (- (Windows.SendMessage(hwnd, 4372, 0, unchecked((int) (long) hitem)) != 0 ? 1 : 0));
		}
		
		/// <summary>
		/// recurse travels as wParam and the sort structure as input data. The structure is not
		/// copied back, so a change made by the control to psort is not visible to the caller.
		/// </summary>
		internal static LongBool TreeView_SortChildrenCB([HWND] uint hwnd, [In] tagTVSORTCB psort, int recurse)
		{
			return (LongBool) (- (Messages.SendStructMessage(hwnd, 4373, recurse, psort) != 0 ? 1 : 0));
		}
		
		/// <summary>
		/// fCancel is sent as its raw int value, so true arrives as -1.
		/// </summary>
		internal static LongBool TreeView_EndEditLabelNow([HWND] uint hwnd, LongBool fCancel)
		{
			return (LongBool) (- (Windows.SendMessage(hwnd, 4374, unchecked((int) fCancel), 0) != 0 ? 1 : 0));
		}
		
		/// <summary>
		/// clr is reinterpreted as a signed lParam and the reply reinterpreted back to uint, so
		/// 0xFFFFFFFF goes out as -1 and returns unchanged in its bits. TreeView_SetTextColor below
		/// converts in the same way.
		/// </summary>
		internal static uint TreeView_SetBkColor([HWND] uint hwnd, uint clr)
		{
			return (uint) Windows.SendMessage(hwnd, 4381, 0, unchecked((int) clr));
		}
		
		internal static uint TreeView_SetTextColor([HWND] uint hwnd, uint clr)
		{
			return (uint) Windows.SendMessage(hwnd, 4382, 0, unchecked((int) clr));
		}
		
		/// <summary>
		/// pinfo is sent as input only, so any fields the control writes are not returned; only the
		/// int reply reaches the caller.
		/// </summary>
		internal static int TabCtrl_HitTest([HWND] uint hwndTC, [In] tagTCHITTESTINFO pinfo)
		{
			return Messages.SendStructMessage(hwndTC, 4877, 0, pinfo);
		}
		
		internal static int TabCtrl_GetRowCount([HWND] uint hwnd)
		{
			return Windows.SendMessage(hwnd, 4908, 0, 0);
		}
		
		/// <summary>
		/// i is the wParam. Unlike TreeView_GetItemRect, nothing is written into the rectangle
		/// before sending; the box is still copied back into prc.
		/// </summary>
		internal static LongBool TabCtrl_GetItemRect([HWND] uint hwnd, int i, ref TRect prc)
		{
			object Box = prc;
			int Reply = Messages.SendGetStructMessage(hwnd, 4874, i, ref Box, true);
			prc = (TRect) Box;
			return (LongBool) (- (Reply != 0 ? 1 : 0));
		}
		
		internal static void indebug()
		{
		}
	}
}
