/// <summary>
/// The static config that keeps the chosen chapter (select) across scene loads.
/// </summary>
public class ScreenManager {
	public static ScreenManager config = new ScreenManager();
	public int select;
}
