/*
 * Wraps an ArrayList of object references with list operations such as add, insert, delete, move,
 * sort and set-style merging. Every change made through these methods that adds or removes a
 * non-null item is reported to the virtual Notify hook, which does nothing here, so a subclass can
 * react. Range, count and capacity violations in Put, SetCapacity, SetCount and Move go through
 * the static Error method, which throws EListError. Methods that only index the ArrayList, such as
 * Get, Delete and Exchange, rely on ArrayList's own exception for bad indexes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TList
	{
		// Class reference metaobject for TList.
		[CLSCompliant(false), ComVisible(false)]
		public class MetaClass : ClassReference
		{
			// Class reference metaobject declaration for TList.
			public static MetaClass Instance;

			// Standard constructor.
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TList).TypeHandle;
			}

			// Class reference metaobject initialization for TList.
			static MetaClass()
			{
				// The singleton is created first, then TList's static constructor is forced to
				// run, which in turn initialises the Classes unit.
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TList).TypeHandle);
			}

			// Redirected default constructor for TList.
			public virtual object Create()
			{
				// Lets code holding only a class reference build a TList through the default
				// constructor.
				return new TList();
			}
		}

		// Field declarations:
		internal ArrayList FList = null;

		// Method 'Get' declaration.
		protected internal object Get(int Index)
		{
			object result;
			result = FList[Index];
			return result;
		}

		// Method 'GetCount' declaration.
		protected internal int GetCount()
		{
			int result;
			result = FList.Count;
			return result;
		}

		// Method 'GetCapacity' declaration.
		protected internal int GetCapacity()
		{
			int result;
			result = FList.Capacity;
			return result;
		}

		// Method 'Grow' declaration.
		protected internal virtual void Grow()
		{
			int Delta, LInteger;
			// Growth steps depend on the current capacity: 100 becomes 125 (a quarter more), 20
			// becomes 36 (16 more), and 0 becomes 4; exactly 64 is not over 64, so it becomes 80.
			LInteger = FList.Capacity;
			if (LInteger > 64)
			{
				Delta = LInteger / 4;
			}
			else if (LInteger > 8)
			{
				Delta = 16;
			}
			else
			{
				Delta = 4;
			}
			SetCapacity(LInteger + Delta);
		}

		// Method 'Put' declaration.
		protected internal void Put(int Index, object Item)
		{
			object Temp;
			// Valid indexes are 0 to Count-1; assigning at Count does not append.
			if ((Index < 0) || (Index >= Count))
			{
				Error(Elrevia.Delphi.Units.System.ClassTypeInfo(this) as MetaClass, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			}
			// object.Equals handles nulls and overridden Equals, so storing an equal item changes
			// nothing and sends no notifications.
			if (!object.Equals(Item, FList[Index]))
			{
				Temp = FList[Index];
				FList[Index] = Item;
				// The replaced item is reported as deleted before the new one is reported as
				// added, and null values are never reported.
				if (Temp != null)
				{
					Notify(Temp, TListNotification.lnDeleted);
				}
				if (Item != null)
				{
					Notify(Item, TListNotification.lnAdded);
				}
			}
		}

		// Method 'Notify' declaration.
		protected internal virtual void Notify(object Instance, TListNotification Action)
		{
		}

		// Method 'SetCapacity' declaration.
		protected internal void SetCapacity(int NewCapacity)
		{
			// Capacity may equal Count but not drop below it; shrinking to Count is allowed.
			if (NewCapacity < Count)
			{
				Error(Elrevia.Delphi.Units.System.ClassTypeInfo(this) as MetaClass, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListCapacityError"), NewCapacity);
			}
			FList.Capacity = NewCapacity;
		}

		// Method 'SetCount' declaration.
		protected internal void SetCount(int NewCount)
		{
			if (NewCount < 0)
			{
				Error(Elrevia.Delphi.Units.System.ClassTypeInfo(this) as MetaClass, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListCountError"), NewCount);
			}
			int I;
			int LInteger_1;
			Object[] LConstArray;

			LInteger_1 = FList.Count;
			// Growing pads the list with null slots, so no added notifications are sent.
			if (NewCount > LInteger_1)
			{
				LConstArray = new object[NewCount - LInteger_1];
				FList.AddRange(LConstArray);
			}
			else
			{
				// The tail is copied out before removal so each removed item can be reported after
				// it has left the list; null entries in the tail are passed to Notify too.
				LConstArray = new object[LInteger_1 - NewCount];
				FList.CopyTo(NewCount, LConstArray, 0, LInteger_1 - NewCount);
				FList.RemoveRange(NewCount, LInteger_1 - NewCount);
				for (I = 0; I < LConstArray.Length; I++)
				{
					Notify(LConstArray[I], TListNotification.lnDeleted);
				}
			}
		}

		// Standard constructor.
		public TList()
		{
			// FList must exist before any member runs, since every method works on it directly.
			FList = new ArrayList();
		}

		// Class constructor.
		static TList()
		{
			// Forces the Classes unit's static initialisation before TList is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}

		// Method 'Add' declaration.
		public int Add(object Item)
		{
			int result;
			// ArrayList.Add returns the index of the new element, which is passed back unchanged.
			result = FList.Add(Item);
			if (Item != null)
			{
				Notify(Item, TListNotification.lnAdded);
			}
			return result;
		}

		// Method 'Clear' declaration.
		public virtual void Clear()
		{
			// Count is cleared first so each item is reported deleted and so SetCapacity(0) passes
			// its not-below-Count check.
			SetCount(0);
			SetCapacity(0);
		}

		// Method 'Delete' declaration.
		public void Delete(int Index)
		{
			object Temp;
			Temp = FList[Index];
			FList.RemoveAt(Index);
			if (Temp != null)
			{
				Notify(Temp, TListNotification.lnDeleted);
			}
		}

		// Method 'Error' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static void Error(MetaClass Self, [In] String Msg, int Data)
		{
			// Self is not used; the message is formatted with Data as its single argument, and the
			// result is thrown as an EListError.
			throw EListError.CreateFmt(EListError.MetaClass.Instance, Msg, new object[] { Data });
		}

		// Method 'Exchange' declaration.
		public void Exchange(int Index1, int Index2)
		{
			object SaveItem;
			SaveItem = FList[Index1];
			FList[Index1] = FList[Index2];
			FList[Index2] = SaveItem;
		}

		// Method 'Expand' declaration.
		public TList Expand()
		{
			TList result;
			// The list grows only when it is full; returning this allows chained calls.
			if (FList.Count == FList.Capacity)
			{
				Grow();
			}
			result = this;
			return result;
		}

		// Method 'Extract' declaration.
		public object Extract(object Item)
		{
			object result;
			int I;
			result = null;
			// Only the first match is removed. The caller's Item is returned, not the stored
			// entry, and it is reported as lnExtracted rather than lnDeleted. If nothing matches,
			// the result is null.
			I = IndexOf(Item);
			if (I >= 0)
			{
				result = Item;
				FList.RemoveAt(I);
				Notify(result, TListNotification.lnExtracted);
			}
			return result;
		}

		// Method 'First' declaration.
		public object First()
		{
			object result;
			result = Get(0);
			return result;
		}

		// Method 'GetEnumerator' declaration.
		public TListEnumerator GetEnumerator()
		{
			TListEnumerator result;
			result = new TListEnumerator(this);
			return result;
		}

		// Method 'IndexOf' declaration.
		public int IndexOf(object Item)
		{
			int result;
			result = FList.IndexOf(Item);
			return result;
		}

		// Method 'Insert' declaration.
		public void Insert(int Index, object Item)
		{
			FList.Insert(Index, Item);
			if (Item != null)
			{
				Notify(Item, TListNotification.lnAdded);
			}
		}

		// Method 'Last' declaration.
		public object Last()
		{
			object result;
			// On an empty list this asks for index -1, so ArrayList throws.
			result = Get(Count - 1);
			return result;
		}

		// Method 'Move' declaration.
		public void Move(int CurIndex, int NewIndex)
		{
			object Item;
			if (CurIndex != NewIndex)
			{
				// Only NewIndex is checked here; a bad CurIndex fails inside Get. The item is
				// removed and reinserted, so no notifications are sent. Moving index 0 to 2 in
				// [A,B,C] gives [B,C,A].
				if ((NewIndex < 0) || (NewIndex >= Count))
				{
					Error(Elrevia.Delphi.Units.System.ClassTypeInfo(this) as MetaClass, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), NewIndex);
				}
				Item = Get(CurIndex);
				FList.RemoveAt(CurIndex);
				FList.Insert(NewIndex, Item);
			}
		}

		// Method 'Remove' declaration.
		public int Remove(object Item)
		{
			int result;
			// Returns the index the first match occupied, or -1 if the item was not found.
			result = IndexOf(Item);
			if (result >= 0)
			{
				Delete(result);
			}
			return result;
		}

		// Method 'Pack' declaration.
		public void Pack()
		{
			int I;
			// Walking backwards keeps the indexes not yet visited valid while entries are deleted.
			for (I = Count - 1; I >= 0; I--)
			{
				if (this[I] == null)
				{
					Delete(I);
				}
			}
		}

		// Method 'Sort' declaration.
		public void Sort(TListSortCompare Compare)
		{
			// The delegate is adapted to IComparer; ArrayList.Sort is not stable, so equal items
			// may change order.
			FList.Sort(new TListSortComparer(Compare));
		}

		// Method 'Assign' declaration.
		public void Assign(TList ListA, [DefaultParameterValue(TListAssignOp.laCopy)] TListAssignOp AOperator, [DefaultParameterValue(null)] TList ListB)
		{
			int I;
			TList LTList;
			TList LTList2;
			// With ListB given, ListA is first copied into this list and ListB becomes the
			// operand.
			if (ListB != null)
			{
				LTList = ListB;
				Assign(ListA, TListAssignOp.laCopy, null);
			}
			else {
				LTList = ListA;
			}
			switch (AOperator)
			{
				case TListAssignOp.laCopy:
					// Clear reports the old items, and each copied item goes through Add so it is
					// reported as added.
					Clear();
					Capacity = LTList.Capacity;
					for (I = 0; I < LTList.Count; I++)
					{
						Add(LTList[I]);
					}
					break;
				case TListAssignOp.laAnd:
					// Keeps only the items that also occur in the source.
					for (I = Count - 1; I >= 0; I--)
					{
						if (LTList.IndexOf(this[I]) == -1)
						{
							Delete(I);
						}
					}
					break;
				case TListAssignOp.laOr:
					// Appends source items not already present; a duplicate inside the source is
					// added once, because the check sees the earlier addition.
					for (I = 0; I < LTList.Count; I++)
					{
						if (IndexOf(LTList[I]) == -1)
						{
							Add(LTList[I]);
						}
					}
					break;
				case TListAssignOp.laXor:
					// Source items missing from this list are collected before any deletion so
					// membership is judged on the original contents. Example: this [A,B] and
					// source [B,C] collect [C]; deleting B leaves [A], and the result is [A,C].
					LTList2 = new TList();
					LTList2.Capacity = LTList.Count;
					for (I = 0; I < LTList.Count; I++)
					{
						if (IndexOf(LTList[I]) == -1)
						{
							LTList2.Add(LTList[I]);
						}
					}
					for (I = Count - 1; I >= 0; I--)
					{
						if (LTList.IndexOf(this[I]) != -1)
						{
							Delete(I);
						}
					}
					// Capacity is raised once to fit the final size before appending.
					I = Count + LTList2.Count;
					if (Capacity < I)
					{
						Capacity = I;
					}
					for (I = 0; I < LTList2.Count; I++)
					{
						Add(LTList2[I]);
					}
					break;
				case TListAssignOp.laSrcUnique:
					// Keeps only the items of this list that do not occur in the source.
					for (I = Count - 1; I >= 0; I--)
					{
						if (LTList.IndexOf(this[I]) != -1)
						{
							Delete(I);
						}
					}
					break;
				case TListAssignOp.laDestUnique:
					LTList2 = new TList();
					LTList2.Capacity = LTList.Count;
					// Walking the source backwards collects missing items in reverse order.
					// Example: this [A] and source [A,B,C] give [C,B], which then replaces this
					// list's contents.
					for (I = LTList.Count - 1; I >= 0; I--)
					{
						if (IndexOf(LTList[I]) == -1)
						{
							LTList2.Add(LTList[I]);
						}
					}
					Assign(LTList2, TListAssignOp.laCopy, null);
					break;
			}
		}

		// Property 'Capacity' declaration.
		[Browsable(false)]
		public int Capacity
		{
			get
			{
				int result;
				result = GetCapacity();
				return result;
			}
			set
			{
				// Setting Capacity goes through SetCapacity's check against Count.
				SetCapacity(value);
			}
		}

		// Property 'Count' declaration.
		[Browsable(false)]
		public int Count
		{
			get
			{
				int result;
				result = GetCount();
				return result;
			}
			set
			{
				// Setting Count pads with nulls or truncates, as SetCount does.
				SetCount(value);
			}
		}

		// Default property 'Items' declaration.
		[Browsable(false)]
		[System.Runtime.CompilerServices.IndexerName("Items")]
		public object this[
			int Index
		]
		{
			get
			{
				object result;
				result = Get(Index);
				return result;
			}
			set
			{
				// Writes go through Put for the range check and notifications; reads use Get with
				// no check of its own.
				Put(Index, value);
			}
		}

		// Property 'List' declaration.
		[Browsable(false)]
		public ArrayList List
		{
			get
			{
				// The inner ArrayList is exposed directly, so changes made through it skip Notify
				// and all of TList's checks.
				return FList;
			}
		}

		// Redirected method 'Free' declaration.
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		// Redirected method 'ClassType' declaration.
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		// Redirected class method 'ClassName' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static String ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		// Redirected class method 'ClassNameIs' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static bool ClassNameIs(MetaClass Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		// Redirected class method 'ClassParent' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		// Redirected class method 'ClassInfo' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		// Redirected class method 'InheritsFrom' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		// Redirected class method 'MethodAddress' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		// Redirected class method 'MethodName' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		// Redirected method 'FieldAddress' declaration.
		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		// Redirected method 'Dispatch' declaration.
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
