/*
 * Declares byte-backed ordinal enums, flag-set enums and event delegates for the Elrevia.Vcl
 * namespace, covering printing, resizing, tabs, toolbars, string lists and themed control parts.
 * Each flag enum here carries TSetElementType naming an element enum, and its members are powers
 * of two. In the printer capability pair, each flag equals 1 shifted left by the matching
 * element's ordinal. Delegates with ref parameters let a handler pass a changed value or a
 * decision back to the code that raised the event.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using Elrevia.Delphi;

    /// <summary>
    /// The three scale modes are plain ordinals with no Flags attribute, so a value holds exactly
    /// one mode and is compared by equality rather than combined.
    /// </summary>
    public enum TPrintScale : byte
    {
        poNone = (byte) 0,
        poProportional = (byte) 1,
        poPrintToFit = (byte) 2,
    }

    /// <summary>
    /// Set form of TPrinterCapability: each flag is 1 shifted left by the element's ordinal, so
    /// pcOrientation (ordinal 1) becomes 2 and pcCollation (ordinal 2) becomes 4, and all three
    /// together give 7, well inside the byte range.
    /// </summary>
    [Serializable(), Flags(), TSetElementType(typeof(Elrevia.Vcl.TPrinterCapability))]
    public enum TPrinterCapabilities : byte
    {
        pcCopies = 1,
        pcOrientation = 2,
        pcCollation = 4,
    }

    /// <summary>
    /// Element enum for the capability set above; its ordinals 0, 1 and 2 line up with flags 1, 2
    /// and 4, so adding or reordering a member here needs the matching change in
    /// TPrinterCapabilities.
    /// </summary>
    public enum TPrinterCapability : byte
    {
        pcCopies = (byte) 0,
        pcOrientation = (byte) 1,
        pcCollation = (byte) 2,
    }

    public enum TPrinterOrientation : byte
    {
        poPortrait = (byte) 0,
        poLandscape = (byte) 1,
    }

    /// <summary>
    /// The callback gets one Component per call and returns nothing, so it can act on the component
    /// but cannot report a result back.
    /// </summary>
    public delegate void TReadComponentsProc(Component Component);

    /// <summary>
    /// Handled is passed by reference, so whatever the handler assigns is what the raising code
    /// reads after the call returns; Message is passed by value and cannot be changed for the
    /// caller.
    /// </summary>
    public delegate void TReaderError(Elrevia.Vcl.TReader Reader, string Message, ref bool Handled);

    /// <summary>
    /// Name is passed by reference: a handler may replace the name being resolved, and the caller
    /// sees the new string once the handler returns.
    /// </summary>
    public delegate void TReferenceNameEvent(Elrevia.Vcl.TReader Reader, ref string Name);

    /// <summary>
    /// Four mutually exclusive ordinals, 0 to 3; without Flags they are not meant to be ORed
    /// together.
    /// </summary>
    public enum TResizeStyle : byte
    {
        rsNone = (byte) 0,
        rsLine = (byte) 1,
        rsUpdate = (byte) 2,
        rsPattern = (byte) 3,
    }

    /// <summary>
    /// Like TReferenceNameEvent, but the handler also receives the Component being named, and may
    /// rewrite Name through the ref parameter.
    /// </summary>
    public delegate void TSetNameEvent(Elrevia.Vcl.TReader Reader, Component Component, ref string Name);

    public enum TShowAction : byte
    {
        saIgnore = (byte) 0,
        saRestore = (byte) 1,
        saMinimize = (byte) 2,
        saMaximize = (byte) 3,
    }

    /// <summary>
    /// soNone here and soReference in TStreamOwnership share a prefix, but enum members are scoped
    /// by their type, so the names do not clash.
    /// </summary>
    public enum TSizingOrientation : byte
    {
        soNone = (byte) 0,
        soHorizontal = (byte) 1,
        soVertical = (byte) 2,
    }

    /// <summary>
    /// NewSize and Accept are both by reference: a handler can clamp the proposed size (for
    /// example, lower 500 to 300 and leave Accept true) or refuse it by setting Accept to false,
    /// and the caller reads both back.
    /// </summary>
    public delegate void TSplitterCanResizeEvent(object Sender, ref int NewSize, ref bool Accept);

    /// <summary>
    /// Two ordinals, 0 and 1; the enum holds one or the other, never both.
    /// </summary>
    public enum TStreamOwnership : byte
    {
        soReference = (byte) 0,
        soOwned = (byte) 1,
    }

    /// <summary>
    /// The comparer receives the list and two indices rather than two strings, so it reads the
    /// items from List itself; the returned int is its only output.
    /// </summary>
    public delegate int TStringListSortCompare(Elrevia.Vcl.TStringList List, int Index1, int Index2);

    /// <summary>
    /// Five flags, 1, 2, 4, 8 and 16 (bits 0 to 4), so the full set is 31; a byte-backed flag enum
    /// has room for three more bits, up to 128.
    /// </summary>
    [Serializable(), Flags(), TSetElementType(typeof(Elrevia.Vcl.StringDelimiterOption))]
    public enum TStringsDefined : byte
    {
        sdDelimiter = 1,
        sdQuoteChar = 2,
        sdNameValueSeparator = 4,
        sdLineBreak = 8,
        sdStrictDelimiter = 16,
    }

    /// <summary>
    /// Flag set over ToolBarBorderStyle, five bits wide, from 1 (tbNoEdges) to 16
    /// (tbNoEtchedEffect).
    /// </summary>
    [Serializable(), Flags(), TSetElementType(typeof(Elrevia.Vcl.ToolBarBorderStyle))]
    public enum TTBCustomDrawFlags : byte
    {
        tbNoEdges = 1,
        tbHiliteHotTrack = 2,
        tbNoOffset = 4,
        tbNoMark = 8,
        tbNoEtchedEffect = 16,
    }

    /// <summary>
    /// Two exclusive drawing styles stored as ordinals 0 and 1.
    /// </summary>
    public enum TTBDrawingStyle : byte
    {
        dsNormal = (byte) 0,
        dsGradient = (byte) 1,
    }
    /// <summary>
    /// Two flags, 1 and 2; with both set the value is 3, and 0 means neither.
    /// </summary>
    [TSetElementType(typeof(Elrevia.Vcl.GradientDrawOption)), Serializable(), Flags()]
    public enum TTBGradientDrawingOptions : byte
    {
        gdoHotTrack = 1,
        gdoGradient = 2,
    }

    /// <summary>
    /// AllowChange is by reference, so a handler can set it to false and the raising code sees that
    /// decision once the call returns.
    /// </summary>
    public delegate void TTabChangingEvent(object Sender, ref bool AllowChange);

    /// <summary>
    /// TabIndex comes in by value and ImageIndex is by reference, so the handler picks the image
    /// index for the given tab by assigning ImageIndex.
    /// </summary>
    public delegate void TTabGetImageEvent(object Sender, int TabIndex, ref int ImageIndex);

    /// <summary>
    /// One side per value, 0 to 3; a tab strip position is a single choice, not a set.
    /// </summary>
    public enum TTabPosition : byte
    {
        tpTop = (byte) 0,
        tpBottom = (byte) 1,
        tpLeft = (byte) 2,
        tpRight = (byte) 3,
    }

    public enum TTabStyle : byte
    {
        tsTabs = (byte) 0,
        tsButtons = (byte) 1,
        tsFlatButtons = (byte) 2,
    }

    /// <summary>
    /// In every TThemed enum here, 0 is the DontCare member and 1 is the Root member, and concrete
    /// parts start at 2. Radio and check box states come in runs of four (Normal, Hot, Pressed,
    /// Disabled), so tbRadioButtonCheckedNormal 11 plus 3 gives tbRadioButtonCheckedDisabled 14.
    /// </summary>
    public enum TThemedButton : byte
    {
        tbButtonDontCare = (byte) 0,
        tbButtonRoot = (byte) 1,
        tbPushButtonNormal = (byte) 2,
        tbPushButtonHot = (byte) 3,
        tbPushButtonPressed = (byte) 4,
        tbPushButtonDisabled = (byte) 5,
        tbPushButtonDefaulted = (byte) 6,
        tbRadioButtonUncheckedNormal = (byte) 7,
        tbRadioButtonUncheckedHot = (byte) 8,
        tbRadioButtonUncheckedPressed = (byte) 9,
        tbRadioButtonUncheckedDisabled = (byte) 10,
        tbRadioButtonCheckedNormal = (byte) 11,
        tbRadioButtonCheckedHot = (byte) 12,
        tbRadioButtonCheckedPressed = (byte) 13,
        tbRadioButtonCheckedDisabled = (byte) 14,
        tbCheckBoxUncheckedNormal = (byte) 15,
        tbCheckBoxUncheckedHot = (byte) 16,
        tbCheckBoxUncheckedPressed = (byte) 17,
        tbCheckBoxUncheckedDisabled = (byte) 18,
        tbCheckBoxCheckedNormal = (byte) 19,
        tbCheckBoxCheckedHot = (byte) 20,
        tbCheckBoxCheckedPressed = (byte) 21,
        tbCheckBoxCheckedDisabled = (byte) 22,
        tbCheckBoxMixedNormal = (byte) 23,
        tbCheckBoxMixedHot = (byte) 24,
        tbCheckBoxMixedPressed = (byte) 25,
        tbCheckBoxMixedDisabled = (byte) 26,
        tbGroupBoxNormal = (byte) 27,
        tbGroupBoxDisabled = (byte) 28,
        tbUserButton = (byte) 29,
    }

    /// <summary>
    /// Only one concrete part, at 2, after the shared DontCare and Root values.
    /// </summary>
    public enum TThemedClock : byte
    {
        tcClockDontCare = (byte) 0,
        tcClockRoot = (byte) 1,
        tcTimeNormal = (byte) 2,
    }

    /// <summary>
    /// The drop-down button has one run of four states, 2 to 5, in the order Normal, Hot, Pressed,
    /// Disabled.
    /// </summary>
    public enum TThemedComboBox : byte
    {
        tcComboBoxDontCare = (byte) 0,
        tcComboBoxRoot = (byte) 1,
        tcDropDownButtonNormal = (byte) 2,
        tcDropDownButtonHot = (byte) 3,
        tcDropDownButtonPressed = (byte) 4,
        tcDropDownButtonDisabled = (byte) 5,
    }

    /// <summary>
    /// Edit text states run from 2 to 8, with the caret last at 9.
    /// </summary>
    public enum TThemedEdit : byte
    {
        teEditDontCare = (byte) 0,
        teEditRoot = (byte) 1,
        teEditTextNormal = (byte) 2,
        teEditTextHot = (byte) 3,
        teEditTextSelected = (byte) 4,
        teEditTextDisabled = (byte) 5,
        teEditTextFocused = (byte) 6,
        teEditTextReadOnly = (byte) 7,
        teEditTextAssist = (byte) 8,
        teEditCaret = (byte) 9,
    }

    /// <summary>
    /// Values run densely from 0 to 32. The header and group parts come in runs of three (Normal,
    /// Hot, Pressed), for example the pin at 8 to 10 and the selected pin at 11 to 13.
    /// </summary>
    public enum TThemedExplorerBar : byte
    {
        tebExplorerBarDontCare = (byte) 0,
        tebExplorerBarRoot = (byte) 1,
        tebHeaderBackgroundNormal = (byte) 2,
        tebHeaderBackgroundHot = (byte) 3,
        tebHeaderBackgroundPressed = (byte) 4,
        tebHeaderCloseNormal = (byte) 5,
        tebHeaderCloseHot = (byte) 6,
        tebHeaderClosePressed = (byte) 7,
        tebHeaderPinNormal = (byte) 8,
        tebHeaderPinHot = (byte) 9,
        tebHeaderPinPressed = (byte) 10,
        tebHeaderPinSelectedNormal = (byte) 11,
        tebHeaderPinSelectedHot = (byte) 12,
        tebHeaderPinSelectedPressed = (byte) 13,
        tebIEBarMenuNormal = (byte) 14,
        tebIEBarMenuHot = (byte) 15,
        tebIEBarMenuPressed = (byte) 16,
        tebNormalGroupBackground = (byte) 17,
        tebNormalGroupCollapseNormal = (byte) 18,
        tebNormalGroupCollapseHot = (byte) 19,
        tebNormalGroupCollapsePressed = (byte) 20,
        tebNormalGroupExpandNormal = (byte) 21,
        tebNormalGroupExpandHot = (byte) 22,
        tebNormalGroupExpandPressed = (byte) 23,
        tebNormalGroupHead = (byte) 24,
        tebSpecialGroupBackground = (byte) 25,
        tebSpecialGroupCollapseSpecial = (byte) 26,
        tebSpecialGroupCollapseHot = (byte) 27,
        tebSpecialGroupCollapsePressed = (byte) 28,
        tebSpecialGroupExpandSpecial = (byte) 29,
        tebSpecialGroupExpandHot = (byte) 30,
        tebSpecialGroupExpandPressed = (byte) 31,
        tebSpecialGroupHead = (byte) 32,
    }

    /// <summary>
    /// Item states come in runs of three (Normal, Hot, Pressed) for the plain, Left and Right
    /// variants, starting at 2, 5 and 8; the two sort arrows follow at 11 and 12.
    /// </summary>
    public enum TThemedHeader : byte
    {
        thHeaderDontCare = (byte) 0,
        thHeaderRoot = (byte) 1,
        thHeaderItemNormal = (byte) 2,
        thHeaderItemHot = (byte) 3,
        thHeaderItemPressed = (byte) 4,
        thHeaderItemLeftNormal = (byte) 5,
        thHeaderItemLeftHot = (byte) 6,
        thHeaderItemLeftPressed = (byte) 7,
        thHeaderItemRightNormal = (byte) 8,
        thHeaderItemRightHot = (byte) 9,
        thHeaderItemRightPressed = (byte) 10,
        thHeaderSortArrowSortedUp = (byte) 11,
        thHeaderSortArrowSortedDown = (byte) 12,
    }

    /// <summary>
    /// List item states take 2 to 6; the group, detail and empty-text parts follow at 7 to 10.
    /// </summary>
    public enum TThemedListview : byte
    {
        tlListviewDontCare = (byte) 0,
        tlListviewRoot = (byte) 1,
        tlListItemNormal = (byte) 2,
        tlListItemHot = (byte) 3,
        tlListItemSelected = (byte) 4,
        tlListItemDisabled = (byte) 5,
        tlListItemSelectedNotFocus = (byte) 6,
        tlListGroup = (byte) 7,
        tlListDetail = (byte) 8,
        tlListSortDetail = (byte) 9,
        tlEmptyText = (byte) 10,
    }

    /// <summary>
    /// Ten values, 0 to 9; menu items, bar items, chevron and separator each take a single value,
    /// with no per-state runs.
    /// </summary>
    public enum TThemedMenu : byte
    {
        tmMenuDontCare = (byte) 0,
        tmMenuRoot = (byte) 1,
        tmMenuItemNormal = (byte) 2,
        tmMenuItemSelected = (byte) 3,
        tmMenuItemDemoted = (byte) 4,
        tmMenuDropDown = (byte) 5,
        tmMenuBarItem = (byte) 6,
        tmMenuBarDropDown = (byte) 7,
        tmChevron = (byte) 8,
        tmSeparator = (byte) 9,
    }

    /// <summary>
    /// Four runs of four states (Up, Down, UpHorz, DownHorz) begin at 2, 6, 10 and 14, so
    /// tpDownHorzPressed is 14 + 2 = 16.
    /// </summary>
    public enum TThemedPage : byte
    {
        tpPageDontCare = (byte) 0,
        tpPageRoot = (byte) 1,
        tpUpNormal = (byte) 2,
        tpUpHot = (byte) 3,
        tpUpPressed = (byte) 4,
        tpUpDisabled = (byte) 5,
        tpDownNormal = (byte) 6,
        tpDownHot = (byte) 7,
        tpDownPressed = (byte) 8,
        tpDownDisabled = (byte) 9,
        tpUpHorzNormal = (byte) 10,
        tpUpHorzHot = (byte) 11,
        tpUpHorzPressed = (byte) 12,
        tpUpHorzDisabled = (byte) 13,
        tpDownHorzNormal = (byte) 14,
        tpDownHorzHot = (byte) 15,
        tpDownHorzPressed = (byte) 16,
        tpDownHorzDisabled = (byte) 17,
    }

    /// <summary>
    /// Horizontal and vertical variants sit next to each other: tpBar 2 and tpBarVert 3, tpChunk 4
    /// and tpChunkVert 5.
    /// </summary>
    public enum TThemedProgress : byte
    {
        tpProgressDontCare = (byte) 0,
        tpProgressRoot = (byte) 1,
        tpBar = (byte) 2,
        tpBarVert = (byte) 3,
        tpChunk = (byte) 4,
        tpChunkVert = (byte) 5,
    }

    /// <summary>
    /// The grippers take 2 and 3, band states 4 to 9, and the chevron and vertical chevron runs of
    /// four start at 10 and 14.
    /// </summary>
    public enum TThemedRebar : byte
    {
        trRebarDontCare = (byte) 0,
        trRebarRoot = (byte) 1,
        trGripper = (byte) 2,
        trGripperVert = (byte) 3,
        trBandNormal = (byte) 4,
        trBandHot = (byte) 5,
        trBandPressed = (byte) 6,
        trBandDisabled = (byte) 7,
        trBandChecked = (byte) 8,
        trBandHotChecked = (byte) 9,
        trChevronNormal = (byte) 10,
        trChevronHot = (byte) 11,
        trChevronPressed = (byte) 12,
        trChevronDisabled = (byte) 13,
        trChevronVertNormal = (byte) 14,
        trChevronVertHot = (byte) 15,
        trChevronVertPressed = (byte) 16,
        trChevronVertDisabled = (byte) 17,
    }

    /// <summary>
    /// The largest themed enum here, with 52 values from 0 to 51. Arrow, thumb, track and gripper
    /// parts each take a run of four states, so tsThumbBtnVertPressed is 22 + 2 = 24; the two size
    /// boxes end the list at 50 and 51.
    /// </summary>
    public enum TThemedScrollBar : byte
    {
        tsScrollBarDontCare = (byte) 0,
        tsScrollBarRoot = (byte) 1,
        tsArrowBtnUpNormal = (byte) 2,
        tsArrowBtnUpHot = (byte) 3,
        tsArrowBtnUpPressed = (byte) 4,
        tsArrowBtnUpDisabled = (byte) 5,
        tsArrowBtnDownNormal = (byte) 6,
        tsArrowBtnDownHot = (byte) 7,
        tsArrowBtnDownPressed = (byte) 8,
        tsArrowBtnDownDisabled = (byte) 9,
        tsArrowBtnLeftNormal = (byte) 10,
        tsArrowBtnLeftHot = (byte) 11,
        tsArrowBtnLeftPressed = (byte) 12,
        tsArrowBtnLeftDisabled = (byte) 13,
        tsArrowBtnRightNormal = (byte) 14,
        tsArrowBtnRightHot = (byte) 15,
        tsArrowBtnRightPressed = (byte) 16,
        tsArrowBtnRightDisabled = (byte) 17,
        tsThumbBtnHorzNormal = (byte) 18,
        tsThumbBtnHorzHot = (byte) 19,
        tsThumbBtnHorzPressed = (byte) 20,
        tsThumbBtnHorzDisabled = (byte) 21,
        tsThumbBtnVertNormal = (byte) 22,
        tsThumbBtnVertHot = (byte) 23,
        tsThumbBtnVertPressed = (byte) 24,
        tsThumbBtnVertDisabled = (byte) 25,
        tsLowerTrackHorzNormal = (byte) 26,
        tsLowerTrackHorzHot = (byte) 27,
        tsLowerTrackHorzPressed = (byte) 28,
        tsLowerTrackHorzDisabled = (byte) 29,
        tsUpperTrackHorzNormal = (byte) 30,
        tsUpperTrackHorzHot = (byte) 31,
        tsUpperTrackHorzPressed = (byte) 32,
        tsUpperTrackHorzDisabled = (byte) 33,
        tsLowerTrackVertNormal = (byte) 34,
        tsLowerTrackVertHot = (byte) 35,
        tsLowerTrackVertPressed = (byte) 36,
        tsLowerTrackVertDisabled = (byte) 37,
        tsUpperTrackVertNormal = (byte) 38,
        tsUpperTrackVertHot = (byte) 39,
        tsUpperTrackVertPressed = (byte) 40,
        tsUpperTrackVertDisabled = (byte) 41,
        tsGripperHorzNormal = (byte) 42,
        tsGripperHorzHot = (byte) 43,
        tsGripperHorzPressed = (byte) 44,
        tsGripperHorzDisabled = (byte) 45,
        tsGripperVertNormal = (byte) 46,
        tsGripperVertHot = (byte) 47,
        tsGripperVertPressed = (byte) 48,
        tsGripperVertDisabled = (byte) 49,
        tsSizeBoxRightAlign = (byte) 50,
        tsSizeBoxLeftAlign = (byte) 51,
    }

    /// <summary>
    /// Same numbering as TThemedPage, value for value: four runs of four states start at 2, 6, 10
    /// and 14.
    /// </summary>
    public enum TThemedSpin : byte
    {
        tsSpinDontCare = (byte) 0,
        tsSpinRoot = (byte) 1,
        tsUpNormal = (byte) 2,
        tsUpHot = (byte) 3,
        tsUpPressed = (byte) 4,
        tsUpDisabled = (byte) 5,
        tsDownNormal = (byte) 6,
        tsDownHot = (byte) 7,
        tsDownPressed = (byte) 8,
        tsDownDisabled = (byte) 9,
        tsUpHorzNormal = (byte) 10,
        tsUpHorzHot = (byte) 11,
        tsUpHorzPressed = (byte) 12,
        tsUpHorzDisabled = (byte) 13,
        tsDownHorzNormal = (byte) 14,
        tsDownHorzHot = (byte) 15,
        tsDownHorzPressed = (byte) 16,
        tsDownHorzDisabled = (byte) 17,
    }

    /// <summary>
    /// Seventeen values, 0 to 16. Only the more-programs arrow (4 to 6) and the log-off buttons (12
    /// to 14) have state runs, each of three.
    /// </summary>
    public enum TThemedStartPanel : byte
    {
        tspStartPanelDontCare = (byte) 0,
        tspStartPanelRoot = (byte) 1,
        tspUserPane = (byte) 2,
        tspMorePrograms = (byte) 3,
        tspMoreProgramsArrowNormal = (byte) 4,
        tspMoreProgramsArrowHot = (byte) 5,
        tspMoreProgramsArrowPressed = (byte) 6,
        tspProgList = (byte) 7,
        tspProgListSeparator = (byte) 8,
        tspPlacesList = (byte) 9,
        tspPlacesListSeparator = (byte) 10,
        tspLogOff = (byte) 11,
        tspLogOffButtonsNormal = (byte) 12,
        tspLogOffButtonsHot = (byte) 13,
        tspLogOffButtonsPressed = (byte) 14,
        tspUserPicture = (byte) 15,
        tspPreview = (byte) 16,
    }

    /// <summary>
    /// Three concrete parts, 2 to 4, with no state variants.
    /// </summary>
    public enum TThemedStatus : byte
    {
        tsStatusDontCare = (byte) 0,
        tsStatusRoot = (byte) 1,
        tsPane = (byte) 2,
        tsGripperPane = (byte) 3,
        tsGripper = (byte) 4,
    }

    /// <summary>
    /// Values run from 0 to 4, with the concrete parts at 2, 3 and 4.
    /// </summary>
    public enum TThemedTaskBand : byte
    {
        ttbTaskBandDontCare = (byte) 0,
        ttbTaskBandRoot = (byte) 1,
        ttbGroupCount = (byte) 2,
        ttbFlashButton = (byte) 3,
        ttpFlashButtonGroupMenu = (byte) 4,
    }

    /// <summary>
    /// One concrete part at 2, after the shared DontCare and Root values.
    /// </summary>
    public enum TThemedTaskBar : byte
    {
        ttTaskBarDontCare = (byte) 0,
        ttTaskBarRoot = (byte) 1,
        ttbTimeNormal = (byte) 2,
    }

    /// <summary>
    /// Parts come in runs of six states (Normal, Hot, Pressed, Disabled, Checked, CheckedHot),
    /// starting at 2, 8, 14, 20, 26 and 32, so ttbSeparatorVertCheckedHot is 32 + 5 = 37.
    /// </summary>
    public enum TThemedToolBar : byte
    {
        ttbToolBarDontCare = (byte) 0,
        ttbToolBarRoot = (byte) 1,
        ttbButtonNormal = (byte) 2,
        ttbButtonHot = (byte) 3,
        ttbButtonPressed = (byte) 4,
        ttbButtonDisabled = (byte) 5,
        ttbButtonChecked = (byte) 6,
        ttbButtonCheckedHot = (byte) 7,
        ttbDropDownButtonNormal = (byte) 8,
        ttbDropDownButtonHot = (byte) 9,
        ttbDropDownButtonPressed = (byte) 10,
        ttbDropDownButtonDisabled = (byte) 11,
        ttbDropDownButtonChecked = (byte) 12,
        ttbDropDownButtonCheckedHot = (byte) 13,
        ttbSplitButtonNormal = (byte) 14,
        ttbSplitButtonHot = (byte) 15,
        ttbSplitButtonPressed = (byte) 16,
        ttbSplitButtonDisabled = (byte) 17,
        ttbSplitButtonChecked = (byte) 18,
        ttbSplitButtonCheckedHot = (byte) 19,
        ttbSplitButtonDropDownNormal = (byte) 20,
        ttbSplitButtonDropDownHot = (byte) 21,
        ttbSplitButtonDropDownPressed = (byte) 22,
        ttbSplitButtonDropDownDisabled = (byte) 23,
        ttbSplitButtonDropDownChecked = (byte) 24,
        ttbSplitButtonDropDownCheckedHot = (byte) 25,
        ttbSeparatorNormal = (byte) 26,
        ttbSeparatorHot = (byte) 27,
        ttbSeparatorPressed = (byte) 28,
        ttbSeparatorDisabled = (byte) 29,
        ttbSeparatorChecked = (byte) 30,
        ttbSeparatorCheckedHot = (byte) 31,
        ttbSeparatorVertNormal = (byte) 32,
        ttbSeparatorVertHot = (byte) 33,
        ttbSeparatorVertPressed = (byte) 34,
        ttbSeparatorVertDisabled = (byte) 35,
        ttbSeparatorVertChecked = (byte) 36,
        ttbSeparatorVertCheckedHot = (byte) 37,
    }
}
