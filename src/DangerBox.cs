using Assets.Scripts.GDK;

/// <summary>
/// 危险提示: the warning shown while a block is one row from the bottom.
/// </summary>
public class DangerBox : gdk_base_UI
{
    public void onShowEvent()
    {
        gameObject.SetActive(true);
    }

    public void onHideEvent()
    {
        gameObject.SetActive(false);
    }
}
