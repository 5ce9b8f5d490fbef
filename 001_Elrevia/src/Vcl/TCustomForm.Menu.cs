using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>The form's main menu: its bar on the window, its commands and its shortcuts.</summary>
  public partial class TCustomForm
  {
    internal TMainMenu FMenu;
    internal TMenuItem FWindowMenu;

    public TMainMenu Menu
    {
      get { return FMenu; }
      set
      {
        if (object.Equals(FMenu, value)) return;
        if (FMenu != null) FMenu.WindowHandle = 0;
        FMenu = value;
        if (FMenu != null) FMenu.FreeNotification(this);
        if (HandleAllocated()) AttachMenu();
      }
    }

    public TMenuItem WindowMenu { get { return FWindowMenu; } set { FWindowMenu = value; } }

    /// <summary>Puts the menu bar (or none) on the window.</summary>
    private void AttachMenu()
    {
      if (FMenu != null && FBorderStyle != TFormBorderStyle.bsDialog && FParent == null)
      {
        FMenu.WindowHandle = Handle;
        Windows.SetMenu(Handle, FMenu.Handle);
      }
      else Windows.SetMenu(Handle, 0);
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      if (FMenu != null) AttachMenu();
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        if (object.Equals(AComponent, FMenu)) { FMenu = null; if (HandleAllocated()) Windows.SetMenu(Handle, 0); }
        else if (object.Equals(AComponent, FWindowMenu)) FWindowMenu = null;
        else if (object.Equals(AComponent, FActiveControl)) FActiveControl = null;
      }
    }

    /// <summary>
    /// A menu command (no control window in LParam) goes to the menu item with its id; a control's
    /// notification goes back to that control; anything else to the window.
    /// </summary>
    [MessageMethod(273)]
    public virtual void WMCommand(ref TWMCommand Message)
    {
      TMessage Raw = Messages.UnwrapMessage(Message);
      object M = Message;
      if (Raw.LParam == 0 ? FMenu == null || !FMenu.DispatchCommand((ushort)Raw.WParam) : !Controls.DoControlMsg((uint)Raw.LParam, ref M))
        DefaultHandler(ref M);
    }

    /// <summary>A sub menu about to open lets its items update first.</summary>
    [MessageMethod(279)]
    public virtual void WMInitMenuPopup(ref TMessage Message)
    {
      if (FMenu == null || !FMenu.DispatchPopup((uint)Message.WParam))
      {
        object M = Message;
        DefaultHandler(ref M);
      }
    }

    public bool IsShortCut(ref TWMKey Message)
    {
      return FMenu != null && FMenu.IsShortCut(ref Message);
    }

    partial void UpdateMenuActions()
    {
      if (FMenu == null) return;
      for (int I = 0; I < FMenu.Items.Count; I++)
        if (FMenu.Items[I].get_Visible()) FMenu.Items[I].InitiateAction();
    }
  }
}
