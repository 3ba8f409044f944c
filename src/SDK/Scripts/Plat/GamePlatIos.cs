/*
 * Keeps every BaseGamePlat default, so login and pay do nothing.
 */
namespace SDK.Scripts.Plat
{
    public class GamePlatIos : BaseGamePlat
    {
        public GamePlatIos()
            :base()
        {

        }
    }
}
