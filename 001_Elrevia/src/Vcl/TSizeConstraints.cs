/*
 * Holds minimum and maximum height and width limits for a control, where a maximum of 0 disables
 * the clamping against the minimum. Each property setter routes through SetConstraints, which
 * stores the new value, keeps the paired minimum and maximum consistent and raises the single
 * OnChange handler. AssignTo copies all four limits to another instance. Any other target, and the
 * remaining persistence and class-introspection members, are passed to TPersistentHelper and
 * TObjectHelper. The nested metaclass creates instances bound to a control.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TSizeConstraints : MarshalByRefObject, IPersistentObject
  {
    /// <summary>
    /// Metaclass object for TSizeConstraints. CreateSizeConstraints builds an instance for the
    /// given control.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class SizeConstraintsClass : ClassReference
    {
      public static TSizeConstraints.SizeConstraintsClass Instance;
      

      public SizeConstraintsClass()
      {
        FInstanceTypeHandle = typeof(TSizeConstraints).TypeHandle;

      }
      static SizeConstraintsClass()
      {
        Instance = new TSizeConstraints.SizeConstraintsClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSizeConstraints).TypeHandle);
      }

      public virtual object CreateSizeConstraints(TControl Control)
      {
        object Result = new TSizeConstraints(Control);
        return Result;
      }

    };
    /// <summary>
    /// Control given to the constructor. It is exposed read-only through Control and is not
    /// consulted when limits change.
    /// </summary>
    internal TControl FControl;
    internal TConstraintSize FMaxHeight;
    internal TConstraintSize FMaxWidth;
    internal TConstraintSize FMinHeight;
    internal TConstraintSize FMinWidth;
    /// <summary>
    /// Single change handler, called by Change with this instance as sender.
    /// </summary>
    internal TNotifyEvent FOnChange;

    /// <summary>
    /// The index selects the limit: 0 MaxHeight, 1 MaxWidth, 2 MinHeight, 3 MinWidth. Setting an
    /// unchanged value does nothing and raises no event. Any other index is ignored.
    /// </summary>
    internal void SetConstraints(int Index, TConstraintSize Value)
    {
      switch (Index)
      {
        case 0:
          if (Value != this.FMaxHeight)
          {
            this.FMaxHeight = Value;
            // Lowering a nonzero maximum below the minimum pulls the minimum down. For example,
            // with MinHeight 100, setting MaxHeight to 50 makes MinHeight 50. Setting the maximum
            // to 0 leaves the minimum alone.
            if ((Value > 0) && (Value < this.FMinHeight))
            {
              this.FMinHeight = Value;
            }
            this.Change();
          }
          break;
        case 1:
          if (Value != this.FMaxWidth)
          {
            this.FMaxWidth = Value;
            if ((Value > 0) && (Value < this.FMinWidth))
            {
              this.FMinWidth = Value;
            }
            this.Change();
          }
          break;
        case 2:
          if (Value != this.FMinHeight)
          {
            this.FMinHeight = Value;
            // Raising the minimum above a nonzero maximum pushes the maximum up. For example, with
            // MaxHeight 200, setting MinHeight to 300 makes MaxHeight 300. With a maximum of 0,
            // nothing is adjusted.
            if ((this.FMaxHeight > 0) && (Value > this.FMaxHeight))
            {
              this.FMaxHeight = Value;
            }
            this.Change();
          }
          break;
        case 3:
          if (Value != this.FMinWidth)
          {
            this.FMinWidth = Value;
            if ((this.FMaxWidth > 0) && (Value > this.FMaxWidth))
            {
              this.FMaxWidth = Value;
            }
            this.Change();
          }
          break;
      }
    }

    protected internal virtual void Change()
    {
      if (this.FOnChange != null)
      {
        this.FOnChange(this);
      }
    }

    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      // Fields are copied directly, bypassing SetConstraints, so no clamping occurs, and the
      // destination raises Change exactly once. Other target types fall back to the persistent
      // helper.
      if (Dest is TSizeConstraints)
      {
        TSizeConstraints constraints1 = ((TSizeConstraints)Dest);
        constraints1.FMinHeight = this.FMinHeight;
        constraints1.FMaxHeight = this.FMaxHeight;
        constraints1.FMinWidth = this.FMinWidth;
        constraints1.FMaxWidth = this.FMaxWidth;
        constraints1.Change();
        return;
      }
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IPersistentObject.AssignTo(MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    protected internal TControl Control
    {
      get
      {
        TControl Result = this.FControl;
        return Result;
      }

    }

    public TSizeConstraints(TControl Control)
      : base()
    {
      TPersistentHelper.Create(this);
      this.FControl = Control;
    }

    /// <summary>
    /// Holds one handler only. Add replaces any existing handler, and remove clears it only if the
    /// same delegate reference is given. The accessors lock on the instance.
    /// </summary>
    [Browsable(false)]
    public event TNotifyEvent OnChange
    {
      [MethodImpl(MethodImplOptions.Synchronized
         )]
      add 
      {
        set_OnChange(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized
         )]
      remove 
      {
        if (object.ReferenceEquals(get_OnChange(), value))
        {
          set_OnChange(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized
       )]
    public TNotifyEvent get_OnChange()
    {
      TNotifyEvent Result = this.FOnChange;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized
       )]
    public void set_OnChange(TNotifyEvent Value)
    {
      this.FOnChange = Value;
    }

    /// <summary>
    /// All four limits default to 0, which is the value a new instance starts with.
    /// </summary>
    [DefaultValue(0
       ), Browsable(true
       )]
    public TConstraintSize MaxHeight
    {
      get
      {
        TConstraintSize Result = this.FMaxHeight;
        return Result;
      }


      set
      {
        this.SetConstraints(0, value);
      }

    }

    [DefaultValue(0
       ), Browsable(true
       )]
    public TConstraintSize MaxWidth
    {
      get
      {
        TConstraintSize Result = this.FMaxWidth;
        return Result;
      }


      set
      {
        this.SetConstraints(1, value);
      }

    }

    [DefaultValue(0
       ), Browsable(true
       )]
    public TConstraintSize MinHeight
    {
      get
      {
        TConstraintSize Result = this.FMinHeight;
        return Result;
      }


      set
      {
        this.SetConstraints(2, value);
      }

    }

    [DefaultValue(0
       ), Browsable(true
       )]
    public TConstraintSize MinWidth
    {
      get
      {
        TConstraintSize Result = this.FMinWidth;
        return Result;
      }


      set
      {
        this.SetConstraints(3, value);
      }

    }

    /// <summary>
    /// The persistence members below forward to TPersistentHelper, and the explicit interface
    /// methods call the virtual versions.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }

    void IPersistentObject.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }


    protected internal virtual MarshalByRefObject GetOwner()
    {
      return TPersistentHelper.GetOwner(this);
    }

    MarshalByRefObject IPersistentObject.GetOwner()
    {
      return this.GetOwner();
    }


    public virtual void Assign(MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    /// <summary>
    /// Class-level methods take the metaclass as Self and forward to TObjectHelper.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(TSizeConstraints.SizeConstraintsClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(TSizeConstraints.SizeConstraintsClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TSizeConstraints.SizeConstraintsClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(TSizeConstraints.SizeConstraintsClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(TSizeConstraints.SizeConstraintsClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TSizeConstraints.SizeConstraintsClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4u)]
    public static string MethodName(TSizeConstraints.SizeConstraintsClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TSizeConstraints()
    {
      // Ensures the Controls unit's static constructor has run before this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
    }

  }
}
