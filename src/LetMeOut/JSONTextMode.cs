/*
 * JSON output formatting choice: compact or indented.
 */
namespace LetMeOut {
	public enum JSONTextMode {
		Compact,
		Indent
	}
}
