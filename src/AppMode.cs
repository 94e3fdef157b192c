/// <summary>
/// Screens or states the application can be in.
/// </summary>
public enum AppMode
{
    Menu = 0,
    Game = 1, 
    Stats = 2,
    Options = 3,
    Msg = 4,
}
