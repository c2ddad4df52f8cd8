/*
 * Grows the object slightly while the mouse is over it; a click locks its scale and, unless
 * dontPass is set, sends its name to ClassReady on the main camera.
 */
using UnityEngine;

public class HoverBig : MonoBehaviour {

    private bool selected = false;
    private GameObject classHelper;

    public bool dontPass = false;

	void Start () 
    {

	}

    void OnMouseEnter()
    {
        if(!selected)
            this.gameObject.transform.localScale += new Vector3(0.01f,0.01f,0.01f);
    }

    void OnMouseExit()
    {
        if(!selected)
            this.gameObject.transform.localScale -= new Vector3(0.01f,0.01f,0.01f);
    }

    void OnMouseDown()
    {
        // After selection the hover handlers no longer change the scale, so the object keeps its
        // current size.
        selected = true;

        if(!dontPass)
        GameObject.FindWithTag("MainCamera").GetComponent<ClassReady>().Ready(this.name);
    }

}
