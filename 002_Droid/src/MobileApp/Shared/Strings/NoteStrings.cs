/*
 * Holds note dialog texts and two query-string fragments in name=value form, with no leading ? or
 * & separator.
 */
namespace MobileApp.Shared.Strings;

public class NoteStrings {

	public const string TOOLTIP_MESSAGE = "DOUBLE TAP TO TAKE NOTES";
	public const string DELETE_HEADER = "Delete Note";
	public const string DELETE_MESSAGE = "Do you want to delete this note?";

	public const string QUERY_PARAM_FORWARD_USER_IDENTITY = "ma3ui=true";
	public const string QUERY_PARAM_EXTERNAL_BROWSER = "ma3eb=true";

}
