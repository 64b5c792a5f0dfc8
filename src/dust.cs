/*
 * Cycles the material's texture through g_Tex0, g_Tex1 and g_Tex2, one per frame, while RunStart
 * shows or hides the renderer. The g_bShow flag makes repeated calls with the same type do
 * nothing, and types other than 0 and 1 are ignored.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using dtecdb;
using ixnoVik_DB;

public class dust : MonoBehaviour
{
	public Texture g_Tex0;
	public Texture g_Tex1;
	public Texture g_Tex2;
	int g_nRunCount = 0;
	// Use this for initialization
	void Start ()
	{
		// The renderer stays hidden until RunStart(1), although the texture keeps cycling in the
		// meantime.
		renderer.enabled = false;
	}
	
	bool g_bShow = false;
	public void RunStart(int _Type)
	{
		if (_Type == 1 && g_bShow == false)
		{
			this.renderer.enabled = true;
			g_bShow = true;
		}
		else if (_Type == 0 && g_bShow == true)
		{
			this.renderer.enabled = false;
			g_bShow = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if(g_nRunCount == 0)
		{
			renderer.material.mainTexture = g_Tex0;
		}
		else if(g_nRunCount == 1)
		{
			renderer.material.mainTexture = g_Tex1;
		}
		else if(g_nRunCount == 2)
		{
			renderer.material.mainTexture = g_Tex2;
		}
		g_nRunCount++;
		
		// Wrapping after the third frame repeats the sequence 0, 1, 2 indefinitely.
		if(g_nRunCount > 2){ g_nRunCount = 0; }
	}
}
