/*
 * Keeps a text label showing GameData.coin, refreshing it on start and on every UPDATA_COIN event;
 * the event's integer is ignored and the stored value is read instead.
 */
using UnityEngine;
using static GDK;
using Assets.Scripts.GDK;
using UnityEngine.UI;

public class DiamonBox : gdk_base_UI
{
	public Text text;

	public override void OnLoad()
	{
        gdk_game_manager.AddEventListener<int>(EventID.UPDATA_COIN, showCoin);
	}

    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener<int>(EventID.UPDATA_COIN, showCoin);
    }

    public override void OnStart()
    {
        showCoin(0);
    }


    private void showCoin(int coin)
    {
        text.text = GameData.coin.ToString();
    }
}
