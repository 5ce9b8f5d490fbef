/*
 * Implements a floating form that hosts a single docked control and behaves like that control's
 * tool window. At run time a hit test over the client area is reported as a caption hit, so
 * pressing anywhere on the form acts like pressing on its title bar. When the caption is pressed
 * while a client is docked, the form starts dragging its first client instead of moving itself.
 * Notifications from the client set the form's caption to the first line of the client's text and
 * copy the client's visibility. The form accepts only one client, fills itself with it and
 * releases itself when the last client leaves.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Forms")]
  public class TCustomDockForm : TCustomForm
  {
    /// <summary>
    /// Metaclass object for TCustomDockForm. Its Create and CreateNew build instances, and
    /// FClassParent links it to the parent form's metaclass.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class DockFormClass : TCustomForm.CustomFormClass
    {
      public static new TCustomDockForm.DockFormClass Instance;
      

      public DockFormClass()
      {
        FInstanceTypeHandle = typeof(TCustomDockForm).TypeHandle;
        FClassParent = TCustomForm.CustomFormClass.Instance;

      }
      static DockFormClass()
      {
        Instance = new TCustomDockForm.DockFormClass();
        // Forces TCustomDockForm's static constructor to run once this metaclass is initialized.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDockForm).TypeHandle);
      }

      public override object Create(System.ComponentModel.Component AOwner)
      {
        object Result = new TCustomDockForm(AOwner);
        return Result;
      }
      public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.TCreateMode)
         )] TCustomForm.TCreateMode ACreateMode)
      {
        object Result = new TCustomDockForm(AOwner, Dummy, ACreateMode);
        return Result;
      }

    };
    /// <summary>
    /// The inherited hit test runs first. A client-area result is then turned into a caption
    /// result, except at design time.
    /// </summary>
    [MessageMethod(132
       )]
    public virtual void WMNCHitTest(ref TWMPosition Message)
    {
      base.WMNCHitTest(ref Message);
      if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && (Message.Result == Elrevia.Vcl.Units.Windows.HTCLIENT))
      {
        Message.Result = Elrevia.Vcl.Units.Windows.HTCAPTION;
      }
    }

    [MessageMethod(161
       )]
    public virtual void WMNCLButtonDown(ref TWMNCHitMessage Message)
    {
      // The drag is taken over only if every condition holds: caption hit, DragKind is not dkDock,
      // not designing, window not minimized, and at least one docked client.
      if (((Message.HitTest == Elrevia.Vcl.Units.Windows.HTCAPTION) && (this.DragKind != TDragKind.dkDock)) && ((((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && ((int)Elrevia.Vcl.Units.Windows.IsIconic(this.Handle) == 0)) && (this.DockClientCount > 0)))
      {
        // The flags leave position, size and z-order unchanged.
        Elrevia.Vcl.Units.Windows.SetWindowPos(this.Handle, 0, 0, 0, 0, 0, (Elrevia.Vcl.Units.Windows.SWP_NOMOVE | (Elrevia.Vcl.Units.Windows.SWP_NOSIZE | Elrevia.Vcl.Units.Windows.SWP_NOZORDER)));
        // Queues the matching button-up with the original WParam and LParam, pairing the press
        // that is taken over here.
        Elrevia.Vcl.Units.Windows.PostMessage(this.Handle, Elrevia.Vcl.Units.Messages.WM_NCLBUTTONUP, Elrevia.Vcl.Units.Messages.UnwrapMessage(Message).WParam, Elrevia.Vcl.Units.Messages.UnwrapMessage(Message).LParam);
        if (this.Active)
        {
          // Only when the form is active, the first docked client (index 0) starts dragging
          // immediately, with threshold -1.
          this[0].BeginDrag(true, -1);
        }
      }
      else
      {
        base.WMNCLButtonDown(ref Message);
      }
    }

    [MessageMethod(45378
       )]
    public virtual void CMDockNotification(ref TCMDockNotification Message)
    {
      // DefaultHandler takes a ref object, so the message is boxed, passed through and cast back.
      object Msg = Message;
      base.DefaultHandler(ref Msg);
      Message = Msg as TCMDockNotification;
      TDockNotifyRec NotifyRec = Message.NotifyRec;
      uint ClientMsg = NotifyRec.ClientMsg;
      
      if (ClientMsg != Elrevia.Vcl.Units.Messages.WM_SETTEXT)
      {
        if (ClientMsg == Elrevia.Vcl.Units.Messages.CM_VISIBLECHANGED)
        {
          this.Visible = Message.Client.Visible;
        }
      }
      else
      {
        // Keeps the client's text up to the first LF or CR. For example, "Tools\r\nMore" becomes
        // "Tools". Null text gives a length of 0 and is assigned unchanged.
        string S = Message.Client.GetText();
        int Len = (S == null) ? 0 : S.Length;
        for (int i = 1; i <= Len; ++i)
        {
          char C = S[i - 1];
          if ((C == '\n') || (C == Convert.ToChar(13)))
          {
            S = S.Substring(0, i - 1);
            break;
          }
        }
        this.Caption = S;
      }
    }

    [MessageMethod(45067
       )]
    public virtual void CMVisibleChanged(ref TMessage Message)
    {
      // After the inherited handling, the form's visibility is pushed to every docked client,
      // except while the form is being destroyed.
      base.CMVisibleChanged(ref Message);
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
      {
        int Count = this.DockClientCount;
        for (int i = 0; i < Count; ++i)
        {
          this[i].Visible = this.Visible;
        }
      }
    }
    protected internal override bool UndockClient(TControl NewTarget, TControl Client)
    {
      bool Result = base.UndockClient(NewTarget, Client);
      // Resets alignment so the undocked client no longer fills its former host.
      Client.Align = TAlign.alNone;
      return Result;
    }
    protected internal override void ControlListChange(bool Inserting, TControl Child)
    {
      base.ControlListChange(Inserting, Child);
      if (!Inserting)
      {
        // On removal the child is undocked. If it still names this form as its host, it is docked
        // to NullDockSite with its current bounds.
        this.UndockClient(null, Child);
        if (object.Equals(Child.HostDockSite, this))
        {
          Child.Dock(Elrevia.Vcl.Units.Controls.NullDockSite, Child.BoundsRect);
        }
      }
    }
    protected internal override void DoAddDockClient(TControl Client, [In] TRect ARect)
    {
      // When DockClientCount is 1 on entry, the form's own Text is cut to its first line, as in
      // CMDockNotification, and set as the caption.
      if (this.DockClientCount == 1)
      {
        string S = this.Text;
        int Len = (S == null) ? 0 : S.Length;
        for (int i = 1; i <= Len; ++i)
        {
          char C = S[i - 1];
          if ((C == '\n') || (C == Convert.ToChar(13)))
          {
            S = S.Substring(0, i - 1);
            break;
          }
        }
        this.Caption = S;
      }
      base.DoAddDockClient(Client, ARect);
      // The client fills the form. The form is shown unless it is still being loaded.
      Client.Align = TAlign.alClient;
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
      {
        this.Visible = true;
      }
    }
    protected internal override void DoRemoveDockClient(TControl Client)
    {
      base.DoRemoveDockClient(Client);
      if (this.DockClientCount == 0)
      {
        // Once the last client is gone, the form releases itself.
        this.Release();
      }
    }
    protected internal override void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock)
    {
      // Accepts a dock only when empty, which limits the form to one client. InfluenceRect is left
      // as given.
      CanDock = this.DockClientCount == 0;
    }
    protected internal override void Loaded()
    {
      int Count = this.ControlCount;
      for (int i = 0; i < Count; ++i)
      {
        // Each child control present after streaming is docked into the form before the inherited
        // Loaded runs.
        this.get_Controls(i).Dock(this, this.ClientRect);
      }
      base.Loaded();
    }
    /// <summary>
    /// Chains to the CreateNew constructor with 0 and the default create mode, then applies
    /// tool-window defaults, including stay-on-top and acting as a dock site.
    /// </summary>
    public TCustomDockForm(System.ComponentModel.Component AOwner)
      : this(AOwner, 0, 0)
    {
      this.AutoScroll = false;
      this.BorderStyle = TFormBorderStyle.bsSizeToolWin;
      this.DockSite = true;
      this.FormStyle = TFormStyle.fsStayOnTop;
    }

    static TCustomDockForm()
    {
      // Ensures the Forms unit's static constructor has run before any dock form is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
    }

    /// <summary>
    /// AutoScroll, BorderStyle, FormStyle and PixelsPerInch republish the base properties. Each
    /// stored_ method defers to the base decision.
    /// </summary>
    public bool AutoScroll
    {
      get
      {
        bool Result = base.AutoScroll;
        return Result;
      }


      set
      {
        base.AutoScroll = value;
      }

    }

    public bool stored_AutoScroll()
    {
      bool Result = base.stored_AutoScroll();
      return Result;
    }

    public TFormBorderStyle BorderStyle
    {
      get
      {
        TFormBorderStyle Result = base.BorderStyle;
        return Result;
      }


      set
      {
        base.BorderStyle = value;
      }

    }

    public bool stored_BorderStyle()
    {
      bool Result = base.stored_BorderStyle();
      return Result;
    }

    public TFormStyle FormStyle
    {
      get
      {
        TFormStyle Result = base.FormStyle;
        return Result;
      }


      set
      {
        base.FormStyle = value;
      }

    }

    public bool stored_FormStyle()
    {
      bool Result = base.stored_FormStyle();
      return Result;
    }

    public int PixelsPerInch
    {
      get
      {
        int Result = base.PixelsPerInch;
        return Result;
      }


      set
      {
        base.PixelsPerInch = value;
      }

    }

    public bool stored_PixelsPerInch()
    {
      bool Result = base.stored_PixelsPerInch();
      return Result;
    }

    /// <summary>
    /// Constructor used by CreateNew. It passes all arguments to the base form without applying the
    /// dock defaults.
    /// </summary>
    [TIdentifier("CreateNew")]
    public TCustomDockForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.TCreateMode)
       )] TCustomForm.TCreateMode ACreateMode)
      : base(AOwner, Dummy, ACreateMode)
    {
    }

  }
}
