/*
 * Applies skill effects to objects tagged "Monster" that enter or leave this object's 2D trigger,
 * with the effect chosen by skillName. Most skills deal one hit on entry, using a power value read
 * from the player's data. Cloud instead slows the monster and starts damage over time, then undoes
 * both on exit. Its collider is also switched off one second before the skill's duration ends. The
 * fever skills always pass a fixed 99999.
 */
using UnityEngine;

public class OhgongSkillDamage : MonoBehaviour {
	/// <summary>
	/// Awake reads this value, so it must be set on the prefab or in the inspector; setting it by
	/// script after Instantiate comes too late for the Cloud timer.
	/// </summary>
	public OhGongSKill skillName;

	public OhgongSkillDamage () {

	}

	void Awake ()
	{
		switch( skillName )
		{
		case OhGongSKill.BrokenAttack:
			break;
		case OhGongSKill.Cloud:
			// With a skill4_time of 5, the collider is disabled after 4 seconds.
			Invoke ("OffBoxCollider2D", DataManager.Instance.playStateManager.player.data.skill4_time-1f );
			break;
		case OhGongSKill.CopyLeft:
			break;
		case OhGongSKill.CopyRight:
			break;
		case OhGongSKill.SwingAttack:
			break;
		case OhGongSKill.SwingArrow:
			break;
		}
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
		// Objects with other tags are ignored, and every case assumes the object carries a Monster
		// component.
		if( collision.tag == "Monster")
		{
			switch( skillName )
			{
			case OhGongSKill.BrokenAttack:
				collision.gameObject.GetComponent<Monster> ().DamageMonster (DataManager.Instance.playStateManager.player.data.skill2_power, OhGongSKill.BrokenAttack);
				break;
			case OhGongSKill.Cloud:
				{
					Monster monster = collision.gameObject.GetComponent<Monster> ();
					monster.SetSlowSpeed (true);
					monster.DamagedDotMonster( DataManager.Instance.playStateManager.player.data.skill4_power );
				}
				break;
			case OhGongSKill.CopyLeft:
				collision.gameObject.GetComponent<Monster> ().DamageMonster (DataManager.Instance.playStateManager.player.data.skill3_power, OhGongSKill.CopyLeft);
				break;
			case OhGongSKill.CopyRight:
				collision.gameObject.GetComponent<Monster> ().DamageMonster (DataManager.Instance.playStateManager.player.data.skill3_power, OhGongSKill.CopyRight);
				break;
			case OhGongSKill.SwingAttack:
				collision.gameObject.GetComponent<Monster> ().DamageMonster (DataManager.Instance.playStateManager.player.data.skill5_power1, OhGongSKill.SwingAttack);
				break;
			case OhGongSKill.SwingArrow:
				collision.gameObject.GetComponent<Monster> ().DamageMonster (DataManager.Instance.playStateManager.player.data.skill5_power2, OhGongSKill.SwingArrow);
				break;
			case OhGongSKill.FeverFire:
				collision.gameObject.GetComponent<Monster>().DamageMonster(99999, OhGongSKill.FeverFire);
				break;
			case OhGongSKill.FeverLighting:
				collision.gameObject.GetComponent<Monster>().DamageMonster(99999, OhGongSKill.FeverLighting);
				break;
			case OhGongSKill.FeverSword:
				collision.gameObject.GetComponent<Monster>().DamageMonster(99999, OhGongSKill.FeverSword);
				break;
			}
		}
	}

	void OnTriggerExit2D(Collider2D collision)
	{
		// Only Cloud reacts on exit: it stops the damage over time first, then restores normal
		// speed.
		if( collision.tag == "Monster")
		{
			switch( skillName )
			{
			case OhGongSKill.BrokenAttack:
				break;
			case OhGongSKill.Cloud:
				{
					Monster monster = collision.gameObject.GetComponent<Monster> ();
					monster.StopDotMonster();
					monster.SetSlowSpeed (false);
				}
				break;
			case OhGongSKill.CopyLeft:
				break;
			case OhGongSKill.CopyRight:
				break;
			case OhGongSKill.SwingAttack:
				break;
			case OhGongSKill.SwingArrow:
				break;
			}
		}
	}

	/// <summary>
	/// Only the delayed Invoke in Awake calls this, and it expects a BoxCollider2D on the same
	/// object.
	/// </summary>
	void OffBoxCollider2D ()
	{
		GetComponent<BoxCollider2D> ().enabled = false;
	}
}
