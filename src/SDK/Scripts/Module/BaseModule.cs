/*
 * Empty IModule class whose public parameterless constructor lets ModuleManager create it.
 */
namespace SDK.Scripts.Module
{
    public class BaseModule : IModule
    {
        public BaseModule()
        {
        }
    }
}
