/*
 * Shows the star count in a Text element. OnLoad and UnLoad add and remove the UPDATA_STAR
 * listener, and OnStart fills the text once.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class StarBox : gdk_base_UI
{
    public Text text;
    public override void OnLoad()
    {
        gdk_game_manager.AddEventListener<int>(EventID.UPDATA_STAR, showStars);

    }

    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener<int>(EventID.UPDATA_STAR, showStars);
    }

    public override void OnStart()
    {
        showStars(0);
    }
    private void showStars(int stars)
    {
        // The event argument is ignored; the text always shows GameData.stars.
        text.text = GameData.stars.ToString();
    }
}
