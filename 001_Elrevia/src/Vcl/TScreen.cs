using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// The screen the application runs on: its forms, most recently activated first, the active
  /// form and control, the cursor table and the monitors.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Forms")]
  public class TScreen : Component
  {
    internal List<TCustomForm> FCustomForms = new List<TCustomForm>();
    internal List<TForm> FForms = new List<TForm>();
    internal List<Component> FDataModules = new List<Component>();
    internal TList FMonitors = new TList();
    internal Dictionary<short, uint> FCursors = new Dictionary<short, uint>();
    internal TWinControl FActiveControl;
    internal TCustomForm FActiveCustomForm;
    internal TForm FActiveForm;
    internal TCustomForm FFocusedForm;
    internal TWinControl FLastActiveControl;
    internal TCustomForm FLastActiveCustomForm;

    // crDefault, crArrow, crCross, crIBeam, crSizeNESW, crSizeNS, crSizeNWSE, crSizeWE, crUpArrow,
    // crHourGlass, crNo, crAppStart, crHelp, crHandPoint, crSizeAll and the system cursor each stands for.
    private static readonly short[] CursorIds = { 0, -2, -3, -4, -6, -7, -8, -9, -10, -11, -18, -19, -20, -21, -22 };
    private static readonly int[] SystemCursors = { 32512, 32512, 32515, 32513, 32643, 32645, 32642, 32644, 32516, 32514, 32648, 32650, 32651, 32649, 32646 };

    static TScreen() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle); }

    public TScreen(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      for (int I = 0; I < CursorIds.Length; I++) FCursors[CursorIds[I]] = Windows.LoadCursor(0, SystemCursors[I]);
    }

    public void Free() { TObjectHelper.Free(this); }

    internal void AddForm(TCustomForm AForm)
    {
      FCustomForms.Add(AForm);
      if (AForm is TForm) FForms.Add((TForm)AForm);
    }

    internal void RemoveForm(TCustomForm AForm)
    {
      FCustomForms.Remove(AForm);
      if (AForm is TForm) FForms.Remove((TForm)AForm);
      if (FActiveCustomForm == AForm) { FActiveCustomForm = null; FActiveForm = null; }
      if (FFocusedForm == AForm) FFocusedForm = null;
      if (FActiveControl != null && AForm.ContainsControl(FActiveControl)) FActiveControl = null;
      UpdateLastActive();
    }

    public int FormCount { get { return FForms.Count; } }
    public TForm get_Forms(int Index) { return FForms[Index]; }
    public int CustomFormCount { get { return FCustomForms.Count; } }
    public TCustomForm this[int Index] { get { return FCustomForms[Index]; } }
    public int DataModuleCount { get { return FDataModules.Count; } }
    public Component get_DataModules(int Index) { return FDataModules[Index]; }

    public TForm ActiveForm { get { return FActiveForm; } }
    public TCustomForm ActiveCustomForm { get { return FActiveCustomForm; } }
    public TWinControl ActiveControl { get { return FActiveControl; } }

    /// <summary>Remembers the active form and control that the last change left.</summary>
    public void UpdateLastActive()
    {
      FLastActiveCustomForm = FActiveCustomForm;
      FLastActiveControl = FActiveControl;
    }

    /// <summary>The cursor handle of a cursor index; an index not in the table gives the default cursor.</summary>
    public uint get_Cursors(short Index)
    {
      uint Result;
      if (Index == -1) return 0; // crNone
      return FCursors.TryGetValue(Index, out Result) ? Result : FCursors[0];
    }

    public int Width { get { return Windows.GetSystemMetrics(0); } }
    public int Height { get { return Windows.GetSystemMetrics(1); } }

    public int MonitorCount
    {
      get
      {
        if (FMonitors.Count == 0) GetMonitors();
        return FMonitors.Count;
      }
    }

    public TMonitor get_Monitors(int Index)
    {
      if (FMonitors.Count == 0) GetMonitors();
      return (TMonitor)FMonitors[Index];
    }

    private void GetMonitors()
    {
      for (int I = 0; I < FMonitors.Count; I++) ((TMonitor)FMonitors[I]).Free();
      FMonitors.Clear();
      MultiMon.EnumDisplayMonitors(0, IntPtr.Zero, new MonitorEnumerator(FMonitors).FEnumProc, 0);
    }

    /// <summary>The monitor that holds Point; the monitor list is read again when the system names one it lacks.</summary>
    public TMonitor MonitorFromPoint(TPoint Point, TMonitorDefaultTo MonitorDefault)
    {
      int Handle = MultiMon.MonitorFromPoint(Point, Forms.MonitorDefaultFlags[(int)MonitorDefault]);
      for (int Pass = 0; Pass < 2; Pass++)
      {
        for (int I = 0; I < MonitorCount; I++)
          if (get_Monitors(I).Handle == Handle) return get_Monitors(I);
        GetMonitors();
      }
      return null;
    }

    /// <summary>The screen keeps no fonts or metrics of its own; the forms read them from the system when they paint.</summary>
    public void GetMetricSettings() { }

    public void ResetFonts() { }
  }
}
