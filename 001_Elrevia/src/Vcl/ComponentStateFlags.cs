using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>
	/// State flags of a component
	/// </summary>
  public enum ComponentStateFlags : byte
  {
		/// <summary>
		/// Twelve ordinals, 0 to 11; inserting a member changes every later value.
		/// </summary>
		csLoading,
		csReading,
		csWriting,
		csDestroying,
		csDesigning,
		csAncestor,
		csUpdating,
		csFixups,
		csFreeNotification,
		csInline,
		csDesignInstance,
		csNotificationSent
  }
}
