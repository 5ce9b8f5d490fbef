using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// A TList that owns its objects: an object deleted from it, or left behind by Clear or a
	/// smaller Count, is freed. Extract takes an object out without freeing it.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Contnrs")]
	public class TObjectList : TList
	{
		internal bool FOwnsObjects = true;

		protected internal override void Notify(object Instance, TListNotification Action)
		{
			if (FOwnsObjects && Action == TListNotification.lnDeleted)
				TObjectHelper.Free(Instance);
			base.Notify(Instance, Action);
		}
	}

	/// <summary>
	/// Base of the containers that hand their items out in a fixed order.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Contnrs")]
	public abstract class TOrderedList
	{
		internal TList FList = new TList();
	}

	/// <summary>
	/// The last-in, first-out container.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Contnrs")]
	public class TStack : TOrderedList
	{
	}
}
