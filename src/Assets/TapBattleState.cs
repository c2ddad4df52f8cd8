/*
 * States of a tap battle, from waiting through tapping to finish.
 */
using UnityEngine;

public enum TapBattleState
{
    WAITING,
    READY,
    TAPPING,
    RESULT,
    FINISH
}
