/*
 * Amumu keeps the base Monster behaviour and overrides only its two attack loops, which wait each
 * frame and stop the animation once the player dies.
 */
using UnityEngine;
using System.Collections;

public class Amumu : Monster
{

	public override void Awake()
	{
		base.Awake();
	}

	public override IEnumerator Attack1()
	{
		while(mState == CharacterState.Attack1)
		{
			yield return null;
			if(mPlayer.IsDead()){ StopAnimation(); break; }
		}
	}
	public override IEnumerator Attack2()
	{
		while(mState == CharacterState.Attack2)
		{
			yield return null;
			if(mPlayer.IsDead()){ StopAnimation(); break; }
		}
	}
}
