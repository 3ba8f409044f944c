using Assets.Scripts.GDK;

/// <summary>
/// 引擎开发工具
/// </summary>
public sealed class GDK
{
    /// <summary>
    /// 模块管理器
    /// </summary>
    public static gdk_module_manger ModuleManger = gdk_module_manger.Instance;
}
