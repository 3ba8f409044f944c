/// <summary>
/// 可破坏砖块计数: LevelManager 在换关前清零, 砖块全部破坏后进入下一关
/// </summary>
public class Bricks
{
    public static int breakableCount = 0;
}
