/*
 * Defines one string constant per message, each holding a lookup key rather than the message text,
 * under a resource-key attribute. The static constructor first forces the type initializer of
 * Elrevia.Delphi.Units.System to run, then calls the empty InitializeUnit hook. Reading any of the
 * constants never touches the static constructor, because C# const values are copied into the
 * calling code when it is compiled. The class holds no instance state, so its only runtime
 * behaviour is that initialization order.
 */
using Elrevia.Delphi.Units;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// Holds only lookup keys, never the message texts themselves. Each key has the form
	/// "Elrevia.Vcl.Consts:" followed by the constant's own name, and the texts are found through
	/// that key at runtime.
	/// </summary>
	public sealed class Consts
	{
		/// <summary>
		/// Runs once per application domain, on the first call to InitializeUnit or any other
		/// non-const member. Reading a const field such as Consts.SNoTimers does not trigger it,
		/// because that value is baked into the caller.
		/// </summary>
		static Consts()
		{
			// Forces the static constructor of Elrevia.Delphi.Units.System to finish before
			// anything in this class runs. RunClassConstructor does nothing if that initializer
			// has already run, so repeated calls cost nothing. Keep this line ahead of
			// InitializeUnit so that any code later added to the hook can rely on that unit being
			// set up.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			// Runs after the dependency above, so the hook always sees System initialized.
			InitializeUnit();
		}

		/// <summary>
		/// The body is currently empty. An outside call to this method first triggers the static
		/// constructor, which calls it once, and then the outside call runs it again. Anything
		/// added here must give the same result when run twice.
		/// </summary>
		public static void InitializeUnit()
		{
		}
		
		/// <summary>
		/// The attribute marks the constant as a resource key rather than display text. Every key
		/// in this class follows the same pattern, for example
		/// "Elrevia.Vcl.Consts:SInvalidTabPosition"; keep the prefix and the name matching when
		/// adding or renaming one, or the lookup for that key finds no text.
		/// </summary>
		[TResourceKeyString]
		public const string SInvalidTabPosition = "Elrevia.Vcl.Consts:SInvalidTabPosition";
		/// <summary>
		/// Each constant's value is the key itself, not the text. Code that passes, for example,
		/// SInvalidTabStyle straight to a label or exception shows
		/// "Elrevia.Vcl.Consts:SInvalidTabStyle" unless it first resolves the key. Because the
		/// values are const, changing one only reaches other assemblies once they are recompiled.
		/// </summary>
		[TResourceKeyString]
		public const string SInvalidTabStyle = "Elrevia.Vcl.Consts:SInvalidTabStyle";
		[TResourceKeyString]
		public const string SInvalidBitmap = "Elrevia.Vcl.Consts:SInvalidBitmap";
		[TResourceKeyString]
		public const string SInvalidIcon = "Elrevia.Vcl.Consts:SInvalidIcon";
		[TResourceKeyString]
		public const string SInvalidMetafile = "Elrevia.Vcl.Consts:SInvalidMetafile";
		[TResourceKeyString]
		public const string SInvalidPixelFormat = "Elrevia.Vcl.Consts:SInvalidPixelFormat";
		/// <summary>
		/// Worked example of the key rule: the prefix "Elrevia.Vcl.Consts:" is 19 characters, so
		/// the key for SScanLine is those 19 characters followed by "SScanLine". This gives
		/// "Elrevia.Vcl.Consts:SScanLine".
		/// </summary>
		[TResourceKeyString]
		public const string SScanLine = "Elrevia.Vcl.Consts:SScanLine";
		[TResourceKeyString]
		public const string SChangeIconSize = "Elrevia.Vcl.Consts:SChangeIconSize";
		[TResourceKeyString]
		public const string SUnknownExtension = "Elrevia.Vcl.Consts:SUnknownExtension";
		[TResourceKeyString]
		public const string SUnknownClipboardFormat = "Elrevia.Vcl.Consts:SUnknownClipboardFormat";
		[TResourceKeyString]
		public const string SOutOfResources = "Elrevia.Vcl.Consts:SOutOfResources";
		[TResourceKeyString]
		public const string SNoCanvasHandle = "Elrevia.Vcl.Consts:SNoCanvasHandle";
		[TResourceKeyString]
		public const string SInvalidImageSize = "Elrevia.Vcl.Consts:SInvalidImageSize";
		[TResourceKeyString]
		public const string SInvalidImageList = "Elrevia.Vcl.Consts:SInvalidImageList";
		[TResourceKeyString]
		public const string SReplaceImage = "Elrevia.Vcl.Consts:SReplaceImage";
		[TResourceKeyString]
		public const string SImageIndexError = "Elrevia.Vcl.Consts:SImageIndexError";
		[TResourceKeyString]
		public const string SImageReadFail = "Elrevia.Vcl.Consts:SImageReadFail";
		[TResourceKeyString]
		public const string SImageWriteFail = "Elrevia.Vcl.Consts:SImageWriteFail";
		[TResourceKeyString]
		public const string SWindowDCError = "Elrevia.Vcl.Consts:SWindowDCError";
		[TResourceKeyString]
		public const string SWindowClass = "Elrevia.Vcl.Consts:SWindowClass";
		[TResourceKeyString]
		public const string SCannotFocus = "Elrevia.Vcl.Consts:SCannotFocus";
		[TResourceKeyString]
		public const string SParentRequired = "Elrevia.Vcl.Consts:SParentRequired";
		[TResourceKeyString]
		public const string SParentGivenNotAParent = "Elrevia.Vcl.Consts:SParentGivenNotAParent";
		[TResourceKeyString]
		public const string SMDIChildNotVisible = "Elrevia.Vcl.Consts:SMDIChildNotVisible";
		[TResourceKeyString]
		public const string SVisibleChanged = "Elrevia.Vcl.Consts:SVisibleChanged";
		[TResourceKeyString]
		public const string SCannotShowModal = "Elrevia.Vcl.Consts:SCannotShowModal";
		[TResourceKeyString]
		public const string SPropertyOutOfRange = "Elrevia.Vcl.Consts:SPropertyOutOfRange";
		[TResourceKeyString]
		public const string SMenuIndexError = "Elrevia.Vcl.Consts:SMenuIndexError";
		[TResourceKeyString]
		public const string SMenuReinserted = "Elrevia.Vcl.Consts:SMenuReinserted";
		[TResourceKeyString]
		public const string SMenuNotFound = "Elrevia.Vcl.Consts:SMenuNotFound";
		[TResourceKeyString]
		public const string SNoTimers = "Elrevia.Vcl.Consts:SNoTimers";
		[TResourceKeyString]
		public const string SNotPrinting = "Elrevia.Vcl.Consts:SNotPrinting";
		[TResourceKeyString]
		public const string SPrinting = "Elrevia.Vcl.Consts:SPrinting";
		[TResourceKeyString]
		public const string SPrinterIndexError = "Elrevia.Vcl.Consts:SPrinterIndexError";
		[TResourceKeyString]
		public const string SInvalidPrinter = "Elrevia.Vcl.Consts:SInvalidPrinter";
		[TResourceKeyString]
		public const string SDeviceOnPort = "Elrevia.Vcl.Consts:SDeviceOnPort";
		[TResourceKeyString]
		public const string SGroupIndexTooLow = "Elrevia.Vcl.Consts:SGroupIndexTooLow";
		[TResourceKeyString]
		public const string SNoMDIForm = "Elrevia.Vcl.Consts:SNoMDIForm";
		[TResourceKeyString]
		public const string SImageCanvasNeedsBitmap = "Elrevia.Vcl.Consts:SImageCanvasNeedsBitmap";
		[TResourceKeyString]
		public const string SControlParentSetToSelf = "Elrevia.Vcl.Consts:SControlParentSetToSelf";
		/// <summary>
		/// SOKButton through SAllButton each have their own key string, separate from the SMsgDlg
		/// keys further down that carry similar names. SOKButton and SMsgDlgOK therefore name two
		/// separate entries, and each can resolve to a different text.
		/// </summary>
		[TResourceKeyString]
		public const string SOKButton = "Elrevia.Vcl.Consts:SOKButton";
		[TResourceKeyString]
		public const string SCancelButton = "Elrevia.Vcl.Consts:SCancelButton";
		[TResourceKeyString]
		public const string SYesButton = "Elrevia.Vcl.Consts:SYesButton";
		[TResourceKeyString]
		public const string SNoButton = "Elrevia.Vcl.Consts:SNoButton";
		[TResourceKeyString]
		public const string SHelpButton = "Elrevia.Vcl.Consts:SHelpButton";
		[TResourceKeyString]
		public const string SCloseButton = "Elrevia.Vcl.Consts:SCloseButton";
		[TResourceKeyString]
		public const string SIgnoreButton = "Elrevia.Vcl.Consts:SIgnoreButton";
		[TResourceKeyString]
		public const string SRetryButton = "Elrevia.Vcl.Consts:SRetryButton";
		[TResourceKeyString]
		public const string SAbortButton = "Elrevia.Vcl.Consts:SAbortButton";
		[TResourceKeyString]
		public const string SAllButton = "Elrevia.Vcl.Consts:SAllButton";
		[TResourceKeyString]
		public const string SCannotDragForm = "Elrevia.Vcl.Consts:SCannotDragForm";
		/// <summary>
		/// The SV-prefixed keys follow the same prefix-plus-name rule as every other key. The
		/// capital V is part of each name and is repeated exactly in its key string.
		/// </summary>
		[TResourceKeyString]
		public const string SVMetafiles = "Elrevia.Vcl.Consts:SVMetafiles";
		[TResourceKeyString]
		public const string SVEnhMetafiles = "Elrevia.Vcl.Consts:SVEnhMetafiles";
		[TResourceKeyString]
		public const string SVIcons = "Elrevia.Vcl.Consts:SVIcons";
		[TResourceKeyString]
		public const string SVBitmaps = "Elrevia.Vcl.Consts:SVBitmaps";
		[TResourceKeyString]
		public const string SVJPGImages = "Elrevia.Vcl.Consts:SVJPGImages";
		[TResourceKeyString]
		public const string SVPNGImages = "Elrevia.Vcl.Consts:SVPNGImages";
		[TResourceKeyString]
		public const string SVGIFImages = "Elrevia.Vcl.Consts:SVGIFImages";
		[TResourceKeyString]
		public const string SVTIFFImages = "Elrevia.Vcl.Consts:SVTIFFImages";
		/// <summary>
		/// The SMsgDlg keys form one run from SMsgDlgWarning to SMsgDlgYesToAll. Each is distinct
		/// from the button keys above, so changing the text behind one set leaves the other set
		/// unchanged.
		/// </summary>
		[TResourceKeyString]
		public const string SMsgDlgWarning = "Elrevia.Vcl.Consts:SMsgDlgWarning";
		[TResourceKeyString]
		public const string SMsgDlgError = "Elrevia.Vcl.Consts:SMsgDlgError";
		[TResourceKeyString]
		public const string SMsgDlgInformation = "Elrevia.Vcl.Consts:SMsgDlgInformation";
		[TResourceKeyString]
		public const string SMsgDlgConfirm = "Elrevia.Vcl.Consts:SMsgDlgConfirm";
		[TResourceKeyString]
		public const string SMsgDlgYes = "Elrevia.Vcl.Consts:SMsgDlgYes";
		[TResourceKeyString]
		public const string SMsgDlgNo = "Elrevia.Vcl.Consts:SMsgDlgNo";
		[TResourceKeyString]
		public const string SMsgDlgOK = "Elrevia.Vcl.Consts:SMsgDlgOK";
		[TResourceKeyString]
		public const string SMsgDlgCancel = "Elrevia.Vcl.Consts:SMsgDlgCancel";
		[TResourceKeyString]
		public const string SMsgDlgHelp = "Elrevia.Vcl.Consts:SMsgDlgHelp";
		[TResourceKeyString]
		public const string SMsgDlgAbort = "Elrevia.Vcl.Consts:SMsgDlgAbort";
		[TResourceKeyString]
		public const string SMsgDlgRetry = "Elrevia.Vcl.Consts:SMsgDlgRetry";
		[TResourceKeyString]
		public const string SMsgDlgIgnore = "Elrevia.Vcl.Consts:SMsgDlgIgnore";
		[TResourceKeyString]
		public const string SMsgDlgAll = "Elrevia.Vcl.Consts:SMsgDlgAll";
		[TResourceKeyString]
		public const string SMsgDlgNoToAll = "Elrevia.Vcl.Consts:SMsgDlgNoToAll";
		[TResourceKeyString]
		public const string SMsgDlgYesToAll = "Elrevia.Vcl.Consts:SMsgDlgYesToAll";
		/// <summary>
		/// The Smkc keys use a lowercase "mkc" after the leading S. The key strings copy that
		/// casing exactly, as the naming rule requires.
		/// </summary>
		[TResourceKeyString]
		public const string SmkcBkSp = "Elrevia.Vcl.Consts:SmkcBkSp";
		[TResourceKeyString]
		public const string SmkcTab = "Elrevia.Vcl.Consts:SmkcTab";
		[TResourceKeyString]
		public const string SmkcEsc = "Elrevia.Vcl.Consts:SmkcEsc";
		[TResourceKeyString]
		public const string SmkcEnter = "Elrevia.Vcl.Consts:SmkcEnter";
		[TResourceKeyString]
		public const string SmkcSpace = "Elrevia.Vcl.Consts:SmkcSpace";
		[TResourceKeyString]
		public const string SmkcPgUp = "Elrevia.Vcl.Consts:SmkcPgUp";
		[TResourceKeyString]
		public const string SmkcPgDn = "Elrevia.Vcl.Consts:SmkcPgDn";
		[TResourceKeyString]
		public const string SmkcEnd = "Elrevia.Vcl.Consts:SmkcEnd";
		[TResourceKeyString]
		public const string SmkcHome = "Elrevia.Vcl.Consts:SmkcHome";
		[TResourceKeyString]
		public const string SmkcLeft = "Elrevia.Vcl.Consts:SmkcLeft";
		[TResourceKeyString]
		public const string SmkcUp = "Elrevia.Vcl.Consts:SmkcUp";
		[TResourceKeyString]
		public const string SmkcRight = "Elrevia.Vcl.Consts:SmkcRight";
		[TResourceKeyString]
		public const string SmkcDown = "Elrevia.Vcl.Consts:SmkcDown";
		[TResourceKeyString]
		public const string SmkcIns = "Elrevia.Vcl.Consts:SmkcIns";
		[TResourceKeyString]
		public const string SmkcDel = "Elrevia.Vcl.Consts:SmkcDel";
		[TResourceKeyString]
		public const string SmkcShift = "Elrevia.Vcl.Consts:SmkcShift";
		[TResourceKeyString]
		public const string SmkcCtrl = "Elrevia.Vcl.Consts:SmkcCtrl";
		[TResourceKeyString]
		public const string SmkcAlt = "Elrevia.Vcl.Consts:SmkcAlt";
		/// <summary>
		/// This is the only constant here whose name starts with a lowercase s. Its key string
		/// keeps that lowercase letter, so "Elrevia.Vcl.Consts:sAllFilter" and a capitalized
		/// spelling are different strings under ordinary string comparison.
		/// </summary>
		[TResourceKeyString]
		public const string sAllFilter = "Elrevia.Vcl.Consts:sAllFilter";
		[TResourceKeyString]
		public const string SInsertLineError = "Elrevia.Vcl.Consts:SInsertLineError";
		[TResourceKeyString]
		public const string SIconToClipboard = "Elrevia.Vcl.Consts:SIconToClipboard";
		[TResourceKeyString]
		public const string SInvalidPrinterOp = "Elrevia.Vcl.Consts:SInvalidPrinterOp";
		[TResourceKeyString]
		public const string SNoDefaultPrinter = "Elrevia.Vcl.Consts:SNoDefaultPrinter";
		[TResourceKeyString]
		public const string SDuplicateMenus = "Elrevia.Vcl.Consts:SDuplicateMenus";
		/// <summary>
		/// The docking keys run from SDockedCtlNeedsName to SDockZoneVersionConflict. Like every
		/// key here, each constant's value equals the prefix joined to its own field name.
		/// </summary>
		[TResourceKeyString]
		public const string SDockedCtlNeedsName = "Elrevia.Vcl.Consts:SDockedCtlNeedsName";
		[TResourceKeyString]
		public const string SDockTreeRemoveError = "Elrevia.Vcl.Consts:SDockTreeRemoveError";
		[TResourceKeyString]
		public const string SDockZoneNotFound = "Elrevia.Vcl.Consts:SDockZoneNotFound";
		[TResourceKeyString]
		public const string SDockZoneHasNoCtl = "Elrevia.Vcl.Consts:SDockZoneHasNoCtl";
		[TResourceKeyString]
		public const string SDockZoneVersionConflict = "Elrevia.Vcl.Consts:SDockZoneVersionConflict";
		[TResourceKeyString]
		public const string SMultiSelectRequired = "Elrevia.Vcl.Consts:SMultiSelectRequired";
		[TResourceKeyString]
		public const string SSeparator = "Elrevia.Vcl.Consts:SSeparator";
		/// <summary>
		/// SErrorSettingCount and SListBoxMustBeVirtual follow the same pattern. Renaming the field
		/// without editing the string leaves the old name inside the key, and the summary rule is
		/// broken.
		/// </summary>
		[TResourceKeyString]
		public const string SErrorSettingCount = "Elrevia.Vcl.Consts:SErrorSettingCount";
		[TResourceKeyString]
		public const string SListBoxMustBeVirtual = "Elrevia.Vcl.Consts:SListBoxMustBeVirtual";
		/// <summary>
		/// The two tray icon keys differ only in Remove versus Create, and each has its own key.
		/// Swapping the strings would make one constant resolve to the other's entry.
		/// </summary>
		[TResourceKeyString]
		public const string STrayIconRemoveError = "Elrevia.Vcl.Consts:STrayIconRemoveError";
		[TResourceKeyString]
		public const string STrayIconCreateError = "Elrevia.Vcl.Consts:STrayIconCreateError";
		/// <summary>
		/// This is the last key in the class. A new key may go anywhere in the class, since no
		/// lookup here depends on field order. It needs the attribute and a value made of the
		/// prefix followed by exactly its own field name.
		/// </summary>
		[TResourceKeyString]
		public const string SPageControlNotSet = "Elrevia.Vcl.Consts:SPageControlNotSet";
	}
}
