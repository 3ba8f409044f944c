/*
 * Handles a bomb action once per instance, then ignores later calls. It reads the row and column
 * from the EnemyArray on the same object and sends them, with type 3, in a GAME_DAOJU_SHEXIAN
 * event.
 */
using Assets.Scripts.GDK;
using UnityEngine;

public class Bomb : gdk_base_UI
{
    bool haveBomb;
    public void OnBomb()
    {
        if (haveBomb)
            return;
        haveBomb = true;
        int col = gameObject.GetComponent<EnemyArray>().getCol();
        int row = gameObject.GetComponent<EnemyArray>().getRow();
        EnemyData data = new EnemyData();
        data.type = 3;
        data.row = row;
        data.col = col;
        gdk_game_manager.DispachEvent(EventID.GAME_DAOJU_SHEXIAN, data);
    }
}
