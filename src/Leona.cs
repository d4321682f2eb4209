/*
 * Uses the shared monster behaviour with nothing added to Awake.
 */
using UnityEngine;
using DG.Tweening;

public class Leona : Monster {

	public Leona() {}

	public override void Awake()
	{
		base.Awake ();
	}
}
