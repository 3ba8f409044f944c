namespace SDK.Scripts.Plat
{
	/// <summary>
	/// DoAction answers with a string; callers omitting str send an empty one.
	/// </summary>
	public interface IGamePlat {

		// Plat 和Game平台交互的module
		void RegisterListing(string objectName);

        // Plat初始化
        void Init(SDKPlatCfg gameCfg);

        // Plat 登录
        void Login(bool isGuest);

        // 支付
        void Pay(string payInfo);

        // 平台相关操作
        string DoAction(platActionID id, string str = "");
	}
}
