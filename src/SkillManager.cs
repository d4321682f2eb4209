/*
 * Spawns skill effect prefabs from two inspector lists, indexed by the value of an OhGongSKill or
 * CommonSKill enum. Each public method only starts a coroutine. The coroutine waits _lateTime
 * seconds, instantiates the prefab, then applies a scale, a rotation and position taken from a
 * source, and an Animator speed. The Active methods place plain effects and schedule their
 * destruction themselves. The ShootSkill overloads instead pass the new object, with the monster's
 * attack power, the throw speed and the destroy time, to its MonsterSkill component. Scale and
 * animation speed change only when they differ from 1, and a _destroyTime of -1 means no timed
 * destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillManager : MonoBehaviour
{
    /// <summary>
    /// The order must match the OhGongSKill values, because GetOhGongSkillEffect uses the enum
    /// value as the list index; a value past the end throws.
    /// </summary>
    public List<GameObject> ohgongList;
    /// <summary>
    /// Indexed by CommonSKill values in the same way, and shared by both the plain effects and the
    /// monster shots.
    /// </summary>
    public List<GameObject> commonList;

    //몬스터
    public void ShootSkill(CommonSKill _name, Monster _monster, Vector3 _createPos, float _throwSpeed, float _lateTime = 0.0f, float _scale = 1.0f, float _aniSpeed = 1.0f, float _destroyTime = -1.0f)
    {
        // Returns before the effect exists. The coroutine runs on this component, so destroying or
        // deactivating its GameObject cancels spawns that are still waiting.
        StartCoroutine(ShootCommonSkill(_name, _monster, _createPos, _throwSpeed, _lateTime, _scale, _aniSpeed, _destroyTime));
    }
    //몬스터 방향성 공격
    public void ShootSkill(CommonSKill _name, Monster _monster, Vector3 _createPos, Vector3 _throwDir, float _throwSpeed, float _lateTime = 0.0f, float _scale = 1.0f, float _aniSpeed = 1.0f, float _destroyTime = -1.0f)
    {
        // Same as the overload above, but it also passes _throwDir on to MonsterSkill.Use for a
        // directed throw.
        StartCoroutine(ShootCommonSkill(_name, _monster, _createPos, _throwDir, _throwSpeed, _lateTime, _scale, _aniSpeed, _destroyTime));
    }//캐릭터 스킬
    public void ActiveOhGongSKillEffect(OhGongSKill _name, Transform _transform, Vector3 _createPos, float _lateTime = 0.0f, float _scale = 1.0f, float _aniSpeed = 1.0f, float _destroyTime = -1.0f)
    {
        StartCoroutine(UseOhGongSkill(_name, _transform, _createPos, _lateTime, _scale, _aniSpeed, _destroyTime));
    }

    //공용 이펙트
    public void ActiveCommonSKillEffect(CommonSKill _name, Transform _transform, Vector3 _createPos, float _lateTime = 0.0f, float _scale = 1.0f, float _aniSpeed = 1.0f, float _destroyTime = -1.0f)
    {
        StartCoroutine(UseCommonSkill(_name, _transform, _createPos, _lateTime, _scale, _aniSpeed, _destroyTime));
    }

    //주인공 스킬 사용
    IEnumerator UseOhGongSkill(OhGongSKill _name, Transform _transform, Vector3 _createPos, float _lateTime, float _scale, float _aniSpeed, float _destroyTime)
    {
        //양수면 늦게 사용한다.
        yield return new WaitForSeconds(_lateTime);

        //서로 다른 스킬이지만 같은 이펙트를 가지도록 설계
        GameObject _obj = Instantiate(GetOhGongSkillEffect(_name));

        //-1 이면 영구적으로 존재한다.	
        if (_destroyTime != -1.0f && _obj)
        {
            // The delay counts from the moment of spawning, after _lateTime has already passed.
            Destroy(_obj, _destroyTime);
        }

        if (_obj)
        {
            //1보다 크면 커진다.(_scale = 2.0f -> 2배 크기)
            if (_scale != 1.0f)
            {
                // Replaces the prefab's own local scale with a uniform one; at 1 the prefab's
                // scale is kept.
                _obj.transform.localScale = new Vector3(_scale, _scale, _scale);
            }

            if (_transform)
            {
                _obj.transform.rotation = _transform.rotation;
                // The offset is added along world axes and is not turned with the source:
                // _createPos (0,1,0) with a source at (5,0,2) gives (5,1,2), whichever way the
                // source faces. With no source the prefab keeps its own position and rotation.
                _obj.transform.position = new Vector3(_createPos.x + _transform.position.x, _createPos.y + _transform.position.y, _createPos.z + _transform.position.z);
            }

            //1보다 크면 애니메이션 빨라진다.(_aniSpeed = 2.0f -> 두배 빠르게)
            if (_aniSpeed != 1.0f)
            {
                SetAniSpeed(ref _obj, _aniSpeed);
            }
        }
    }
    //공용 스킬 사용
    IEnumerator UseCommonSkill(CommonSKill _name, Transform _transform, Vector3 _createPos, float _lateTime, float _scale, float _aniSpeed, float _destroyTime)
    {
        //양수면 늦게 사용한다.
        yield return new WaitForSeconds(_lateTime);

        //서로 다른 스킬이지만 같은 이펙트를 가지도록 설계
        GameObject _obj = Instantiate(GetCommonSkillEffect(_name));

        //-1 이면 영구적으로 존재한다.	
        if (_destroyTime != -1.0f && _obj)
        {
            Destroy(_obj, _destroyTime);
        }

        if (_obj)
        {
            //1보다 크면 커진다.(_scale = 2.0f -> 2배 크기)
            if (_scale != 1.0f)
            {
                _obj.transform.localScale = new Vector3(_scale, _scale, _scale);
            }

            if (_transform)
            {
                _obj.transform.rotation = _transform.rotation;
                // Same placement rule as the OhGong effect: a world-axis offset from the source,
                // and the prefab's own pose when there is no source.
                _obj.transform.position = new Vector3(_createPos.x + _transform.position.x, _createPos.y + _transform.position.y, _createPos.z + _transform.position.z);
            }

            //1보다 크면 애니메이션 빨라진다.(_aniSpeed = 2.0f -> 두배 빠르게)
            if (_aniSpeed != 1.0f)
            {
                SetAniSpeed(ref _obj, _aniSpeed);
            }
        }
    }

    /// <summary>
    /// No Destroy is scheduled here; _destroyTime goes to MonsterSkill.Use instead. With no monster
    /// the object is neither placed nor passed on.
    /// </summary>
    IEnumerator ShootCommonSkill(CommonSKill _name, Monster _monster, Vector3 _createPos, float _throwSpeed, float _lateTime, float _scale, float _aniSpeed, float _destroyTime)
    {
        //양수면 늦게 사용한다.
        yield return new WaitForSeconds(_lateTime);

        //서로 다른 스킬이지만 같은 이펙트를 가지도록 설계
        GameObject _obj = Instantiate(GetCommonSkillEffect(_name));

        //1보다 크면 커진다.(_scale = 2.0f -> 2배 크기)
        if (_scale != 1.0f && _obj)
        {
            _obj.transform.localScale = new Vector3(_scale, _scale, _scale);
        }

        if (_monster && _obj)
        {
            _obj.transform.rotation = _monster.transform.rotation;
            _obj.transform.position = new Vector3(_createPos.x + _monster.transform.position.x, _createPos.y + _monster.transform.position.y, _createPos.z + _monster.transform.position.z);
            // The power follows the monster's currently selected attack: Attack1 uses atk1_power
            // and any other state uses atk2_power.
            if (_monster.GetSelectAttack() == CharacterState.Attack1 && _obj)
            {
                // The common effect prefab must carry a MonsterSkill component for this call.
                _obj.GetComponent<MonsterSkill>().Use(_name, _monster, _monster.data.atk1_power, _throwSpeed, _destroyTime);
            }
            else
            {
                _obj.GetComponent<MonsterSkill>().Use(_name, _monster, _monster.data.atk2_power, _throwSpeed, _destroyTime);
            }

            //1보다 크면 애니메이션 빨라진다.(_aniSpeed = 2.0f -> 두배 빠르게)
            if (_aniSpeed != 1.0f)
            {
                SetAniSpeed(ref _obj, _aniSpeed);
            }
        }
    }
    //방향 넣은 버전
    IEnumerator ShootCommonSkill(CommonSKill _name, Monster _monster, Vector3 _createPos, Vector3 _throwDir, float _throwSpeed, float _lateTime, float _scale, float _aniSpeed, float _destroyTime)
    {
        //양수면 늦게 사용한다.
        yield return new WaitForSeconds(_lateTime);

        //서로 다른 스킬이지만 같은 이펙트를 가지도록 설계
        GameObject _obj = Instantiate(GetCommonSkillEffect(_name));

        //1보다 크면 커진다.(_scale = 2.0f -> 2배 크기)
        if (_scale != 1.0f && _obj)
        {
            _obj.transform.localScale = new Vector3(_scale, _scale, _scale);
        }

        if (_monster && _obj)
        {
            _obj.transform.rotation = _monster.transform.rotation;
            _obj.transform.position = new Vector3(_createPos.x + _monster.transform.position.x, _createPos.y + _monster.transform.position.y, _createPos.z + _monster.transform.position.z);
            if (_monster.GetSelectAttack() == CharacterState.Attack1 && _obj)
            {
                _obj.GetComponent<MonsterSkill>().Use(_name, _monster, _monster.data.atk1_power, _throwDir, _throwSpeed, _destroyTime);
            }
            else
            {
                _obj.GetComponent<MonsterSkill>().Use(_name, _monster, _monster.data.atk2_power, _throwDir, _throwSpeed, _destroyTime);
            }

            //1보다 크면 애니메이션 빨라진다.(_aniSpeed = 2.0f -> 두배 빠르게)
            if (_aniSpeed != 1.0f && _obj)
            {
                SetAniSpeed(ref _obj, _aniSpeed);
            }
        }
    }

    //애니메이션 가변 적용
    void SetAniSpeed(ref GameObject _obj, float _aniSpeed)
    {
        //1보다 크면 애니메이션 빨라진다.(_aniSpeed = 2.0f -> 두배 빠르게)

        Animator AC;
        AC = _obj.GetComponent<Animator>();

        if (AC)
        {
            // Only an Animator on the root object is changed; Animators on child objects keep
            // their own speed.
            AC.speed = _aniSpeed;
        }
    }

    //주인공 스킬 애니메이션 가져오기
    public GameObject GetOhGongSkillEffect(OhGongSKill _name)
    {
        return ohgongList[(int)_name];
    }

    //공용 스킬 애니메이션 가져오기
    public GameObject GetCommonSkillEffect(CommonSKill _name)
    {
        return commonList[(int)_name];
    }
}
