/*
 * Defines constant string key names for stored terminal, appearance, connection, transfer and
 * hotkey options, and bit flags that pick which groups of options to save. The class holds no
 * state or methods; callers combine the SAVE_ flags with bitwise OR to request several groups at
 * once.
 */
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace ClearTerminal {
	// Class of strings representing settings
	class Settings {
		// Terminal options
		public const string MAX_COMMAND_HISTORY = "MaxCommandHistory";
		// Appearance options
		public const string FG_COLOR = "ForegroundColor";
		public const string BG_COLOR = "BackgroundColor";
		public const string COMMAND_COLOR = "CommandColor";
		public const string SELECTION_FG_COLOR = "SelectionForegroundColor";
		public const string SELECTION_BG_COLOR = "SelectionBackgroundColor";
		public const string FONT_NAME = "FontName";
		public const string FONT_SIZE = "FontSize";
		public const string FONT_STYLE = "FontStyle";
		public const string TIMESTAMP_MODE = "TimestampMode";
		public const string DISPLAY_MODE = "DisplayMode";
		public const string LINEWRAPPING = "LineWrapping";
		public const string BUFFER_LINES = "BufferLines";
		public const string MIN_VIRTUAL_ROWS = "MinVirtualRows";
		public const string MIN_VIRTUAL_COLS = "MinVirtualCols";
		// Extends MRU
		public const string COMMAND_HISTORY_BASE = "CommandHistory_";
		// Connection options
		public const string CONNECTION_TYPE = "ConnectionType";
		// File transfer options
		public const string CLOSE_TRANSFER_DIALOG_ON_SUCCESS = "CloseTransferDialogOnSuccess";
		public const string CONFIRM_ON_CONNECTION_CLOSE = "ConfirmOnConnectionClose";
		public const string CONVERT_CR_TO_CRLF = "ConvertCrToCrLf";
		// Hotkey options
		public const string SHOW_HOTKEY_TOOLBAR = "ShowHotKeyToolbar";
		public const string HOTKEY_TOOLBAR_LOCATION = "HotKeyToolbarLocation";
		public const string NUM_HOTKEYS = "NumberOfHotkeys";
		/// <summary>
		/// These three hotkey names end in an underscore, as COMMAND_HISTORY_BASE does, so they are
		/// prefixes rather than complete key names.
		/// </summary>
		public const string HOTKEY_KEY_BASE = "HotKeyKey_";
		public const string HOTKEY_NAME_BASE = "HotKeyName_";
		public const string HOTKEY_DATA_BASE = "HotKeyData_";

		// Types to allow saving selected options only
		public const uint SAVE_HISTORY = 0x01;
		/// <summary>
		/// Each flag is a distinct power of two, so OR-ing them never overlaps; for example
		/// SAVE_FONT | SAVE_COLORS gives 0x0C.
		/// </summary>
		public const uint SAVE_CONNECTION = 0x02;
		public const uint SAVE_FONT = 0x04;
		public const uint SAVE_COLORS = 0x08;
		public const uint SAVE_OTHERS = 0x10;
		public const uint SAVE_HOTKEYS = 0x20;
		// Groupings of above types for convenience
		public const uint SAVE_ALL_BUT_CONNECTION = (SAVE_HISTORY | SAVE_FONT | SAVE_COLORS | SAVE_OTHERS | SAVE_HOTKEYS);
		/// <summary>
		/// SAVE_ALL is 0x3F with all six bits set; it differs from SAVE_ALL_BUT_CONNECTION (0x3D)
		/// only by the 0x02 SAVE_CONNECTION bit.
		/// </summary>
		public const uint SAVE_ALL = (SAVE_HISTORY | SAVE_CONNECTION | SAVE_FONT | SAVE_COLORS | SAVE_OTHERS | SAVE_HOTKEYS);
	}
}
