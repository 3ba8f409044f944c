/// <summary>
/// Three level states, valued 0 to 2 in declaration order.
/// </summary>
public enum LevelState { life, pause, die}
