using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Permissions;
namespace Elrevia.Vcl
{
    /// <summary>
    /// A TFrame is a reusable module that contains components that together define some
    /// behavior. A TFrame is also a container, and you can place other controls on it.
    /// </summary>
	[TUnitName("Elrevia.Vcl.Forms")]
	public class TCustomFrame : TScrollingWinControl
	{
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// With no parent, the application window owns the frame's window, so the handle still
			// has an owner.
			if (Parent == null)
				Params.WndParent = Forms.Application.Handle;
		}
		
		/// <summary>
		/// Painting is left empty on purpose, so the frame draws nothing of its own beyond its
		/// background.
		/// </summary>
		protected internal override void PaintWindow([HDC] uint DC)
		{
			
		}
		protected internal override void SetParent(TWinControl AParent)
		{
			bool Reparenting = HandleAllocated();
			// The recreating flag stays set for the whole reparent and is cleared in the finally
			// block even when SetParent throws.
			if (Reparenting)
				UpdateRecreatingFlag(true);
			try
			{
				// A frame that had no parent was created with the application window as its owner,
				// so its handle is destroyed here and recreated under the new parent.
				if ((Parent == null) && Reparenting)
					DestroyHandle();
				base.SetParent(AParent);
			}
			finally
			{
				if (Reparenting)
					UpdateRecreatingFlag(false);
			}
		}
		
		/// <summary>
		/// Creates a frame instance and sets its width and height
		/// </summary>
		/// <param name="AOwner">The component that is responsible for freeing the frame.
		/// Typically this will be the form of which the frame is part</param>
		/// <remarks>
		/// Creates a frame instance and sets its width and height
		/// </remarks>
		public TCustomFrame(Component AOwner)
			:
			base(AOwner)
		{
			ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csParentBackground | TControlStyle.csPannable;
			// Only a subclass created outside the designer loads its stored layout; the base frame
			// class itself, or a design instance, skips loading and takes the default size
			// instead.
			if (!object.Equals((object) ClassType(), (object) TFrame.TFrameClass.Instance) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesignInstance) == 0))
			{
				// Attempt to load the resource, or raise an exception
				if (!Classes.InitInheritedComponent(this, TFrame.TFrameClass.Instance))
					throw EResNotFound.CreateFmt(EResNotFound.EResNotFoundClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SResNotFound"), new object[]{TControl.ClassName((object) Elrevia.Delphi.Units.System.ClassTypeInfo(this) as TCustomFrame.TCustomFrameClass)});
			}
			else
			{
				// Default size is 320 by 240 when no stored layout is loaded.
				Width = 320;
				Height = 240;
			}
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TCustomFrameClass : TScrollingWinControl.TScrollingWinControlClass   
		{
			
			static TCustomFrameClass()
			{
				Instance = new TCustomFrame.TCustomFrameClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomFrame).TypeHandle);
			}
			
			public TCustomFrameClass()
			{
				FInstanceTypeHandle = typeof(TCustomFrame).TypeHandle;
				FClassParent = TScrollingWinControl.TScrollingWinControlClass.Instance;
			}
			public static new TCustomFrame.TCustomFrameClass Instance;
			public override object Create(Component AOwner)
			{
				object frame = new TCustomFrame(AOwner); return frame;
			}
		}
		
		protected internal override void GetChildren(TGetChildProc Proc, Component Root)
		{
			base.GetChildren(Proc, Root);
			// Components with no parent control are streamed only when this frame is the root,
			// because nothing else would write them.
			if (object.Equals((object) Root, (object) this))
			{
				Component Child;
				for (int n = 0, o = TComponentHelper.get_ComponentCount(this) - 1; n <= o; n++)
				{
					Child = TComponentHelper.get_Components(this, n);
					if (!((Elrevia.Delphi.Units.System.TypedConversion(Child, typeof(TComponentHelper)) as IComponentHost).HasParent()))
						Proc(Child);
				}
			}
		}
		static TCustomFrame()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
		}
	}
}
