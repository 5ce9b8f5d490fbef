using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// A list of strings, each with an associated object. Descendants store the strings: they give
	/// Get, GetCount, Insert, Delete and Clear, and GetObject/PutObject when they keep objects. Text
	/// joins the strings with CR LF.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public abstract class TStrings
	{
		internal int FUpdateCount;

		static TStrings()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}

		protected internal abstract string Get(int Index);

		protected internal abstract int GetCount();

		protected internal virtual object GetObject(int Index)
		{
			return null;
		}

		/// <summary>
		/// Replacing a string deletes it and inserts the new one with the same object.
		/// </summary>
		protected internal virtual void Put(int Index, string S)
		{
			object TempObject = GetObject(Index);
			Delete(Index);
			InsertObject(Index, S, TempObject);
		}

		protected internal virtual void PutObject(int Index, object AObject)
		{
		}

		/// <summary>
		/// Called with true by the first BeginUpdate and with false by the last EndUpdate.
		/// </summary>
		protected internal virtual void SetUpdateState(bool Updating)
		{
		}

		/// <summary>
		/// Case-insensitive in the user's locale.
		/// </summary>
		protected internal virtual int CompareStrings(string S1, string S2)
		{
			return string.Compare(S1, S2, true, CultureInfo.CurrentCulture);
		}

		protected internal void Error(string Msg, int Data)
		{
			throw EStringListError.CreateFmt(EStringListError.MetaClass.Instance, Msg, new object[] { Data });
		}

		public abstract void Clear();

		public abstract void Delete(int Index);

		public abstract void Insert(int Index, string S);

		public virtual int Add(string S)
		{
			int Result = GetCount();
			Insert(Result, S);
			return Result;
		}

		public virtual int AddObject(string S, object AObject)
		{
			int Result = Add(S);
			PutObject(Result, AObject);
			return Result;
		}

		public virtual void InsertObject(int Index, string S, object AObject)
		{
			Insert(Index, S);
			PutObject(Index, AObject);
		}

		/// <summary>
		/// Strings and objects of another list replace the content; any other source raises
		/// EConvertError.
		/// </summary>
		public virtual void Assign(object Source)
		{
			TStrings Strings = Source as TStrings;
			if (Strings == null)
				throw new EConvertError(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), RTLConsts.SAssignError), Source == null ? "nil" : Source.GetType().Name, GetType().Name));
			BeginUpdate();
			try
			{
				Clear();
				for (int I = 0; I < Strings.Count; I++)
					AddObject(Strings.Get(I), Strings.GetObject(I));
			}
			finally
			{
				EndUpdate();
			}
		}

		public void BeginUpdate()
		{
			if (FUpdateCount == 0)
				SetUpdateState(true);
			FUpdateCount++;
		}

		public void EndUpdate()
		{
			FUpdateCount--;
			if (FUpdateCount == 0)
				SetUpdateState(false);
		}

		public virtual int IndexOf(string S)
		{
			for (int Result = 0; Result < GetCount(); Result++)
				if (CompareStrings(Get(Result), S) == 0)
					return Result;
			return -1;
		}

		public virtual int IndexOfObject(object AObject)
		{
			for (int Result = 0; Result < GetCount(); Result++)
				if (GetObject(Result) == AObject)
					return Result;
			return -1;
		}

		/// <summary>
		/// The string keeps its object on the way to NewIndex.
		/// </summary>
		public virtual void Move(int CurIndex, int NewIndex)
		{
			if (CurIndex != NewIndex)
			{
				BeginUpdate();
				try
				{
					string TempString = Get(CurIndex);
					object TempObject = GetObject(CurIndex);
					Delete(CurIndex);
					InsertObject(NewIndex, TempString, TempObject);
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		public string get_Strings(int Index)
		{
			return Get(Index);
		}

		public void set_Strings(int Index, string Value)
		{
			Put(Index, Value);
		}

		public object get_Objects(int Index)
		{
			return GetObject(Index);
		}

		public string this[int Index]
		{
			get { return Get(Index); }
			set { Put(Index, value); }
		}

		public int Count
		{
			get { return GetCount(); }
		}

		/// <summary>
		/// Each string followed by CR LF. Set splits at CR LF, CR or LF; a last line break adds no
		/// empty string.
		/// </summary>
		public string Text
		{
			get
			{
				StringBuilder Result = new StringBuilder();
				for (int I = 0; I < GetCount(); I++)
					Result.Append(Get(I)).Append("\r\n");
				return Result.ToString();
			}
			set
			{
				BeginUpdate();
				try
				{
					Clear();
					string S = value ?? "";
					int P = 0;
					while (P < S.Length)
					{
						int Start = P;
						while (P < S.Length && S[P] != '\r' && S[P] != '\n')
							P++;
						Add(S.Substring(Start, P - Start));
						if (P < S.Length && S[P] == '\r')
							P++;
						if (P < S.Length && S[P] == '\n')
							P++;
					}
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}
