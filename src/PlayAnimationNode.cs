/*
 * Mission node that passes every lifecycle call straight to MissionNode, adding no behavior.
 */
using UnityEngine;

public class PlayAnimationNode : MissionNode
{

	public override void MissionInit ()
	{
		base.MissionInit();
	}
	public override void MissionStart ()
	{
		base.MissionStart ();

	}
	
	public override void GetExData ()
	{
		base.GetExData ();
	}

	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}

}
