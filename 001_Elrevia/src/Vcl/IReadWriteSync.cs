/*
 * Read and write synchronization as two begin/end pairs. Only BeginWrite returns a value.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Read and write synchronization</summary>
	[Guid("7B108C52-1D8F-4CDB-9CDF-57E071193D3F")]
	public interface IReadWriteSync
	{
		void BeginRead();
		void EndRead();
		bool BeginWrite();
		void EndWrite();
	}
}
