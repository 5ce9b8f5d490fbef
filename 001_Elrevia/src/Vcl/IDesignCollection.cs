using System;

namespace Elrevia.Vcl
{
	/// <summary>Design-time attributes of a collection</summary>
	public interface IDesignCollection
	{
		int GetAttrCount();
		string GetAttr(int Index);
		/// <summary>
		/// Takes the attribute index first, then the item index.
		/// </summary>
		string GetItemAttr(int Index, int ItemIndex);
	}
}
