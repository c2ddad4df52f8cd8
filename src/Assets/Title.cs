using UnityEngine;

public class Title : MonoBehaviour {

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
        // Space goes straight to build index 2; Escape quits, which the editor ignores.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Application.LoadLevel(2);
        }
    }
}
