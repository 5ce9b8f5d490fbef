/*
 * Defines the open-dialog options in two linked forms. TOpenOption lists 22 options as ordinals 0
 * to 21, and TOpenOptions holds them as bit flags, where each flag equals 1 shifted left by the
 * matching ordinal; TSetElementType ties the two together. The Ex pair does the same for a single
 * extra option.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;

    /// <summary>
    /// Backed by uint because the highest flag, ofForceShowHidden = 1 &lt;&lt; 21 = 2097152, does
    /// not fit in a byte; all 22 flags ORed together give 4194303.
    /// </summary>
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(Elrevia.Vcl.TOpenOption))]
    public enum TOpenOptions : uint
    {
        ofReadOnly = 1,
        ofOverwritePrompt = 2,
        ofHideReadOnly = 4,
        ofNoChangeDir = 8,
        ofShowHelp = 16,
        ofNoValidate = 32,
        ofAllowMultiSelect = 64,
        ofExtensionDifferent = 128,
        ofPathMustExist = 256,
        ofFileMustExist = 512,
        ofCreatePrompt = 1024,
        ofShareAware = 2048,
        ofNoReadOnlyReturn = 4096,
        ofNoTestFileCreate = 8192,
        ofNoNetworkButton = 16384,
        ofNoLongNames = 32768,
        ofOldStyleDialog = 65536,
        ofNoDereferenceLinks = 131072,
        ofEnableIncludeNotify = 262144,
        ofEnableSizing = 524288,
        ofDontAddToRecent = 1048576,
        ofForceShowHidden = 2097152,
    }

    /// <summary>
    /// The ordinal order must match the flag bits above: ofPathMustExist is ordinal 8 and flag 256,
    /// which is 1 &lt;&lt; 8.
    /// </summary>
    public enum TOpenOption : byte
    {
        ofReadOnly = (byte) 0,
        ofOverwritePrompt = (byte) 1,
        ofHideReadOnly = (byte) 2,
        ofNoChangeDir = (byte) 3,
        ofShowHelp = (byte) 4,
        ofNoValidate = (byte) 5,
        ofAllowMultiSelect = (byte) 6,
        ofExtensionDifferent = (byte) 7,
        ofPathMustExist = (byte) 8,
        ofFileMustExist = (byte) 9,
        ofCreatePrompt = (byte) 10,
        ofShareAware = (byte) 11,
        ofNoReadOnlyReturn = (byte) 12,
        ofNoTestFileCreate = (byte) 13,
        ofNoNetworkButton = (byte) 14,
        ofNoLongNames = (byte) 15,
        ofOldStyleDialog = (byte) 16,
        ofNoDereferenceLinks = (byte) 17,
        ofEnableIncludeNotify = (byte) 18,
        ofEnableSizing = (byte) 19,
        ofDontAddToRecent = (byte) 20,
        ofForceShowHidden = (byte) 21,
    }

    public enum TOpenOptionEx : byte
    {
        ofExNoPlacesBar = (byte) 0,
    }

    /// <summary>
    /// A single flag, 1, which is 1 &lt;&lt; 0 for ofExNoPlacesBar, so the set is either 0 or 1.
    /// </summary>
    [Serializable(), Flags(), TSetElementType(typeof(Elrevia.Vcl.TOpenOptionEx))]
    public enum TOpenOptionsEx : byte
    {
        ofExNoPlacesBar = 1,
    }

}
