namespace SDK.Scripts.Module
{
    /// <summary>
    /// Marks a module class; ModuleManager makes one instance of every class that implements it.
    /// </summary>
    public interface IModule
    {
    }
}
