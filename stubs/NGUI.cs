// Stand-in for NGUI's widgets, written from the calls of the scripts under src/; not NGUI's code.
using UnityEngine;

/// <summary>
/// Stores values only; nothing is drawn.
/// </summary>
public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}

public class UITexture : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;
}
