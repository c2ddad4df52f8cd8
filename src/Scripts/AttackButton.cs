using UnityEngine;

/// <summary>
/// One of the four attack buttons of the player UI: BASIC, GREATER, ULTIMATE and HEAL.
/// </summary>
public class AttackButton : MonoBehaviour
{
    /*
     * 1 = light attack (BASIC)
     * 2 = medium attack (GREATER)
     * 3 = heavy attack (ULTIMATE)
     * 4 = heal (HEAL)
     */
    public int attackCode;
    public GM gm;

    /// <summary>
    /// NGUI's click: the player whose turn it is attacks, then the overview plays it out.
    /// </summary>
    void OnClick()
    {
        //only a player's turn can attack
        if (gm.turn != 1 && gm.turn != 2)
        {
            return;
        }
        gm.Attack(gm.turn, attackCode != 4, attackCode, gm.turn == 1 ? gm.p1Class : gm.p2Class);
        // previousTurn must be stored before turn becomes 4, since the overview reads it to decide
        // whose attack lands and who plays next.
        gm.previousTurn = gm.turn;
        gm.turn = 4;
    }
}
