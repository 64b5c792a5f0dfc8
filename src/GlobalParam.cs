// Values kept across scene loads for the whole run of the app.
public static class GlobalParam
{
	public static int g_nWorldGUIStage = 0;
}
