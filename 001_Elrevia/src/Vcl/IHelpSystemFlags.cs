using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Help viewer flag for using the default topic</summary>
	[Guid("69418F09-5E49-4899-9E13-9FE3C1497566")]
	public interface IHelpSystemFlags : IExtendedHelpViewer, ICustomHelpViewer
	{
		/// <summary>
		/// The flag is a Get/Set method pair, not a property.
		/// </summary>
		bool GetUseDefaultTopic();
		void SetUseDefaultTopic(bool AValue);
	}
}
