// Stand-in for the analytics plug-in: it keeps the last view sent and sends nothing.
public enum GameAnalytics_Views { MAINMENU, LEVELSELECTION, GAMELEVEL }

public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();
	public GameAnalytics_Views lastView;

	public void SendlogForView(GameAnalytics_Views view) { lastView = view; }
}
