/*
 * Starts the program. The static constructor forces the class constructors of the runtime,
 * framework and form units to run in a fixed order. Main then initializes the application object,
 * creates four forms through CreateForm, storing each in its unit's static field, and finally
 * enters the message loop. STAThread makes Main run on a single-threaded apartment thread.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ControlsForm.Units;
using LangUtil.Units;
using MainForm.Units;
using LangDlg.Units;
using AlignForm.Units;

namespace DelphiDotNet.Units
{
  /// <remarks>
  /// DelphiDotNet starts the application object, creates the application's
  /// forms and runs the application message loop.
  /// </remarks>
  public sealed class DelphiDotNet
  {
    // Choreographed unit startup
    // Bring in dependent units so class constructors run in proper sequence
    static DelphiDotNet()
    {
      // RunClassConstructor runs a type's static constructor at most once, so this list fixes the
      // order in which the units initialize: runtime support first, then SysUtils and Forms, then
      // the form units.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainForm.Units.MainForm).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LangDlg.Units.LangDlg).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AlignForm.Units.AlignForm).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ControlsForm.Units.ControlsForm).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LangUtil.Units.LangUtil).TypeHandle);
    }
    // Central application runtime logic

    /// <summary>Main entry point to DelphiDotNet: creates the forms and runs the message loop.</summary>
    [STAThread] public static void Main()
    {
      // Initialize comes first, so the application object is set up before any form is created.
      Elrevia.Vcl.Units.Forms.Application.Initialize();
      // The field is copied into an object local because CreateForm takes its reference by ref as
      // object, and a ref argument must have exactly the parameter's type.
      object frmMainRef = MainForm.Units.MainForm.frmMain;
      Elrevia.Vcl.Units.Forms.Application.CreateForm(MainForm.TfrmMain.TfrmMainClass.Instance, ref frmMainRef);
      // If CreateForm left something other than a TfrmMain in the reference, as yields null and
      // frmMain becomes null.
      MainForm.Units.MainForm.frmMain = frmMainRef as MainForm.TfrmMain;
      object langSelectionDlgRef = LangDlg.Units.LangDlg.LangSelectionDlg;
      Elrevia.Vcl.Units.Forms.Application.CreateForm(LangDlg.TLangSelectionDlg.TLangSelectionDlgClass.Instance, ref langSelectionDlgRef);
      LangDlg.Units.LangDlg.LangSelectionDlg = langSelectionDlgRef as LangDlg.TLangSelectionDlg;
      object frmAlignRef = AlignForm.Units.AlignForm.frmAlign;
      Elrevia.Vcl.Units.Forms.Application.CreateForm(AlignForm.TfrmAlign.TfrmAlignClass.Instance, ref frmAlignRef);
      AlignForm.Units.AlignForm.frmAlign = frmAlignRef as AlignForm.TfrmAlign;
      object frmControlsRef = ControlsForm.Units.ControlsForm.frmControls;
      Elrevia.Vcl.Units.Forms.Application.CreateForm(ControlsForm.TfrmControls.TfrmControlsClass.Instance, ref frmControlsRef);
      ControlsForm.Units.ControlsForm.frmControls = frmControlsRef as ControlsForm.TfrmControls;
      // Run enters the message loop, and Main returns only after Run returns.
      Elrevia.Vcl.Units.Forms.Application.Run();
    }
  }
}
