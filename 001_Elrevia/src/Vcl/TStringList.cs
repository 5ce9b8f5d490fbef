/*
 * Keeps each string and its object together as one struct in a List, and overrides the TStrings
 * accessors to read and write that pair directly rather than through the base class's
 * delete-and-insert path. Get, GetObject, Put, PutObject, Delete and InsertObject check the index
 * first and throw the list index error through Error. Add, AddObject, Insert and InsertObject all
 * end in InsertItem. Sort reorders whole pairs in place.
 */
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The string list that stores its strings and objects itself.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TStringList : TStrings
	{
		/// <summary>
		/// A value type, so reading an element of FList yields a copy; a change is kept only by
		/// assigning the whole item back.
		/// </summary>
		internal struct TStringItem
		{
			public string FString;
			public object FObject;
		}

		internal List<TStringItem> FList = new List<TStringItem>();

		/// <summary>
		/// Valid indices are 0..Count-1, so a caller that also allows the end position passes
		/// FList.Count + 1; Error throws, so the caller's list access never runs on a bad index.
		/// </summary>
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
			CheckIndex(Index, FList.Count);
			// Item is a copy of the stored struct, so FList[Index] must be assigned again
			// afterwards or the new string is lost.
			TStringItem Item = FList[Index];
			Item.FString = S;
			FList[Index] = Item;
		}

		protected internal override void PutObject(int Index, object AObject)
		{
			CheckIndex(Index, FList.Count);
			TStringItem Item = FList[Index];
			Item.FObject = AObject;
			FList[Index] = Item;
		}

		public override int Add(string S)
		{
			return AddObject(S, null);
		}

		public override int AddObject(string S, object AObject)
		{
			// The new item's index is the count before insertion, e.g. 3 when the list holds three
			// items.
			int Result = FList.Count;
			InsertItem(Result, S, AObject);
			return Result;
		}

		public override void Insert(int Index, string S)
		{
			InsertObject(Index, S, null);
		}

		public override void InsertObject(int Index, string S, object AObject)
		{
			// Count + 1 lets Index equal the count, which appends: with 3 items, 0 to 3 are
			// accepted.
			CheckIndex(Index, FList.Count + 1);
			InsertItem(Index, S, AObject);
		}

		internal void InsertItem(int Index, string S, object AObject)
		{
			TStringItem Item;
			Item.FString = S;
			Item.FObject = AObject;
			FList.Insert(Index, Item);
		}

		public override void Clear()
		{
			FList.Clear();
		}

		public override void Delete(int Index)
		{
			CheckIndex(Index, FList.Count);
			FList.RemoveAt(Index);
		}

		/// <summary>
		/// Sorts by CompareStrings; the objects move with their strings.
		/// </summary>
		public virtual void Sort()
		{
			if (FList.Count > 1)
				QuickSort(0, FList.Count - 1);
		}

		private void QuickSort(int L, int R)
		{
			do
			{
				int I = L, J = R;
				// The pivot is copied as a string, so it stays fixed while swaps move items; for L
				// = 0 and R = 5 it is item 2.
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
	}
}
