/// <summary>
/// Holds the preference key under which a bought ad removal is stored.
/// </summary>
public class GameConstants {

	public const string remove_Ads_Preference_Tag = "remove_Ads";
}
