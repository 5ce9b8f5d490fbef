/*
 * One-method callback contract. The Guid attribute gives it a fixed COM interface ID.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Receives change notifications</summary>
	[Guid("1FB62321-44A7-11D0-9E93-0020AF3D82DA")]
	public interface IChangeNotifier
	{
		void Changed();
	}
}
