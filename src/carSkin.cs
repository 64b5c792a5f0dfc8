using UnityEngine;

/// <summary>
/// Swaps the main texture for a car skin loaded from Resources.
/// </summary>
public class carSkin : MonoBehaviour
{
	public int g_n_Type;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void Skin_Change(int _nCarID, int _nColor)
	{

		// Name is car_{car}_{type}_{color}, as car_3_1_2; a missing file leaves the texture null.
		string strTmp = "car_" + _nCarID + "_" + g_n_Type + "_" + _nColor;
		this.renderer.material.mainTexture = Resources.Load("carskin/" + strTmp) as Texture;
		
	}
}
