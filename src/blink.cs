/*
 * Blinks the object by toggling its renderer on a frame counter. BlinkStart arms the counter;
 * Update then hides the renderer on every nHideTime-th frame and shows it on the others. Blinking
 * stops after g_nBlinkTime frames unless g_bAlways is set. VisAllow shows or hides the renderer
 * directly, and hiding also cancels a running blink.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using dtecdb;
using ixnoVik_DB;
using iGUI;

public class blink : MonoBehaviour
{
	public int nHideTime = 5;
	public int g_nBlinkTime = 30;
	
	int g_nRunCount = 0;
	public bool g_bReq = false;
	
	bool g_bVisibleAtTheEnd = false;
	public bool g_bAlways = false;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	public void BlinkStart(int _nblinktime, bool _bVisibleAfter)
	{
		g_nRunCount = 0;
		g_bReq = true;
		g_nBlinkTime = _nblinktime;
		g_bVisibleAtTheEnd = _bVisibleAfter;
	}
	public void BlinkStart(bool _ReqStart)
	{
		if (_ReqStart) {
			g_nRunCount = 0;
			g_bReq = true;
			// A count of 999999 frames keeps the blink going until VisAllow(false) clears g_bReq.
			g_nBlinkTime = 999999;
			g_bVisibleAtTheEnd = false;
		} else {
			renderer.enabled = false;
		}
	}
	public void VisAllow(bool _bVis)
	{
		if (_bVis) {
			renderer.enabled = true;
			return;
		} else {
			renderer.enabled = false;
			g_bReq = false;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		if (g_bReq || g_bAlways) {
			// nHideTime is the modulus, so it must be nonzero. With nHideTime 5, frames 0, 5, 10
			// and so on are hidden, and the other four frames of each five are shown.
			if (g_nRunCount % nHideTime == 0) {
				renderer.enabled = false;		
			} else {
				renderer.enabled = true;		
			}
			g_nRunCount++;
			// The request ends once the count passes g_nBlinkTime. The renderer keeps the last
			// frame's state unless g_bVisibleAtTheEnd turns it on.
			if (g_nRunCount > g_nBlinkTime && !g_bAlways) {
				g_bReq = false;
				if (g_bVisibleAtTheEnd) {
					renderer.enabled = true;
				}
			}
		
		}
	}
}
