/*
 * Republishes the inherited members of TCustomControlAction under the same names. Each property,
 * accessor and event hides the base member with new and forwards straight to it, with no logic of
 * its own. The new declarations carry Browsable(true) and DefaultValue attributes, so tools that
 * read System.ComponentModel metadata see these members and can compare their values with the
 * declared defaults. The event accessors are marked Synchronized, so on one instance they run
 * under a lock on that object. The nested TControlActionClass is the shared class object that
 * records the type and its parent and builds new TControlAction objects.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
	public class TControlAction : TCustomControlAction
	{
		/// <summary>
		/// The default is given as a short rather than a bool, as it is for the other boolean
		/// properties below.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.Browsable(true)]
		public new bool AutoCheck
		{
			get { return base.AutoCheck; }
			set { base.AutoCheck = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public new string Caption
		{
			get { return base.Caption; }
			[param: In]
			set { base.Caption = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.Browsable(true)]
		public new bool Checked
		{
			get { return base.Checked; }
			set { base.Checked = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public new TPopupMenu DropdownMenu
		{
			get { return base.DropdownMenu; }
			set { base.DropdownMenu = value; }
		}

		/// <summary>
		/// Enabled declares its default as -1, as Visible does, while AutoCheck, Checked and
		/// EnableDropdown declare 0.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)(-1)), System.ComponentModel.Browsable(true)]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.Browsable(true)]
		public new bool EnableDropdown
		{
			get { return base.EnableDropdown; }
			set { base.EnableDropdown = value; }
		}

		[System.ComponentModel.DefaultValueAttribute(0), System.ComponentModel.Browsable(true)]
		public new int GroupIndex
		{
			get { return base.GroupIndex; }
			[param: In]
			set { base.GroupIndex = value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValueAttribute(0)]
		public new THelpContext HelpContext
		{
			get { return base.HelpContext; }
			set { base.HelpContext = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public new string HelpKeyword
		{
			get { return base.HelpKeyword; }
			[param: In]
			set { base.HelpKeyword = value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public new THelpType HelpType
		{
			get { return base.HelpType; }
			set { base.HelpType = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public new string Hint
		{
			get { return base.Hint; }
			[param: In]
			set { base.Hint = value; }
		}

		/// <summary>
		/// TImageIndex is placed on the property, on the getter's return value and on the setter's
		/// parameter, so metadata readers find it at each level; the declared default is -1.
		/// </summary>
		[System.ComponentModel.Browsable(true), TImageIndex, System.ComponentModel.DefaultValueAttribute(-1)]
		public new int ImageIndex
		{
			[return: TImageIndex]
			get { return base.ImageIndex; }
			[param: TImageIndex]
			set { base.ImageIndex = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.Browsable(true)]
		public new TShortCut ShortCut
		{
			get { return base.ShortCut; }
			set { base.ShortCut = value; }
		}

		/// <summary>
		/// SecondaryShortCuts is exposed as a pair of SpecialName accessor methods rather than as a
		/// property declaration, and both forward to the base property.
		/// </summary>
		[SpecialName]
		public new TShortCutList get_SecondaryShortCuts()
		{
			return base.SecondaryShortCuts;
		}

		[SpecialName]
		public new void set_SecondaryShortCuts([In] TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}

		/// <summary>
		/// Returns the base decision on whether SecondaryShortCuts is stored, adding no conditions
		/// of its own.
		/// </summary>
		public new bool stored_SecondaryShortCuts()
		{
			return base.stored_SecondaryShortCuts();
		}

		[System.ComponentModel.DefaultValueAttribute((short)(-1)), System.ComponentModel.Browsable(true)]
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		/// <summary>
		/// Synchronized on an instance method locks the action object itself for the call, so this
		/// getter, the matching setter and the event accessors exclude each other on one instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnExecute()
		{
			return base.get_OnExecute();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExecute(TNotifyEvent Value)
		{
			base.set_OnExecute(Value);
		}
		
		/// <summary>
		/// Adding or removing a handler goes to the base OnExecute event under the instance lock.
		/// </summary>
		public event TNotifyEvent OnExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnExecute += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnExecute -= value; }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint()
		{
			return base.get_OnHint();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}
		
		public event THintEvent OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnHint += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnHint -= value; }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}
		
		public event TNotifyEvent OnUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnUpdate += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnUpdate -= value; }
		}

		public TControlAction(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		static TControlAction()
		{
			// Forces the Controls unit's class constructor, the unit named in this class's
			// TUnitName attribute, before TControlAction is used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
		}

		[ComVisible(false), CLSCompliant(false)]
		public class TControlActionClass : TCustomControlAction.TCustomControlActionClass
		{
			/// <summary>
			/// The one shared class object, created by the static constructor below.
			/// </summary>
			public static new TControlAction.TControlActionClass Instance;
			public TControlActionClass()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TControlAction).TypeHandle;
				// FClassParent points at the parent's class object, so the chain of class objects
				// mirrors the inheritance chain.
				FClassParent = Elrevia.Vcl.TCustomControlAction.TCustomControlActionClass.Instance;
			}

			static TControlActionClass()
			{
				// Instance is set before TControlAction's static constructor is forced, so it
				// exists when that runs.
				Instance = new Elrevia.Vcl.TControlAction.TControlActionClass();
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TControlAction).TypeHandle);
			}

			/// <summary>
			/// Builds a TControlAction through the one-argument constructor and returns it as
			/// object.
			/// </summary>
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object instance = new Elrevia.Vcl.TControlAction(AOwner);
				return instance;
			}
		}
	}
}
