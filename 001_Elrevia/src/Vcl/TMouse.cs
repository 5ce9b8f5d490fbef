/*
 * Wraps the system mouse. It caches whether a mouse and a wheel exist, the wheel scroll-line count
 * and the registered wheel messages, and exposes cursor position, capture, and drag and panning
 * state as properties. The constructor chooses native or registered-message wheel support from the
 * platform and version, then calls SettingChanged(0). That call fills the cache through
 * GetMouseData and then either GetNativeData or GetRegisteredData. Capture and cursor position are
 * not cached but read and written live through Win32 calls, and the object owns at most one
 * panning window at a time.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;



namespace Elrevia.Vcl {

[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
	public class TMouse
        : System.IDisposable
	{
		internal bool FDragImmediate;
		internal int FDragThreshold;
		internal bool FMousePresent;
		internal bool FNativeWheelSupport;
		internal int FScrollLines;
		/// <summary>
		/// These two are used only when native wheel support is off: the scroll-line count is
		/// fetched by sending FScrollLinesMessage to FWheelHwnd.
		/// </summary>
		internal uint FScrollLinesMessage;
		internal uint FWheelHwnd;
		internal uint FWheelMessage;
		internal bool FWheelPresent;
		internal uint FWheelSupportMessage;
		/// <summary>
		/// Owned by this object; replacing it through SetPanningWindow frees the previous window.
		/// </summary>
		internal TCustomPanningWindow FPanningWindow;
		internal TCustomPanningWindow.PanningWindowClassRef FPanningWindowClass;
		protected internal bool Disposed_;
		
		
		internal void GetMouseData()
		{
			this.FMousePresent = (MultiMon.GetSystemMetrics(19) != 0);
		}
		
		
		internal void GetNativeData()
		{
			this.FWheelPresent = (MultiMon.GetSystemMetrics(75) != 0);
			// The line count is read only when a wheel is reported; otherwise FScrollLines keeps
			// whatever value it held before.
			if (this.FWheelPresent)
			{
				Windows.SystemParametersInfo(104, 0, ref this.FScrollLines, 0);
			}
		}
		
		internal void GetRegisteredData()
		{
			// Receives an extra flag from HwndMSWheel that is never read afterwards.
			Elrevia.Delphi.LongBool obj1 = default(Elrevia.Delphi.LongBool);
			this.FWheelHwnd = Windows.HwndMSWheel(ref this.FWheelMessage, ref this.FWheelSupportMessage, ref this.FScrollLinesMessage, ref obj1, ref this.FScrollLines);
			// On this path, wheel presence means a nonzero wheel message id was returned, not a
			// system metric.
			this.FWheelPresent = (this.FWheelMessage != 0);
		}
		
		
		internal TPoint GetCursorPos()
		{
			TPoint obj1;
			// Win32Check raises when the call fails, so a caller never receives an unfilled point.
			SysUtils.Win32Check(Windows.GetCursorPos(out obj1));
			return obj1;
		}
		
		internal void SetCursorPos(TPoint Value)
		{
			SysUtils.Win32Check(Windows.SetCursorPos(Value.X, Value.Y));
		}
		
		[return: HWND]
		internal uint GetCapture()
		{
			uint result = Windows.GetCapture();
			return result;
		}
		
		internal void SetCapture([HWND] uint Value)
		{
			// Compared against the live capture, so setting the current window again does nothing;
			// a value of 0 releases capture from whichever window holds it.
			if (this.Capture != Value)
			{
				if (Value == 0)
				{
					Windows.ReleaseCapture();
				}
				else
				{
					Windows.SetCapture(Value);
				}
			}
		}
		
		internal bool GetIsDragging()
		{
			return (Controls.ActiveDrag != 0);
		}
		
		internal void SetPanningWindow(TCustomPanningWindow Value)
		{
			// Passing the same instance frees nothing. Otherwise the old window is freed before
			// the new one is stored, so assigning null simply frees the current window.
			if (!System.Object.Equals((this.FPanningWindow), (Value)))
			{
				if (this.FPanningWindow != null)
				{
					// FreeAndNil takes an object reference, so the field is copied to a local and
					// read back; it ends up null before Value is stored.
					object obj1 = this.FPanningWindow;
					SysUtils.FreeAndNil(ref obj1);
					this.FPanningWindow = obj1 as TCustomPanningWindow;
				}
				this.FPanningWindow = Value;
			}
		}
		
		internal bool GetIsPanning()
		{
			// With no panning window this returns false rather than failing.
			return ((((this.FPanningWindow != null)) && this.FPanningWindow.GetIsPanning()));
		}
		
		 public TMouse()
		{
			this.FDragImmediate = true;
			this.FDragThreshold = 5;
			// Native wheel support is picked from the platform id and the OS version; when it is
			// false, the registered-message path is used.
			this.FNativeWheelSupport = (((SysUtils.Win32Platform == 2) && (SysUtils.Win32MajorVersion >= 4)) || ((SysUtils.Win32Platform == 1) && ((SysUtils.Win32MajorVersion > 4) || ((SysUtils.Win32MajorVersion == 4) && (SysUtils.Win32MinorVersion >= 10)))));
			// Setting 0 performs the full refresh of mouse and wheel data.
			this.SettingChanged(0);
		}
		
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				// Releases capture if any window holds it, because SetCapture(0) calls
				// ReleaseCapture whenever the current capture is nonzero; Disposed_ makes repeat
				// calls do nothing.
				this.Capture = 0;
				this.Disposed_ = true;
			}
		}
		
		public void SettingChanged(int Setting)
		{
			// Setting values other than 0 and 104 are ignored.
			switch (Setting)
			{
			case 0:
				this.GetMouseData();
				if (!this.FNativeWheelSupport)
				{
					this.GetRegisteredData();
				}
				else
				{
					this.GetNativeData();
				}
				break;
			
			case 104:
				// Only the line count is refreshed, and only if a wheel was already detected, so a
				// wheel detected later shows up only after a SettingChanged(0).
				if (this.FWheelPresent)
				{
					if (this.FNativeWheelSupport)
					{
						Windows.SystemParametersInfo(104, 0, ref this.FScrollLines, 0);
					}
					else
					{
						// The reply to the registered message becomes the new line count.
						this.FScrollLines = Controls.SendMessage(this.FWheelHwnd, this.FScrollLinesMessage, 0, 0);
					}
				}
				break;
			
			}
		}
		
		 public TCustomPanningWindow CreatePanningWindow()
		{
			TCustomPanningWindow result = (TCustomPanningWindow) null;
			// Returns null when no panning window class is set or no wheel is present.
			if (((this.FPanningWindowClass != null)) && this.WheelPresent)
			{
				// Going through the setter frees any existing window first; the field is then
				// assigned directly because nothing is left to free.
				this.PanningWindow = (TCustomPanningWindow) null;
				result = this.FPanningWindowClass.CreatePanningWindow((System.ComponentModel.Component) null) as TCustomPanningWindow;
				this.FPanningWindow = result;
			}
			return result;
		}
		
		[Browsable(false)]
		[HWND]
		 public System.UInt32 Capture
		{
			[return: HWND]
			get
			{
				return this.GetCapture();
			}
			[param: HWND]
			set
			{
				this.SetCapture(value);
			}
		}
		
		[Browsable(false)]
		 public TPoint CursorPos
		{
			get
			{
				return this.GetCursorPos();
			}
			set
			{
				this.SetCursorPos(value);
			}
		}
		
		[Browsable(false)]
		 public System.Boolean DragImmediate
		{
			get
			{
				return this.FDragImmediate;
			}
			set
			{
				this.FDragImmediate = value;
			}
		}
		
		[Browsable(false)]
		 public System.Int32 DragThreshold
		{
			get
			{
				return this.FDragThreshold;
			}
			set
			{
				// No range check is made, so zero or negative thresholds are stored as given.
				this.FDragThreshold = value;
			}
		}
		
		[Browsable(false)]
		 public System.Boolean MousePresent
		{
			get
			{
				return this.FMousePresent;
			}
		}
		
		[Browsable(false)]
		 public System.Boolean IsDragging
		{
			get
			{
				return this.GetIsDragging();
			}
		}
		
		[Browsable(false)]
		 public System.Boolean IsPanning
		{
			get
			{
				return this.GetIsPanning();
			}
		}
		
		[Browsable(false)]
		 public TCustomPanningWindow PanningWindow
		{
			get
			{
				return this.FPanningWindow;
			}
			set
			{
				this.SetPanningWindow(value);
			}
		}
		
		[Browsable(false)]
		 [Elrevia.Delphi.TAliasType(typeof(TCustomPanningWindow.PanningWindowClassRef))]
		 public TCustomPanningWindow.PanningWindowClassRef PanningWindowClass
		{
			[return: Elrevia.Delphi.TAliasType(typeof(TCustomPanningWindow.PanningWindowClassRef))]
			get
			{
				return this.FPanningWindowClass;
			}
			[param: Elrevia.Delphi.TAliasType(typeof(TCustomPanningWindow.PanningWindowClassRef))]
			set
			{
				this.FPanningWindowClass = value;
			}
		}
		
		[Browsable(false)]
		 public System.UInt32 RegWheelMessage
		{
			get
			{
				return this.FWheelMessage;
			}
		}
		
		[Browsable(false)]
		 public System.Boolean WheelPresent
		{
			get
			{
				return this.FWheelPresent;
			}
		}
		
		[Browsable(false)]
		 public System.Int32 WheelScrollLines
		{
			get
			{
				return this.FScrollLines;
			}
		}

		/// <summary>
		/// Free and the class-level methods below all delegate to TObjectHelper, passing this
		/// instance or a MouseClass reference as Self.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		 public static string ClassName(Elrevia.Vcl.TMouse.MouseClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		 public static bool ClassNameIs(Elrevia.Vcl.TMouse.MouseClass Self, string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		 [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		 public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Vcl.TMouse.MouseClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		 public static System.Type ClassInfo(Elrevia.Vcl.TMouse.MouseClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		 public static bool InheritsFrom(Elrevia.Vcl.TMouse.MouseClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		 public static System.Reflection.MemberInfo MethodAddress(Elrevia.Vcl.TMouse.MouseClass Self, string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Elrevia.Delphi.TMethod(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		 public static string MethodName(Elrevia.Vcl.TMouse.MouseClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public System.Object FieldAddress(string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref System.Object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		// The class constructor.
		static TMouse()
		{
			// Forces the static initialisation of Controls to run before TMouse is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MouseClass : Elrevia.Delphi.ClassReference {
			public static TMouse.MouseClass Instance;
			
			public MouseClass() {
				this.FInstanceTypeHandle = typeof(TMouse).TypeHandle;
			}
			
			// The class constructor.
			static MouseClass() {
				TMouse.MouseClass.Instance = new TMouse.MouseClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMouse).TypeHandle);
			}
			
			/// <summary>
			/// Each call builds a new TMouse, so platform detection and SettingChanged(0) run again
			/// for it.
			/// </summary>
			public virtual object CreateMouse() {
				return new TMouse();
			}
		}
	}
}
