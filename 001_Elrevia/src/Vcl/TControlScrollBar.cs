/*
 * Keeps one scroll bar (horizontal or vertical) of a TScrollingWinControl in step with the owning
 * window. Range is either set by hand or worked out from the child controls. Position is clamped
 * to the scrollable part of that range, and each change scrolls the control's contents and the
 * native bar together. Update recomputes that scrollable part and writes range, page and position
 * to the window. ScrollMessage turns each incoming scroll code into one or more SetPosition calls,
 * in small timed steps when Smooth is on. Most visual setters mark FUpdateNeeded and ask the
 * control to rerun UpdateScrollBars.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Forms")]
    public class TControlScrollBar : System.MarshalByRefObject, IPersistentObject
    {
		/// <summary>
		/// The control whose contents this bar scrolls; every size, style and handle query goes
		/// through it.
		/// </summary>
		internal TScrollingWinControl FControl;
		internal TScrollBarInc FIncrement;
		internal TScrollBarInc FPageIncrement;
		internal int FPosition;
		internal int FRange;
		/// <summary>
		/// The largest allowed Position: Range minus the visible client size, never below zero;
		/// Update sets it and SetPosition clamps against it.
		/// </summary>
		internal int FCalcRange;
		internal TScrollBarKind FKind;
		internal ushort FMargin;
		internal bool FVisible;
		internal bool FTracking;
		internal bool FScaled;
		internal bool FSmooth;
		/// <summary>
		/// Minimum milliseconds between the steps of a smooth scroll.
		/// </summary>
		internal int FDelay;
		internal int FButtonSize;
		internal TColor FColor;
		internal bool FParentColor;
		internal int FSize;
		internal TScrollBarStyle FStyle;
		internal int FThumbSize;
		/// <summary>
		/// Number of steps a smooth page scroll (FPageDiv) or line scroll (FLineDiv) is split into.
		/// </summary>
		internal int FPageDiv;
		internal int FLineDiv;
		/// <summary>
		/// Set by every visual change and cleared by Update once the settings have been written to
		/// the window.
		/// </summary>
		internal bool FUpdateNeeded;

		static TControlScrollBar()
		{
			// Runs the Forms unit's class constructor first, so that unit's static state exists
			// before any scroll bar does.
			RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.Forms).TypeHandle);
		}

		internal TControlScrollBar(TScrollingWinControl AControl, TScrollBarKind AKind) 
		{
			// Registers the instance with the persistence helper before any field is filled in.
			TPersistentHelper.Create(this);
			this.FControl = AControl;
			this.FKind = AKind;
			this.FPageIncrement = (TScrollBarInc) 80;
			// The line increment starts at a tenth of the page increment: 80 / 10 = 8.
			this.FIncrement = (TScrollBarInc) ((ushort) ((ushort) this.FPageIncrement / 10));
			this.FVisible = true;
			this.FDelay = 10;
			this.FLineDiv = 4;
			this.FPageDiv = 12;
			this.FColor = (TColor) (- 16777196);
			this.FParentColor = true;
			this.FUpdateNeeded = true;
		}
		
		/// <summary>
		/// Only acts when the owner has auto-scroll on. With auto-scroll allowed, the range becomes
		/// the farthest child edge, plus the space taken by children aligned to the far side, plus
		/// Margin. Otherwise the range drops to 0.
		/// </summary>
		internal void CalcAutoRange() 
		{
			int Count;
			int I;
			AlignRangeState AlignInfo = default(AlignRangeState);
			if (this.FControl.FAutoScroll) 
			{
				if (this.FControl.AutoScrollEnabled()) 
				{
					AlignInfo.NewRange = 0;
					AlignInfo.AlignMargin = 0;
					Count = this.FControl.ControlCount - 1;
					// Each child is folded into AlignInfo in turn; AdjustAlignments1 measures
					// widths for the horizontal bar and AdjustAlignments2 measures heights for the
					// vertical one.
					for (I = 0; I <= Count; ++ I)
					{
						if (this.Kind == TScrollBarKind.sbHorizontal)
						{
							AdjustAlignments1(this, ref AlignInfo, this.FControl.get_Controls(I));
						}
						else
						{
							AdjustAlignments2(this, ref AlignInfo, this.FControl.get_Controls(I));
						}
					}
					DoSetRange(AlignInfo.NewRange + AlignInfo.AlignMargin + this.Margin);
				}
				else 
				{
					DoSetRange(0);
				}
			}
		}
		
		/// <summary>
		/// Gives the client extent along this bar's axis, corrected for a bar that is assumed
		/// present or absent. ControlSB skips the correction; AssumeSB subtracts the other bar's
		/// thickness when that bar is missing. With neither flag, the thickness of a bar that is
		/// shown is added back.
		/// </summary>
		internal int ControlSize(bool ControlSB, bool AssumeSB) 
		{
			int result;
			ScrollBarState CalcSizeInfo = default(ScrollBarState);
			CalcSizeInfo.AssumeSB = AssumeSB;
			CalcSizeInfo.ControlSB = ControlSB;
			// BorderAdjust is 1 when any of the tested window style bits are set; AdjustBorder
			// subtracts it from the bar thickness it applies.
			CalcSizeInfo.BorderAdjust = (Elrevia.Vcl.Units.Windows.GetWindowLong(this.FControl.Handle, - 16) & 8650752) != 0 ? 1 : 0;
			if (this.Kind == Elrevia.Vcl.TScrollBarKind.sbVertical) 
			{
				result = this.FControl.ClientHeight + AdjustBorder(this, ref CalcSizeInfo, 0, 21);
			}
			else 
			{
				result = this.FControl.ClientWidth + AdjustBorder(this, ref CalcSizeInfo, 1, 20);
			}
			return result;
		}
		
		/// <summary>
		/// Negative ranges are stored as 0. The control then refreshes its bars, so FCalcRange and
		/// the native bar follow the new range.
		/// </summary>
		internal void DoSetRange(int Value) 
		{
			this.FRange = Value;
			if (this.FRange < 0)
				this.FRange = 0;
			this.FControl.UpdateScrollBars();
		}
		
		/// <summary>
		/// Reports 0 for a hidden bar instead of its stored position.
		/// </summary>
		internal int GetScrollPos() 
		{
			int result;
			result = 0;
			if (this.Visible)
				result = this.Position;
			return result;
		}
		
		/// <summary>
		/// Compares the range with the client size measured as if no scroll bar were shown.
		/// </summary>
		internal bool NeedsScrollBarVisible() 
		{
			bool result;
			result = this.FRange > ControlSize(false, false);
			return result;
		}
		
		/// <summary>
		/// When Smooth is on, Update derives Increment from the page size, so the value is left out
		/// of the stored properties.
		/// </summary>
		internal bool IsIncrementStored() 
		{
			bool result;
			result = ! this.Smooth;
			return result;
		}
		
		/// <summary>
		/// Smooth line and page codes (0 to 3) are played out as several timed steps. Every other
		/// case moves in one jump: line codes by Increment, page codes by the client size, thumb
		/// codes to the reported position, and codes 6 and 7 to either end.
		/// </summary>
		internal void ScrollMessage(ref TWMScroll Msg) 
		{
			uint TickCount;
			uint ElapsedTime;
			int Steps;
			uint LastTick;
			int SmallStep;
			int BigStep;
			short Code;
			if (this.FSmooth) 
			{
				Code = Msg.ScrollCode;
				if (Code >= 0 && Code < 4)
				{
					switch (Code)
					{
						case 0:
						case 1:
						{
							// Splits the increment into Steps equal moves plus a remainder. For
							// example, a page increment of 80 over 12 steps gives 12 moves of 6
							// (72), then a final move of 8.
							SmallStep = ((int) ((ushort) this.FIncrement)) / this.FLineDiv;
							BigStep = ((int) ((ushort) this.FIncrement)) % this.FLineDiv;
							Steps = this.FLineDiv;
						}break;
						case 2:
						case 3:
						{
							SmallStep = ((int) ((ushort) this.FPageIncrement)) / this.FPageDiv;
							BigStep = ((int) ((ushort) this.FPageIncrement)) % this.FPageDiv;
							Steps = this.FPageDiv;
						}break;
						default:
						{
							Steps = 0;
							SmallStep = 0;
							BigStep = 0;
						}break;
					}
					
					// LastTick starts at 0, so the first step normally runs at once; each later
					// step sleeps until FDelay ms have passed since the one before.
					LastTick = 0;
					while (Steps > 0)
					{
						TickCount = Elrevia.Vcl.Units.Windows.GetTickCount();
						ElapsedTime = TickCount - LastTick;
						if (ElapsedTime < this.FDelay)
						{ 
							System.Threading.Thread.Sleep((int) (this.FDelay - ElapsedTime));
						}
						LastTick = TickCount;
						
						switch (Msg.ScrollCode)
						{
							case 0:
							{
								SetPosition(this.FPosition - SmallStep);
							}break;
							case 1:
							{
								SetPosition(this.FPosition + SmallStep);
							}break;
							case 2:
							{
								SetPosition(this.FPosition - SmallStep);
							}break;
							case 3:
							{
								SetPosition(this.FPosition + SmallStep);
							}break;
						}
						// Repaints the control after each step so every small move is visible.
						this.FControl.Update();
						-- Steps;
					}
					// Adds the remainder left over by the integer division, so the total distance
					// equals the full increment.
					if (BigStep > 0)
					{
						switch (Msg.ScrollCode)
						{
							case 0:
							{
								SetPosition(this.FPosition - BigStep);
							}break;
							case 1:
							{
								SetPosition(this.FPosition + BigStep);
							}break;
							case 2:
							{
								SetPosition(this.FPosition - BigStep);
							}break;
							case 3:
							{
								SetPosition(this.FPosition + BigStep);
							}break;
						}
					}
					
					return ;
				}
			}
			
			switch (Msg.ScrollCode)
			{
				case 0:
				{
					SetPosition(this.FPosition - ((ushort) this.FIncrement));
				}break;
				case 1:
				{
					SetPosition(this.FPosition + ((ushort) this.FIncrement));
				}break;
				case 2:
				{
					SetPosition(this.FPosition - ControlSize(true, false));
				}break;
				case 3:
				{
					SetPosition(this.FPosition + ControlSize(true, false));
				}break;
				// Beyond 32767 the position is read from the window's scroll info through
				// DoScrollThumbPosition instead of from Msg.Pos.
				case 4:
				{
					if (this.FCalcRange > 32767)
					{
						SetPosition(DoScrollThumbPosition(ref Msg, this));
					}
					else
					{
						SetPosition(Msg.Pos);
					}
				}break;
				case 5:
				{
					// Live thumb-drag positions are followed only when Tracking is on; without it,
					// only the final thumb position (code 4) moves the view.
					if (this.Tracking)
					{
						if (this.FCalcRange > 32767)
						{
							SetPosition(DoScrollThumbPosition(ref Msg, this));
						}
						else
						{
							SetPosition(Msg.Pos);
						}
					}
				}break;
				case 6:
				{
					SetPosition(0);
				}break;
				case 7:
				{
					SetPosition(this.FCalcRange);
				}break;
			}
		}
		
		/// <summary>
		/// A value of 0 means "use the system default". The metric is applied for the refresh and
		/// then FButtonSize goes back to 0, so the default stays in effect for later reads and
		/// storage.
		/// </summary>
		internal void SetButtonSize(int Value) 
		{
			int SaveValue;
			if (Value != this.ButtonSize)
			{
				SaveValue = Value;
				if (Value == 0)
				{
					Value = Elrevia.Vcl.Units.MultiMon.GetSystemMetrics(ButtonSizeMetrics.SysConsts[(int)this.Kind]);
				}
				
				this.FButtonSize = Value;
				this.FUpdateNeeded = true;
				this.FControl.UpdateScrollBars();
				if (SaveValue == 0)
					this.FButtonSize = 0;
			}
		}
		
		/// <summary>
		/// Setting an explicit colour that differs from the current one detaches the bar from its
		/// parent's colour.
		/// </summary>
		internal void SetColor(TColor Value) 
		{
			if (Value != this.Color)
			{
				this.FColor = Value;
				this.FParentColor = false;
				this.FUpdateNeeded = true;
				this.FControl.UpdateScrollBars();
			}
		}
		
		/// <summary>
		/// Turning ParentColor on resets Color to the same default value the constructor uses.
		/// </summary>
		internal void SetParentColor(bool Value) 
		{
			if (this.ParentColor != Value)
			{
				this.FParentColor = Value;
				if (Value)
				{
					this.Color = (TColor) (- 16777196);
				}
			}
		}
		
		/// <summary>
		/// While the control is being read from a stream, the value is stored unclamped. Otherwise
		/// it is clamped to 0..FCalcRange; a move scrolls the contents, notifies the designer, and
		/// brings the native bar's position into line.
		/// </summary>
		internal void SetPosition(int Value) 
		{
			ushort Code = System.Convert.ToUInt16(0);
			if ((TComponentHelper.get_ComponentState(this.FControl) & TComponentState.csReading) != 0)
			{
				this.FPosition = Value;
			}
			else
			{
				if (Value > this.FCalcRange)
					Value = this.FCalcRange;
				else if (Value < 0)
					Value = 0;
				if (this.Kind == TScrollBarKind.sbHorizontal)
				{
					Code = 0;
				}
				else
				{
					Code = 1;
				}
				if (Value != this.FPosition)
				{
					int Orig = this.FPosition;
					this.FPosition = Value;
					if (this.Kind == TScrollBarKind.sbHorizontal)
					{
						// Contents move opposite to the position: going from 100 to 150 scrolls by
						// -50.
						this.FControl.ScrollBy(Orig - Value, 0);
					}
					else
					{
						this.FControl.ScrollBy(0, Orig - Value);
					}
					// In design mode, each actual move marks the form as modified through its
					// designer, if one is attached.
					if ((TComponentHelper.get_ComponentState(this.FControl) & TComponentState.csDesigning) != 0)
					{
						TCustomForm Form = Elrevia.Vcl.Units.Forms.GetParentForm(this.FControl, false);
						if ((object) Form != null)
						{
							if (Form.Designer != null)
								((IDesignerNotify) Form.Designer).Modified();
						}
					}
				}
				// Written even when Value matched FPosition, so a native bar that drifted is
				// brought back in line.
				if (Elrevia.Vcl.Units.Windows.GetScrollPos(this.FControl.Handle, Code) != this.FPosition)
				{
					Elrevia.Vcl.Units.Windows.SetScrollPos(this.FControl.Handle, Code, this.FPosition, Elrevia.Delphi.LongBool.MaxValue);
				}
			}
		}
		
		/// <summary>
		/// An explicit range switches off auto-scroll on the owner, so CalcAutoRange will no longer
		/// overwrite it.
		/// </summary>
		internal void SetRange(int Value) 
		{
			this.FControl.FAutoScroll = false;
			this.FScaled = true;
			this.DoSetRange(Value);
		}
		
		/// <summary>
		/// Works like SetButtonSize: 0 uses the system metric for the refresh and is then stored as
		/// 0 again.
		/// </summary>
		internal void SetSize(int Value) 
		{
			int SaveValue;
			if (Value != this.Size)
			{
				SaveValue = Value;
				if (Value == 0)
				{
					Value = Elrevia.Vcl.Units.MultiMon.GetSystemMetrics(SizeMetrics.SysConsts[(int)this.Kind]);
				}
				this.FSize = Value;
				this.FUpdateNeeded = true;
				this.FControl.UpdateScrollBars();
				if (SaveValue == 0)
					this.FSize = 0;
			}
		}
		
		internal void SetStyle(TScrollBarStyle Value) 
		{
			if (Value != this.Style)
			{
				this.FStyle = Value;
				this.FUpdateNeeded = true;
				this.FControl.UpdateScrollBars();
			}
		}
		
		internal void SetThumbSize(int Value) 
		{
			if (Value != this.ThumbSize)
			{
				this.FThumbSize = Value;
				this.FUpdateNeeded = true;
				this.FControl.UpdateScrollBars();
			}
		}
		
		internal void SetVisible(bool Value) 
		{
			this.FVisible = Value;
			this.FControl.UpdateScrollBars();
		}
		
		/// <summary>
		/// The range is stored only when it was not computed by auto-scroll.
		/// </summary>
		internal bool IsRangeStored() 
		{
			bool result;
			result = ! this.FControl.AutoScroll;
			return result;
		}
		
		/// <summary>
		/// Recomputes FCalcRange and pushes min, max, page and position to the native bar, then
		/// re-clamps Position. For example, Range 1000 and a client size of 300 give FCalcRange
		/// 700, nMax 1000 and nPage 301. The page increment becomes 300 * 9 / 10 = 270 and, with
		/// Smooth, the line increment becomes 27.
		/// </summary>
		internal unsafe void Update(bool ControlSB, bool AssumeSB) 
		{
			tagSCROLLINFO Info = default(tagSCROLLINFO);
			ushort Code;
			
			this.FCalcRange = 0;
			Code = 0;
			if (this.Kind == Elrevia.Vcl.TScrollBarKind.sbVertical)
			{
				Code = 1;
			}
			if (this.Visible)
			{
				this.FCalcRange = this.Range - ControlSize(ControlSB, AssumeSB);
				if (this.FCalcRange < 0)
					this.FCalcRange = 0;
			}
			
			Info.cbSize = (uint) sizeof(tagSCROLLINFO);
			Info.fMask = 23;
			Info.nMin = 0;
			// When nothing is scrollable, nMax is 0 instead of Range.
			if (this.FCalcRange > 0)
			{
				Info.nMax = this.Range;
			}
			else
			{
				Info.nMax = 0;
			}
			
			Info.nPage = (uint) (this.ControlSize(ControlSB, AssumeSB) + 1);
			Info.nPos = this.FPosition;
			Info.nTrackPos = this.FPosition;
			this.FUpdateNeeded = false;
			
			Elrevia.Vcl.Units.Windows.SetScrollInfo(this.FControl.Handle, Code, ref Info, Elrevia.Delphi.LongBool.MaxValue);
			// Re-applies the current position so it is clamped to the new FCalcRange and the
			// contents scroll to match.
			this.SetPosition(this.FPosition);
			
			this.FPageIncrement = (TScrollBarInc) ((ushort) (this.ControlSize(true, false) * 9 / 10));
			
			if (this.Smooth)
			{
				this.FIncrement = (TScrollBarInc) ((ushort) ((ushort) this.FPageIncrement / 10));
			}
		}
		
		/// <summary>
		/// Copies from another scroll bar in the order Visible, Range, Position, Increment.
		/// Position goes through its setter after Range, so it is clamped against the scroll state
		/// at that moment. Any other source is handled by the persistence helper.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			if (Source is TControlScrollBar)
			{
				Visible = ((Source as TControlScrollBar).Visible);
				Range = ((Source as TControlScrollBar).Range);
				Position = ((Source as TControlScrollBar).Position);
				Increment = ((Source as TControlScrollBar).Increment);
			}
			else
				TPersistentHelper.Assign(this, Source);
		}

		/// <summary>
		/// Puts a shown horizontal bar at its start for left-to-right use, or at Range (clamped by
		/// SetPosition) for right-to-left use.
		/// </summary>
		public void ChangeBiDiPosition()
		{
			if (this.Kind == TScrollBarKind.sbHorizontal && this.IsScrollBarVisible())
			{
				if (! this.FControl.UseRightToLeftScrollBar())
				{
					this.Position = 0;
				}
				else
				{
					this.Position = this.Range;
				}
			}
		}

		[Browsable(false)]
		public TScrollBarKind Kind
		{
			get { return this.FKind; }
		}

		/// <summary>
		/// True only when both the Visible flag and the window's style bit for this bar's axis are
		/// set.
		/// </summary>
		public bool IsScrollBarVisible()
		{
			int StyleBit = 1048576;
			if (this.Kind == TScrollBarKind.sbVertical)
			{
				StyleBit = 2097152;
			}
			return this.Visible && (Elrevia.Vcl.Units.Windows.GetWindowLong(this.FControl.Handle, - 16) & StyleBit) != 0;
		}

		[Browsable(false)]
		public int ScrollPos
		{
			get { return this.GetScrollPos(); }
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public int ButtonSize
		{
			get { return this.FButtonSize; }
			set { this.SetButtonSize(value); }
		}

		[Browsable(true)]
		[DefaultValue(-16777196)]
		public TColor Color
		{
			get { return this.FColor; }
			set { this.SetColor(value); }
		}

		public TScrollBarInc Increment
		{
			get { return this.FIncrement; }
			set { this.FIncrement = value; }
		}

		/// <summary>
		/// Storage predicate paired with Increment; the value is written only when Smooth is off.
		/// </summary>
		public bool stored_Increment()
		{
			return this.IsIncrementStored();
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public ushort Margin
		{
			get { return this.FMargin; }
			set { this.FMargin = value; }
		}

		[Browsable(true)]
		[DefaultValue((short) (- 1))]
		public bool ParentColor
		{
			get { return this.FParentColor; }
			set { this.SetParentColor(value); }
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public int Position
		{
			get { return this.FPosition; }
			set { this.SetPosition(value); }
		}

		public int Range
		{
			get { return this.FRange; }
			set { this.SetRange(value); }
		}

		/// <summary>
		/// Storage predicate paired with Range; the value is written only when auto-scroll is off.
		/// </summary>
		public bool stored_Range()
		{
			return this.IsRangeStored();
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public bool Smooth
		{
			get { return this.FSmooth; }
			set { this.FSmooth = value; }
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public int Size
		{
			get { return this.FSize; }
			set { this.SetSize(value); }
		}

		[Browsable(true)]
		[DefaultValue((short) 0)]
		public TScrollBarStyle Style
		{
			get { return this.FStyle; }
			set { this.SetStyle(value); }
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public int ThumbSize
		{
			get { return this.FThumbSize; }
			set { this.SetThumbSize(value); }
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public bool Tracking
		{
			get { return this.FTracking; }
			set { this.FTracking = value; }
		}

		[DefaultValue((short) (- 1))]
		[Browsable(true)]
		public bool Visible
		{
			get { return this.FVisible; }
			set { this.SetVisible(value); }
		}

		/// <summary>
		/// These members and the interface implementations below forward to TPersistentHelper; the
		/// explicit interface members call the virtual ones so overrides apply.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistentObject.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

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
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasType(typeof (ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// The static class-level queries below take the metaclass as Self and forward to
		/// TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static string ClassName(TControlScrollBar.ScrollBarClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static bool ClassNameIs(TControlScrollBar.ScrollBarClass Self, string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Elrevia.Delphi.TMethodAttribute(4U)]
		[return: Elrevia.Delphi.TAliasType(typeof (ClassReference))]
		public static ClassReference ClassParent(TControlScrollBar.ScrollBarClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static System.Type ClassInfo(TControlScrollBar.ScrollBarClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static bool InheritsFrom(TControlScrollBar.ScrollBarClass Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static System.Reflection.MemberInfo MethodAddress(TControlScrollBar.ScrollBarClass Self, string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static string MethodName(TControlScrollBar.ScrollBarClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Horizontal measurement for one visible child. Left-aligned children, and unaligned
		/// children anchored left but not right, push NewRange to their right edge in content
		/// coordinates (Position + Left + Width). For example, Position 50, Left 100 and Width 200
		/// give 350. Right-aligned children add their width to AlignMargin.
		/// </summary>
		private static void AdjustAlignments1(TControlScrollBar Self, ref AlignRangeState AlignInfo, TControl Control)
		{
			if (Control.Visible)
			{
				switch (Control.Align)
				{
					case TAlign.alNone:
					case TAlign.alLeft:
					{
						if (Control.Align == TAlign.alLeft || (Control.Anchors & (TAnchors.akLeft | TAnchors.akRight)) == TAnchors.akLeft)
						{
							AlignInfo.NewRange = System.Math.Max(AlignInfo.NewRange, Self.Position + Control.Left + Control.Width);
						}
					}break;
					case TAlign.alRight:
					{
						AlignInfo.AlignMargin = AlignInfo.AlignMargin + Control.Width;
					}break;
				}
			}
		}

		/// <summary>
		/// Vertical counterpart of AdjustAlignments1, using Top and Height. Top-aligned or
		/// top-only-anchored children extend NewRange, and bottom-aligned children add to
		/// AlignMargin.
		/// </summary>
		private static void AdjustAlignments2(TControlScrollBar Self, ref AlignRangeState AlignInfo, TControl Control)
		{
			if (Control.Visible)
			{
				switch (Control.Align)
				{
					case TAlign.alNone:
					case TAlign.alTop:
					{
						if (Control.Align == TAlign.alTop || (Control.Anchors & (TAnchors.akTop | TAnchors.akBottom)) == TAnchors.akTop)
						{
							AlignInfo.NewRange = System.Math.Max(AlignInfo.NewRange, Self.Position + Control.Top + Control.Height);
						}
					}break;
					case TAlign.alBottom:
					{
						AlignInfo.AlignMargin = AlignInfo.AlignMargin + Control.Height;
					}break;
				}
			}
		}

		/// <summary>
		/// Code 0 tests the style bit for the horizontal bar and code 1 tests the bit for the
		/// vertical bar.
		/// </summary>
		private static bool HasScrollBar(TControlScrollBar Self, ushort Code)
		{
			int StyleBit = 1048576;
			if (Code == 1)
			{
				StyleBit = 2097152;
			}
			return (Elrevia.Vcl.Units.Windows.GetWindowLong(Self.FControl.Handle, - 16) & StyleBit) != 0;
		}

		/// <summary>
		/// Returns the bar thickness (minus BorderAdjust), with a sign that makes the client size
		/// look as if the bar were present or absent as assumed. It returns 0 when ControlSB is set
		/// or when the assumption already matches the window.
		/// </summary>
		private static int AdjustBorder(TControlScrollBar Self, ref ScrollBarState CalcSizeInfo, ushort Code, ushort Metric)
		{
			int result = 0;
			if (! CalcSizeInfo.ControlSB)
			{
				if (CalcSizeInfo.AssumeSB && ! HasScrollBar(Self, Code))
				{
					result = - (Elrevia.Vcl.Units.MultiMon.GetSystemMetrics(Metric) - CalcSizeInfo.BorderAdjust);
				}
				else if (! CalcSizeInfo.AssumeSB && HasScrollBar(Self, Code))
				{
					result = Elrevia.Vcl.Units.MultiMon.GetSystemMetrics(Metric) - CalcSizeInfo.BorderAdjust;
				}
			}
			return result;
		}

		/// <summary>
		/// Falls back to Msg.Pos when GetScrollInfo fails; otherwise it returns the native bar's
		/// track position.
		/// </summary>
		private static unsafe int DoScrollThumbPosition(ref TWMScroll Msg, TControlScrollBar Self)
		{
			int Code;
			int result;
			tagSCROLLINFO Info = default(tagSCROLLINFO);
			Info.cbSize = (uint) sizeof(tagSCROLLINFO);
			Info.fMask = 16;
			Code = 0;
			if (Self.FKind == TScrollBarKind.sbVertical)
			{
				Code = 1;
			}
			result = Msg.Pos;
			if ((int) Elrevia.Vcl.Units.Windows.GetScrollInfo(Self.FControl.Handle, Code, ref Info) != 0)
			{
				result = Info.nTrackPos;
			}
			return result;
		}

        /// <summary>
        /// Class reference for TControlScrollBar. Prototype is built in the static constructor, and
        /// CreateInstance builds a bar bound to a given control and axis.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ScrollBarClass : ClassReference
        {
            public static TControlScrollBar.ScrollBarClass Prototype;
            
            public ScrollBarClass()
            {
                this.FInstanceTypeHandle = typeof (TControlScrollBar).TypeHandle;
            }

            static ScrollBarClass()
            {
                Prototype = new TControlScrollBar.ScrollBarClass();
                RuntimeHelpers.RunClassConstructor(typeof (TControlScrollBar).TypeHandle);
            }

            internal virtual object CreateInstance(Elrevia.Vcl.TScrollingWinControl AControl, TScrollBarKind AKind)
            {
                object result = new TControlScrollBar(AControl, AKind);
                return result;
            }
        }
    }
}
