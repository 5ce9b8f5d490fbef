/*
 * A subclass of TUniqueTypeModifier with no added members, usable as an attribute.
 */
namespace Elrevia.Vcl {
    public class VclTypeModifier : Elrevia.Delphi.TUniqueTypeModifier {
        public VclTypeModifier() {
        }
    }
}
