/*
 * Moves a monster's projectile each frame and, once it comes within reach of the player, deals
 * damage and destroys itself. Use stores the skill, owner monster, damage and lifetime, then
 * starts one of two Shoot coroutines. One flies along x by the monster's spawnDir, and the other
 * flies along any direction vector.
 */
using System.Collections;
using UnityEngine;

public class MonsterSkill : MonoBehaviour
{
    /// <summary>
    /// Hit radius for the x–z check; the directional Shoot uses a radius of 1 for its x–y check.
    /// </summary>
    const float mCrushDist = 0.7f; // 히트박스 사거리 
    CommonSKill mSkillName;
    Monster mMonster;
    int mDamage;
    float mDestroyTime;

    public void Use(CommonSKill _skillName, Monster _monster, int _damage, Vector3 _dir, float _speed, float _destroyTime) // 몬스터 스킬 함수 호출
    {
        mSkillName = _skillName;
        mMonster = _monster;
        mDamage = _damage;
        mDestroyTime = _destroyTime;
        StartCoroutine(Shoot(mMonster.spawnDir, _dir, _speed));
    }

    public void Use(CommonSKill _skillName, Monster _monster, int _damage, float _speed, float _destroyTime)
    {
        mSkillName = _skillName;
        mMonster = _monster;
        mDamage = _damage;
        mDestroyTime = _destroyTime;
        StartCoroutine(Shoot(mMonster.spawnDir, _speed));
    }

    IEnumerator Shoot(SpawnDir _spawnDir, float _speed)
    {
        Player _player = DataManager.Instance.playStateManager.player; // 주인공 참조
        // -1 means no timed Destroy, so the skill lasts until it hits.
        if (mDestroyTime != -1f)
        {
            Destroy(gameObject, mDestroyTime); // 스킬 destory;
        }

        while (true) // 스킬 이동 및 체크
        {
            yield return null;
            // Left moves toward +x, matching a monster that faces +x.
            if (_spawnDir == SpawnDir.Left)
            {
                transform.position = new Vector3(transform.position.x + _speed * Time.deltaTime, transform.position.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(transform.position.x - _speed * Time.deltaTime, transform.position.y, transform.position.z);
            }

            // Squared distances avoid a square root: dx 0.5 and dz 0.4 give 0.41 < 0.49, a hit.
            // DistPointToPointX compares x and z, and DistPointToPointY compares x and y.
            if (DistPointToPointX(transform.position, _player.transform.position, mCrushDist))
            {
                _player.DamagePlayer(mDamage, mMonster.spawnDir, 1f, mSkillName);
                Destroy(gameObject);
            }
        }
    }

    IEnumerator Shoot(SpawnDir _spawnDir, Vector3 _dir, float _speed)
    {
        Player _player = DataManager.Instance.playStateManager.player;
        if (mDestroyTime != -1f)
        {
            Destroy(gameObject, mDestroyTime); // 스킬 destory;
        }
        while (true)
        {
            yield return null;
            transform.position = new Vector3(transform.position.x + (_dir.x * _speed * Time.deltaTime), transform.position.y + (_dir.y * _speed * Time.deltaTime)
                , transform.position.z + (_dir.z * _speed * Time.deltaTime));

            // A positive x direction tests the 0.7 circle in x and z; any other direction tests a
            // circle of 1 in x and y.
            if(_dir.x > 0) // 히트박스 체크
            {
                if (DistPointToPointX(transform.position, _player.transform.position, mCrushDist)) // 캐릭터 충돌
                {
                    _player.DamagePlayer(mDamage, mMonster.spawnDir, 1f, mSkillName);
                    Destroy(gameObject);
                }
            }
            else
            {
                if (DistPointToPointY(transform.position, _player.transform.position, 1f)) // 캐릭터 충돌
                {
                    _player.DamagePlayer(mDamage, mMonster.spawnDir, 1f, mSkillName);
                    Destroy(gameObject);
                }
            }
        }
    }

    public bool DistPointToPointY(Vector3 _pos1, Vector3 _pos2, float _dist)
    {
        return ((_pos1.x - _pos2.x) * (_pos1.x - _pos2.x) + (_pos1.y - _pos2.y) * (_pos1.y - _pos2.y) < _dist * _dist);
    }

    public bool DistPointToPointX(Vector3 _pos1, Vector3 _pos2, float _dist)
    {
        return ((_pos1.x - _pos2.x) * (_pos1.x - _pos2.x) + (_pos1.z - _pos2.z) * (_pos1.z - _pos2.z) < _dist * _dist);
    }
}
