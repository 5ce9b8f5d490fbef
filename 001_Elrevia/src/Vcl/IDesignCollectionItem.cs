using System;

namespace Elrevia.Vcl
{
	/// <summary>Design-time access to the owner of a collection item</summary>
	public interface IDesignCollectionItem
	{
		/// <summary>
		/// The owner is typed as MarshalByRefObject, not as a collection.
		/// </summary>
		MarshalByRefObject GetOwner();
	}
}
