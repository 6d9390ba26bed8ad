/// <summary>
/// Five game event identifiers with fixed integer values 0 through 4.
/// </summary>
public enum GameEvent
{
    UPDATE = 0,
    Time = 1,
    GameStop = 2,
    GameContinue = 3,
    UnLockLevel = 4,
}
