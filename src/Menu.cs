/// <summary>
/// The menu pages of MenuManager.AllMenus, by index.
/// </summary>
public enum Menu
{
	MainMenu = 0,
	CarSelection = 1,
	LevelSelection = 2,
	Shop = 3
}
