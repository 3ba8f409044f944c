/// <summary>
/// Battle event codes; Attack starts at 10000, so default(BattleEvent) names no member.
/// </summary>
public enum BattleEvent { Attack = 10000} 
