/*
 * Lets the player switch between three snow effects through on-screen buttons. All three start
 * inactive, and each button turns its own effect on and the other two off, so at most one is
 * active.
 */
using UnityEngine;

public class Snow : MonoBehaviour 
{
	public GameObject  Blizzard;
	public GameObject  FastSnow;
	public GameObject  FluffySnow;

	
	
	void Start () 
	{
		Blizzard.SetActiveRecursively(false);
		FastSnow.SetActiveRecursively(false);
		FluffySnow.SetActiveRecursively(false);		
	}
	
	/// <summary>
	/// The buttons are laid out top to bottom in the order they are declared, and each returns true
	/// only on the frame it is clicked.
	/// </summary>
	void OnGUI()
	{
		if(GUILayout.Button("Blizzard"))
		{	
			Blizzard.SetActiveRecursively(true);
			FastSnow.SetActiveRecursively(false);
			FluffySnow.SetActiveRecursively(false);
		}
		
		if(GUILayout.Button("FastSnow"))
		{
			FastSnow.SetActiveRecursively(true);
			Blizzard.SetActiveRecursively(false);
			FluffySnow.SetActiveRecursively(false);
		}
		
		if(GUILayout.Button("FluffySnow"))
		{
			FluffySnow.SetActiveRecursively(true);
			Blizzard.SetActiveRecursively(false);
			FastSnow.SetActiveRecursively(false);
		}
		
		// Close turns all three off, returning to the state left by Start.
		if(GUILayout.Button("Close"))
		{
			Blizzard.SetActiveRecursively(false);
			FastSnow.SetActiveRecursively(false);
			FluffySnow.SetActiveRecursively(false);
		}
	}
}
