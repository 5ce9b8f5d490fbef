/*
 * Contract for the layout manager of a dock site. It inserts, removes and measures docked
 * controls, paints the site, and saves or loads the layout through streams.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Manages the layout of docked controls</summary>
	[Guid("8619FD79-C281-11D1-AA60-00C04FA370E8")]
	public interface IDockManager
	{
		void BeginUpdate();
		void EndUpdate();
		void GetControlBounds(TControl Control, out TRect CtlBounds);
		void InsertControl(TControl Control, TAlign InsertAt, TControl DropCtl);
		void LoadFromStream(TStream Stream);
		void PaintSite([HDC] uint DC);
		/// <summary>
		/// DockRect is passed by ref, so the implementation can adjust the proposed rectangle.
		/// </summary>
		void PositionDockRect(TControl Client, TControl DropCtl, TAlign DropAlign, ref TRect DockRect);
		void RemoveControl(TControl Control);
		void ResetBounds(bool Force);
		void SaveToStream(TStream Stream);
		void SetReplacingControl(TControl Control);
	}
}
