using System;

namespace ClearTerminal
{
    /// <summary>
    /// The groups of settings that WriteSettingsToStorage can save. The values are those of the
    /// Settings.SAVE_* constants, so a mask built from either means the same groups.
    /// </summary>
    [Flags]
    enum SaveMask : uint
    {
        CommandHistory = Settings.SAVE_HISTORY,
        ConnectionSettings = Settings.SAVE_CONNECTION,
        FontSettings = Settings.SAVE_FONT,
        StyleSettings = Settings.SAVE_COLORS,
        OtherSettings = Settings.SAVE_OTHERS,
        Hotkeys = Settings.SAVE_HOTKEYS
    }
}
