/*
 * Keyed value store contract: read integers or strings, write values, test keys.
 */
namespace ClearTerminal
{
	public interface ISaveAndRestore
	{
		int ReadInt(string keyName, out bool error);
		string ReadString(string keyName);
		bool SetKeyValue(string keyName, object value);
		bool KeyExists(string keyName);
	}
}
