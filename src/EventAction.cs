/// <summary>
/// Analytics action kinds with fixed codes; these actions and the categories below are passed
/// together to GoogleAnalytics.LogEvent.
/// </summary>
public enum EventActionType
{
    CLICK = 0,
    GAME_BEGIN = 1,
    GAME_END = 2,
    GAME_QUIT = 3,
    CLICK_PIECE = 4,
    MOVE_PIECE = 5,
    OVERTIME = 6,
    UNDO_ACTION = 7,
    TOGGLE_MUSIC = 8,
    TOGGLE_SOUND = 9,
    TOGGLE_SPEED = 10,
    CHANGE_NAME = 11,
    CHANGE_AVATAR = 12,
    SELECT_TABLE = 13,
    ADJUST_MONEY = 14,
    PLAY_TABLE = 15,
    LOAD_AD = 16,
    SHOW_AD = 17,
    ACCEPT_BONUS = 18,
    SHOW_BONUS = 19,
    SHOW_POPUP_MESSAGE = 20,
    SHOW_POPUP_TABLE_ADJUSTER = 21,
    SHOW_QUIT_MESSAGE = 22,
    /// <summary>
    /// It has no explicit value, so it takes 23.
    /// </summary>
    SHOW_POPUP_ENDGAME_RESULT
}

/// <summary>
/// Category values count up from 0.
/// </summary>
public enum EventCategory
{
    BUTTON_EVENT,
    GAME_EVENT,
    AD_EVENT,
    PROFILE_EVENT,
    TABLE_EVENT,
    DAILY_BONUS_EVENT,
    POPUP_EVENT
}
