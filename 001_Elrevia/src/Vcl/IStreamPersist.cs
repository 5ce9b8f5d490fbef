/*
 * Declares loading an object from a TStream and saving it to one.
 */
namespace Elrevia.Vcl
{
[System.Runtime.InteropServices.Guid("B8CD12A3-267A-11D4-83DA-00C04F60B2DD")]
public interface IStreamPersist
{
	void LoadFromStream(Elrevia.Vcl.TStream Stream);
	void SaveToStream(Elrevia.Vcl.TStream Stream);
}
}
