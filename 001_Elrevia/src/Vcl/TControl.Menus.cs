using System;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  // The control members that name the menus (TPopupMenu), with IControl.
  public partial class TControl : IControl
  {
    public TPopupMenu PopupMenu
    {
      get { return FPopupMenu as TPopupMenu; }
      set { FPopupMenu = value; }
    }

    /// <summary>
    /// Adds Handler to the event EventName: the handler field F + EventName of this control's
    /// classes; UnhookDelegate takes it out again.
    /// </summary>
    public void HookDelegate(string EventName, MulticastDelegate Handler)
    {
      FieldInfo Field = EventField(EventName);
      Field.SetValue(this, Delegate.Combine((Delegate)Field.GetValue(this), Handler));
    }

    public void UnhookDelegate(string EventName, MulticastDelegate Handler)
    {
      FieldInfo Field = EventField(EventName);
      Field.SetValue(this, Delegate.Remove((Delegate)Field.GetValue(this), Handler));
    }

    private FieldInfo EventField(string EventName)
    {
      for (Type T = GetType(); T != null; T = T.BaseType)
      {
        FieldInfo Field = T.GetField("F" + EventName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
        if (Field != null) return Field;
      }
      throw new EInvalidOperation("");
    }

    void IControl.WndProc(ref TMessage Msg) { WndProc(ref Msg); }
    public void RestoreWndProc() { FWindowProc = WndProc; }
    public TFont GetFont() { return FFont; }
  }
}
