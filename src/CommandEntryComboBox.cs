using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// The command box: a combo box whose list is the command history.
    /// </summary>
    class CommandEntryComboBox : ComboBox
    {
    }
}
