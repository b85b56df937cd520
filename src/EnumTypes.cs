/// <summary>
/// Setting controls (sound, music, speed) and the four popup kinds.
/// </summary>
public enum SettingControlType
{
    SOUND,
    MUSIC,
    SPEED,
}

public enum PopupType
{
    NOTIFICATION,
    MONEY_SELECTION,
    INGAME_QUIT,
    ENDGAME_RESULT
}
