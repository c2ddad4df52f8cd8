/*
 * Escape quits; Space hides the win card and spawner, fades the skybox blend from 1 to 0, and then
 * loads scene 2.
 */
using UnityEngine;

public class RoundCycle : MonoBehaviour
{
    private float sbTimer;
    public Material mainSkybox;
    private bool change = false;

    public GameObject winCard;
    public GameObject spawner;

    void Start()
    {
        RenderSettings.skybox = mainSkybox;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
        if (Input.GetKeyDown(KeyCode.Space))
        {
            change = true;
        }
        if (change)
        {
            winCard.SetActive(false);
            spawner.SetActive(false);
                // At 0.35 per second the blend reaches 0 after about 2.9 s, and the level loads
                // near 4.3 s, when the timer reaches 1.5.
                sbTimer += (Time.deltaTime * 0.35f);
                RenderSettings.skybox.SetFloat("_Blend", Mathf.Lerp(1f, 0f, sbTimer));
            if (sbTimer >= 1.5f)
            {
                Application.LoadLevel(2);

            }
        }
    }
}
