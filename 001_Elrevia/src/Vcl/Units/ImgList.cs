/*
 * Converts colors both ways between TColor and raw 32-bit values, mapping two special values and
 * passing all others through. Also holds the static initialization of the ImgList and ActnList
 * units. Each forces its dependent units' class constructors in a fixed order before calling its
 * empty InitializeUnit.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units {
public sealed class ImgList {
/// <summary>
/// Read-only tables filled once by the static constructor.
/// </summary>
internal static readonly int[] DrawingStyles;
internal static readonly int[] Images;
internal static uint CachedComCtrlVer;
internal static bool UseImageListWriteEx;
static ImgList() {
DrawingStyles = new int[] {
2,
4,
0,
1};
Images = new int[] {
0,
16};
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
InitializeUnit();
}
/// <summary>
/// Converts through ColorToRGB, then maps two special values: 0x1FFFFFFF becomes 0xFFFFFFFF and
/// 0x20000000 becomes 0xFF000000. Any other value passes through, so GetColor can undo the mapping.
/// </summary>
internal static uint GetRGBColor(TColor Value) {
uint Result;
Result = (uint)Graphics.ColorToRGB(Value);
switch (Result) {
case (uint)536870911:
Result = uint.MaxValue;
break;
case (uint)536870912:
Result = 4278190080u;
break;
}
return Result;
}
/// <summary>
/// Reverses GetRGBColor's special cases: 0xFF000000 gives 0x20000000 and 0xFFFFFFFF gives
/// 0x1FFFFFFF. Other values are cast directly, so 0x00FF0000 stays 0x00FF0000.
/// </summary>
internal static TColor GetColor(uint Value) {
TColor Result;
switch (Value) {
case 4278190080u:
Result = unchecked((TColor)536870912);
break;
case uint.MaxValue:
Result = unchecked((TColor)536870911);
break;
default:
Result = (TColor)(int)Value;
break;
}
return Result;
}
public static void InitializeUnit() {
}
}
/// <summary>
/// Only runs its dependency class constructors, ImgList and Forms among them, then an empty
/// InitializeUnit.
/// </summary>
public sealed class ActnList {
static ActnList() {
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
InitializeUnit();
}
public static void InitializeUnit() {
}
}
}
