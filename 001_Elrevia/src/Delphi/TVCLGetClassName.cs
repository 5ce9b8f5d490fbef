using System;

namespace Elrevia.Delphi
{
	/// <summary>Delegate that returns a class name for a type</summary>
	public delegate string TVCLGetClassName(Type AType, 
		string ASuggestedName);
}
