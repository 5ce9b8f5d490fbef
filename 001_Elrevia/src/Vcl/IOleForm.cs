namespace Elrevia.Vcl
{
	/// <summary>Form events forwarded to an OLE host</summary>
	public interface IOleForm
	{
		/// <summary>
		/// These are methods the form calls, not events.
		/// </summary>
		void OnDestroy();
		void OnResize();
	}
}
