/// <summary>
/// Identifies the game's screens, from menus through gameplay.
/// </summary>
public enum eGamePage
{
    Title,
    Settings,
    Store,
    ThemeSelection,
    LevelSelection,
    GunSelection,
    GamePlay,
    Game_GunSelect,
    Game_LevelSelect
}
