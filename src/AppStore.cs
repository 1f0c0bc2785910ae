/// <summary>
/// A single store value, TresDm, the value GUIAbout.appStore starts with.
/// </summary>
public enum AppStore
{
	TresDm
}
