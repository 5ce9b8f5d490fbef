/*
 * Designer callback contract for modifications and object notifications, also usable as a service
 * provider.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Receives designer notifications</summary>
	[Guid("B971E807-E3A6-11D1-AAB1-00C04FB16FBC")]
	public interface IDesignerNotify : IServiceProvider
	{
		void Modified();
		void Notification(MarshalByRefObject AnObject, TOperation Operation);
	}
}
