namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>
        /// True when Instance implements the interface IID; Intf is then the instance, else null.
        /// </summary>
        public static bool Supports(object Instance, global::System.RuntimeTypeHandle IID, out object Intf)
        {
            Intf = Instance != null && global::System.Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance) ? Instance : null;
            return Intf != null;
        }
    }
}
