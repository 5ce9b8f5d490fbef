using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>Flags that affect how a tool bar item is drawn</summary>
  public enum ToolBarBorderStyle : byte
  {
		/// <summary>
		/// Values run 0 to 4 in this order; inserting a member shifts every later value.
		/// </summary>
		tbNoEdges,
		tbHiliteHotTrack,
		tbNoOffset,
		tbNoMark,
		tbNoEtchedEffect
  }
}
