/// <summary>
/// Two static flags that scripts share; being static, they keep their values across scene loads.
/// </summary>
public class Constants {

	public static bool AttackCheck;
	public static bool playerlife;
}
