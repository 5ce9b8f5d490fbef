using System.Collections.Generic;
using System.Globalization;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The string list that stores its strings and objects itself. A sorted list keeps its order on
	/// every Add, finds strings by binary search and refuses Insert and Put; Duplicates decides what
	/// adding a string it already holds does. OnChanging and OnChange run around each change, but
	/// not between BeginUpdate and EndUpdate, which report the whole batch once.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TStringList : TStrings
	{
		internal struct TStringItem
		{
			public string FString;
			public object FObject;
		}

		internal List<TStringItem> FList = new List<TStringItem>();
		internal bool FSorted;
		internal TDuplicates FDuplicates;
		internal bool FCaseSensitive;
		internal TNotifyEvent FOnChange;
		internal TNotifyEvent FOnChanging;

		protected internal virtual void Changed()
		{
			if (FUpdateCount == 0 && FOnChange != null)
				FOnChange(this);
		}

		protected internal virtual void Changing()
		{
			if (FUpdateCount == 0 && FOnChanging != null)
				FOnChanging(this);
		}

		private void CheckIndex(int Index, int Count)
		{
			if (Index < 0 || Index >= Count)
				Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), RTLConsts.SListIndexError), Index);
		}

		protected internal override string Get(int Index)
		{
			CheckIndex(Index, FList.Count);
			return FList[Index].FString;
		}

		protected internal override int GetCount()
		{
			return FList.Count;
		}

		protected internal override object GetObject(int Index)
		{
			CheckIndex(Index, FList.Count);
			return FList[Index].FObject;
		}

		protected internal override void Put(int Index, string S)
		{
			if (FSorted)
				Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), RTLConsts.SSortedListError), 0);
			CheckIndex(Index, FList.Count);
			Changing();
			TStringItem Item = FList[Index];
			Item.FString = S;
			FList[Index] = Item;
			Changed();
		}

		protected internal override void PutObject(int Index, object AObject)
		{
			CheckIndex(Index, FList.Count);
			Changing();
			TStringItem Item = FList[Index];
			Item.FObject = AObject;
			FList[Index] = Item;
			Changed();
		}

		protected internal override void SetUpdateState(bool Updating)
		{
			if (Updating)
				Changing();
			else
				Changed();
		}

		protected internal override int CompareStrings(string S1, string S2)
		{
			return string.Compare(S1, S2, !FCaseSensitive, CultureInfo.CurrentCulture);
		}

		public override int Add(string S)
		{
			return AddObject(S, null);
		}

		/// <summary>
		/// A sorted list puts the string at its place; a string it already holds is dropped under
		/// dupIgnore (the index of the one held is returned), raises EStringListError under dupError,
		/// and goes in beside its equals under dupAccept.
		/// </summary>
		public override int AddObject(string S, object AObject)
		{
			int Result;
			if (!FSorted)
				Result = FList.Count;
			else if (Find(S, out Result))
			{
				if (FDuplicates == TDuplicates.dupIgnore)
					return Result;
				if (FDuplicates == TDuplicates.dupError)
					Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), RTLConsts.SDuplicateString), 0);
			}
			InsertItem(Result, S, AObject);
			return Result;
		}

		public override void Insert(int Index, string S)
		{
			InsertObject(Index, S, null);
		}

		public override void InsertObject(int Index, string S, object AObject)
		{
			if (FSorted)
				Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), RTLConsts.SSortedListError), 0);
			CheckIndex(Index, FList.Count + 1);
			InsertItem(Index, S, AObject);
		}

		internal void InsertItem(int Index, string S, object AObject)
		{
			Changing();
			TStringItem Item;
			Item.FString = S;
			Item.FObject = AObject;
			FList.Insert(Index, Item);
			Changed();
		}

		public override void Clear()
		{
			if (FList.Count != 0)
			{
				Changing();
				FList.Clear();
				Changed();
			}
		}

		public override void Delete(int Index)
		{
			CheckIndex(Index, FList.Count);
			Changing();
			FList.RemoveAt(Index);
			Changed();
		}

		/// <summary>
		/// Binary search of a sorted list. Index is where S is, or where it would go; with
		/// duplicates accepted it is the first of the equal strings.
		/// </summary>
		public bool Find(string S, out int Index)
		{
			bool Result = false;
			int L = 0, H = FList.Count - 1;
			while (L <= H)
			{
				int I = (L + H) >> 1;
				int C = CompareStrings(FList[I].FString, S);
				if (C < 0)
					L = I + 1;
				else
				{
					H = I - 1;
					if (C == 0)
					{
						Result = true;
						if (FDuplicates != TDuplicates.dupAccept)
							L = I;
					}
				}
			}
			Index = L;
			return Result;
		}

		public override int IndexOf(string S)
		{
			int Result;
			if (!FSorted)
				return base.IndexOf(S);
			if (!Find(S, out Result))
				Result = -1;
			return Result;
		}

		/// <summary>
		/// Sorts by CompareStrings; the objects move with their strings.
		/// </summary>
		public virtual void Sort()
		{
			if (!FSorted && FList.Count > 1)
			{
				Changing();
				QuickSort(0, FList.Count - 1);
				Changed();
			}
		}

		private void QuickSort(int L, int R)
		{
			do
			{
				int I = L, J = R;
				string P = FList[(L + R) >> 1].FString;
				do
				{
					while (CompareStrings(FList[I].FString, P) < 0) I++;
					while (CompareStrings(FList[J].FString, P) > 0) J--;
					if (I <= J)
					{
						TStringItem T = FList[I];
						FList[I] = FList[J];
						FList[J] = T;
						I++;
						J--;
					}
				}
				while (I <= J);
				if (L < J) QuickSort(L, J);
				L = I;
			}
			while (L < R);
		}

		public TDuplicates Duplicates
		{
			get { return FDuplicates; }
			set { FDuplicates = value; }
		}

		/// <summary>
		/// Turning sorting on sorts the list.
		/// </summary>
		public bool Sorted
		{
			get { return FSorted; }
			set
			{
				if (FSorted != value)
				{
					if (value)
						Sort();
					FSorted = value;
				}
			}
		}

		/// <summary>
		/// A sorted list is sorted again under the new comparison.
		/// </summary>
		public bool CaseSensitive
		{
			get { return FCaseSensitive; }
			set
			{
				if (FCaseSensitive != value)
				{
					FCaseSensitive = value;
					if (FSorted)
					{
						FSorted = false;
						Sorted = true;
					}
				}
			}
		}

		public event TNotifyEvent OnChange
		{
			add { FOnChange = value; }
			remove { if (FOnChange == value) FOnChange = null; }
		}

		public event TNotifyEvent OnChanging
		{
			add { FOnChanging = value; }
			remove { if (FOnChanging == value) FOnChanging = null; }
		}
	}
}
