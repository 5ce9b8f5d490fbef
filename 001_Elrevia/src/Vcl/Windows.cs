namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>Defines the HGDIOBJ type as a uint.</summary>
    [TAlias(typeof(uint))]
    public class HGDIOBJ : TUniqueTypeModifier
    {
        /// <summary>
        /// Reports uint as the runtime type that stands for HGDIOBJ, matching the TAlias attribute
        /// above.
        /// </summary>
        public static new Type GetImplType() => (Type)typeof(uint);
    }

    /// <summary>Defines the HFONT type as a uint.</summary>
    [TAlias(typeof(uint))]
    public class HFONT : TUniqueTypeModifier
    {
        /// <summary>
        /// HFONT maps to uint like HGDIOBJ, so both handle kinds share one underlying
        /// representation.
        /// </summary>
        public static new Type GetImplType() => (Type)typeof(uint);
    }
}
