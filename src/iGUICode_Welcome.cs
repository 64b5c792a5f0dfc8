/*
 * Fades the welcome image over a few frames, then saves the GUI status and loads scene 1; Awake
 * sets the instance that getInstance returns.
 */
using iGUI;
using UnityEngine;

public class iGUICode_Welcome : MonoBehaviour
{
    [HideInInspector]
    public iGUIContainer container1;
    [HideInInspector]
    public iGUIImage image1;

    [HideInInspector]
    public iGUIRoot root1;
    private static iGUICode_Welcome instance;

    private float g_fOpacity = 1.5f;

    void Awake()
    {
        instance = this;
    }

    public static iGUICode_Welcome getInstance()
    {
        return instance;
    }

    void Update()
    {
        if (g_fOpacity < 1.0f)
        {
            image1.opacity = g_fOpacity;
        }

        // The value drops per frame, not per second: the image shows 0.5, then 0, and on the
        // fourth frame the value hits -0.5 and the level loads.
        g_fOpacity -= 0.5f;
        if (g_fOpacity < 0f)
        {
            PreviewLabs.PlayerPrefs.SetInt("WordGUIStatus", 555);
            XML_DB.g_n_WordGUIStatus = 555;
            GlobalParam.g_nWorldGUIStage = 10;
            Application.LoadLevel(1);
        }
    }    
}
