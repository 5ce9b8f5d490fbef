using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The link between a TCustomAction and a client. A property counts as linked while the action
	/// is a TCustomAction; descendants add that the client still shows the action's value, and
	/// their Set methods pass a new value on only while it is linked.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ActnList")]
	public class TActionLink : TBasicActionLink
	{
		public TActionLink(object AClient) : base(AClient)
		{
		}

		protected internal virtual bool IsAutoCheckLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsCaptionLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsCheckedLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsEnabledLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsHelpContextLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsHintLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsImageIndexLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsShortCutLinked() { return Action is TCustomAction; }
		protected internal virtual bool IsVisibleLinked() { return Action is TCustomAction; }

		protected internal virtual void SetAutoCheck(bool Value) { }
		protected internal virtual void SetCaption([In] string Value) { }
		protected internal virtual void SetChecked(bool Value) { }
		protected internal virtual void SetEnabled(bool Value) { }
		protected internal virtual void SetHelpContext(THelpContext Value) { }
		protected internal virtual void SetHint([In] string Value) { }
		protected internal virtual void SetImageIndex(int Value) { }
		protected internal virtual void SetShortCut(TShortCut Value) { }
		protected internal virtual void SetVisible(bool Value) { }
	}

	/// <summary>
	/// An action with the properties its clients show. A new value goes to every client link
	/// before the action stores it (so the links still see the old value to compare), then Change
	/// fires.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ActnList")]
	public class TCustomAction : TContainedAction
	{
		internal bool FAutoCheck, FChecked, FEnabled = true, FVisible = true, FDisableIfNoHandler = true, FSavedEnabledState;
		internal string FCaption = "", FHint = "", FHelpKeyword = "";
		internal int FGroupIndex, FImageIndex = -1;
		internal THelpContext FHelpContext;
		internal THelpType FHelpType;
		internal TShortCut FShortCut;
		internal TShortCutList FSecondaryShortCuts;
		internal THintEvent FOnHint;

		public TCustomAction(Component AOwner) : base(AOwner)
		{
		}

		private void SetLinks(Action<TActionLink> Setter)
		{
			for (int I = 0; I < FClients.Count; I++)
				if (FClients[I] is TActionLink)
					Setter((TActionLink)FClients[I]);
		}

		/// <summary>
		/// Checking an action of a group (GroupIndex above 0) unchecks the others of that group in
		/// the same list.
		/// </summary>
		protected internal virtual void SetChecked(bool Value)
		{
			if (FChecked == Value)
				return;
			SetLinks(L => L.SetChecked(Value));
			FChecked = Value;
			if (Value && FGroupIndex > 0 && ActionList != null)
				for (int I = 0; I < ActionList.ActionCount; I++)
				{
					TCustomAction Other = ActionList[I] as TCustomAction;
					if (Other != null && Other != this && Other.FGroupIndex == FGroupIndex)
						Other.Checked = false;
				}
			Change();
		}

		/// <summary>
		/// An AutoCheck action flips Checked before it runs (its clients follow through their
		/// links); one of a group stays checked, like a radio item.
		/// </summary>
		public override bool Execute()
		{
			if (FAutoCheck)
				Checked = !FChecked || FGroupIndex > 0;
			return base.Execute();
		}

		/// <summary>
		/// A shortcut of this action was pressed: the action runs as if its client was clicked.
		/// </summary>
		public virtual bool HandleShortCut()
		{
			return Execute();
		}

		public bool AutoCheck { get { return FAutoCheck; } set { if (FAutoCheck != value) { SetLinks(L => L.SetAutoCheck(value)); FAutoCheck = value; Change(); } } }
		public string Caption { get { return FCaption; } [param: In] set { if (FCaption != value) { SetLinks(L => L.SetCaption(value)); FCaption = value; Change(); } } }
		public bool Checked { get { return FChecked; } set { SetChecked(value); } }
		public bool DisableIfNoHandler { get { return FDisableIfNoHandler; } set { FDisableIfNoHandler = value; } }
		public bool Enabled { get { return FEnabled; } set { if (FEnabled != value) { SetLinks(L => L.SetEnabled(value)); FEnabled = value; Change(); } } }
		public int GroupIndex { get { return FGroupIndex; } [param: In] set { FGroupIndex = value; } }
		public THelpContext HelpContext { get { return FHelpContext; } set { if (FHelpContext != value) { SetLinks(L => L.SetHelpContext(value)); FHelpContext = value; Change(); } } }
		public string HelpKeyword { get { return FHelpKeyword; } [param: In] set { FHelpKeyword = value; } }
		public THelpType HelpType { get { return FHelpType; } set { FHelpType = value; } }
		public string Hint { get { return FHint; } [param: In] set { if (FHint != value) { SetLinks(L => L.SetHint(value)); FHint = value; Change(); } } }
		[TImageIndex]
		public int ImageIndex { [return: TImageIndex] get { return FImageIndex; } [param: TImageIndex] set { if (FImageIndex != value) { SetLinks(L => L.SetImageIndex(value)); FImageIndex = value; Change(); } } }
		[Browsable(false)]
		public bool SavedEnabledState { get { return FSavedEnabledState; } set { FSavedEnabledState = value; } }
		public TShortCut ShortCut { get { return FShortCut; } set { if (FShortCut != value) { SetLinks(L => L.SetShortCut(value)); FShortCut = value; Change(); } } }
		public bool Visible { get { return FVisible; } set { if (FVisible != value) { SetLinks(L => L.SetVisible(value)); FVisible = value; Change(); } } }

		/// <summary>
		/// The list is made on first use; the stream keeps it only when it holds shortcuts.
		/// </summary>
		public TShortCutList SecondaryShortCuts
		{
			get
			{
				if (FSecondaryShortCuts == null)
					FSecondaryShortCuts = new TShortCutList();
				return FSecondaryShortCuts;
			}
			[param: In]
			set { SecondaryShortCuts.Assign(value); }
		}

		public bool stored_SecondaryShortCuts()
		{
			return FSecondaryShortCuts != null && FSecondaryShortCuts.Count > 0;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public THintEvent get_OnHint() { return FOnHint; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnHint(THintEvent Value) { FOnHint = Value; }

		public event THintEvent OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnHint(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnHint() == value) set_OnHint(null); }
		}
	}

	/// <summary>
	/// Strings that name shortcuts; each keeps its TShortCut as its object.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ActnList")]
	public class TShortCutList : TStringList
	{
		public override int Add(string S)
		{
			return AddObject(S, Elrevia.Vcl.Units.Menus.TextToShortCut(S));
		}

		public int IndexOfShortCut(TShortCut ShortCut)
		{
			for (int I = 0; I < Count; I++)
				if (get_Objects(I) is TShortCut && (TShortCut)get_Objects(I) == ShortCut)
					return I;
			return -1;
		}
	}

	/// <summary>
	/// Walks the actions of a list by index, as used by TCustomActionList.GetEnumerator.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ActnList")]
	public class TActionListEnumerator
	{
		internal int FIndex = -1;
		internal TCustomActionList FActionList;

		public TActionListEnumerator(TCustomActionList AActionList)
		{
			FActionList = AActionList;
		}

		public TContainedAction GetCurrent()
		{
			return FActionList[FIndex];
		}

		public TContainedAction Current { get { return GetCurrent(); } }

		public bool MoveNext()
		{
			bool Result = FIndex < FActionList.ActionCount - 1;
			if (Result)
				FIndex++;
			return Result;
		}
	}
}
