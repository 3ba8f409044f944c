/// <summary>
/// Five ball states; as unnumbered members they take values 0 through 4.
/// </summary>
public enum BallState { Ready, Battle, Bore, BACK,SLEEP}
