/*
 * Defines one campus-related text constant, inlined into each referencing assembly at compile
 * time.
 */
namespace MobileApp.Shared.Strings;

public class CampusStrings {

	public const string TIME_CHECK_BACK_SOON = "Check Back Soon";

}
