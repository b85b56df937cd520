/// <summary>
/// Four button kinds: play now, tables, store and versus.
/// </summary>
public enum ButtonType
{
    PLAYNOW,
    TABLES,
    STORE,
    VERSUS
}
