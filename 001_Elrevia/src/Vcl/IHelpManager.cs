using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Help manager seen by the help viewers</summary>
	[Guid("6B0CDB05-C30A-414B-99C4-F11CD195385E")]
	public interface IHelpManager
	{
		int GetHandle();
		string GetHelpFile();
		/// <summary>
		/// ViewerID is the same kind of int ID that ICustomHelpViewer.NotifyID receives.
		/// </summary>
		void Release([In] int ViewerID);
	}
}
